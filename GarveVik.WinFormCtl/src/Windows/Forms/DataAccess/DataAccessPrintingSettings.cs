/*
 * Loads and saves printing settings as DataSets. The base class returns null or false from its
 * virtual members and supplies only SaveXml, which writes any DataSet to a file. The grid subclass
 * builds a DataSet around a DataTableGridPrintingSettings table and fills it from an XML file.
 */
using System;
using System.Data;
using GarveVik.WinFormCtl.Shared.DataAccess;
using System.IO;
using GarveVik.WinFormCtl.Windows.Forms;
using System.Windows.Forms;
using System.Xml;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    public class DataAccessPrintingSettings : DataAccessBase
    {
        public virtual DataSet GetDataSet()
        {
            return null;
        }
        public virtual DataSet Read(string condition, DbConnectionInfo cnnInfo)
        {
            return null;
        }
        public virtual DataSet ReadXml(string fileName)
        {
            return null;
        }
        public virtual bool Save(ref DataSet dsPrintingSettings, DbConnectionInfo cnnInfo)
        {
            return false;
        }
        /// <summary>
        /// The path is folder + fileName joined as given, so folder must end with a separator:
        /// "settings\" + "grid.xml" gives settings\grid.xml, but "settings" + "grid.xml" gives
        /// settingsgrid.xml.
        /// </summary>
        public bool SaveXml(ref DataSet dataSetPrintingSettings, string folder, string fileName)
        {
            try
            {
                if (File.Exists(folder + fileName))
                {
                    // An existing file is deleted first, then the folder is created if missing.
                    // WriteXml with IgnoreSchema stores only the data, so reading needs a DataSet
                    // whose schema is already defined, as the grid ReadXml builds.
                    File.Delete(folder + fileName);
                }

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                dataSetPrintingSettings.WriteXml(folder + fileName, XmlWriteMode.IgnoreSchema);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
    }

    public class DataAccessGridPrintingSettings : DataAccessPrintingSettings
    {
        public override DataSet GetDataSet()
        {
            DataSet dataSetGridPrintingSettings = new DataSet();
            DataTableGridPrintingSettings dataTableGridPrintingSettings = new DataTableGridPrintingSettings();
            dataSetGridPrintingSettings.Tables.Add(dataTableGridPrintingSettings);
            return dataSetGridPrintingSettings;
        }
        public override DataSet ReadXml(string fileName)
        {
            // The schema comes from GetDataSet first, so the XML rows land in the matching table,
            // and a missing file still yields an empty, typed DataSet.
            DataSet dataSetGridPrintingSettings = this.GetDataSet();
            try
            {
                if (File.Exists(fileName))
                {
                    FileStream f1 = new FileStream(fileName, FileMode.Open);
                    XmlTextReader xmlTextReader = new XmlTextReader(f1);
                    // DTD processing is prohibited, so a file containing a DTD raises an exception
                    // that the catch below reports.
                    xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                    dataSetGridPrintingSettings.ReadXml(xmlTextReader);
                    xmlTextReader.Close();
                    f1.Close();
                }
            }
            catch (Exception ex)
            {
                // After an error the DataSet is still returned, holding whatever was read before
                // the failure.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return dataSetGridPrintingSettings;
        }
    }
}
