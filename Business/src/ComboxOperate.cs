/*
 * Fills a WinForms ComboBox from the rows of a DataTable and finds items in it again. Each row
 * becomes a ComboBoxItem whose ID is its row index, so the ID equals the item's position in the
 * list. The two lookups return that ID, ready for use as a SelectedIndex.
 */
using System;
using System.Windows.Forms;
using System.Data;


namespace Business
{
    public class ComboxOperate
    {


        /// <summary>
        /// 初始化下拉选项
        /// </summary>
        public static void InitCombox(ComboBox cmb, DataTable dt, string valueFieldname, string nameFieldname)
        {
            ComboBoxItem cboItem = null;
            cmb.Items.Clear();

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cboItem = new ComboBoxItem();

                    // Items were cleared first, so ID i matches combo index i. A DBNull field
                    // becomes an empty string after ToString and Trim.
                    cboItem.ID = i;
                    cboItem.Value = dt.Rows[i][valueFieldname].ToString().Trim();
                    cboItem.Name = dt.Rows[i][nameFieldname].ToString().Trim();
                    cboItem.Tag = dt.Rows[i];

                    cmb.Items.Add(cboItem);
                }
                /// 选中第一个
                cmb.SelectedIndex = 0;
            }
        }

        public static int FindByName(ComboBox cmb, string sName)
        {
            // Zero is also the not-found result, so a missing name maps to the first item. With
            // duplicate names, the first match wins.
            int id = 0;

            foreach (ComboBoxItem item in cmb.Items)
            {
                if (item.Name == sName)
                {
                    id = item.ID;
                    break;
                }
            }
            return id;
        }

        public static int FindByValue(ComboBox cmb, string sValue)
        {
            int id = 0;

            foreach (ComboBoxItem item in cmb.Items)
            {
                if (item.Value == sValue)
                {
                    id = item.ID;
                    break;
                }
            }
            return id;
        }





    }
}
