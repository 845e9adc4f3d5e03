/*
 * Defines a data table with seven fixed columns for tree nodes: ID, index text, sequence, level,
 * parent ID, child flag and text. Each column is tagged with an OleDb type and an Oracle type
 * through the base class, and the node ID is an auto-decrementing primary key. The table name is
 * built from the sheet prefix, the sheet index and the layout panel's column and row. Each of
 * those four setters rebuilds the table name and the primary key name, so the name reflects the
 * latest values in whatever order they are set.
 */
using System;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
    [Serializable()]
    public class DataTableGrid : DataTableBase
    {
        public const string FieldHasChildNode = "HasChildNode";
        public const string FieldNodeID = "NodeID";
        public const string FieldIndex = "NodeIndex";
        public const string FieldLevel = "NodeLevel";
        public const string FieldParentID = "ParentID";
        public const string FieldSequence = "Sequence";
        public const string FieldText = "Text";
        /// <summary>
        /// Maximum lengths passed to SetFieldLength for the index text column and the text column.
        /// </summary>
        public const int FieldLengthNodeIndex = 100;
        public const int FieldLengthText = 100;
        public const string PrimaryKeyGrid = "PrimaryKeyGrid";
        /// <summary>
        /// These four values make up the table name; until they are set they are 0 or null, and a
        /// null prefix adds nothing to the name.
        /// </summary>
        int sheetIndex;
        string sheetPrefix;
        int layoutPanelColumnIndex;
        int layoutPanelRowIndex;

        public DataTableGrid()
        {
            this.BuildDataTable();
        }



        /// <summary>
        /// This deserialization path does not call BuildDataTable, so the columns are whatever the
        /// base constructor restores.
        /// </summary>
        protected DataTableGrid(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }



        /// <summary>
        /// Only the base data is written; the sheet and layout fields are not added to info.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }



        public int SheetIndex
        {
            set
            {
                this.sheetIndex = value;
                int columnIndex = layoutPanelColumnIndex + 1;
                // The column is shifted to one-based before conversion and the row is written
                // one-based. For example, prefix "S", sheet 2, column 0 and row 0 give "S2", then
                // the text of IndexToAlphabet(1), then "1".
                this.TableName = this.sheetPrefix + this.sheetIndex.ToString() + SharedCommon.IndexToAlphabet(columnIndex) + (this.layoutPanelRowIndex + 1).ToString();
                // The key name is the constant prefix followed by the table name, so it changes
                // every time the table is renamed.
                this.PrimaryKeyName = PrimaryKeyGrid + this.TableName;
            }
            get
            {
                return this.sheetIndex;
            }
        }



        public string SheetPrefix
        {
            set
            {
                this.sheetPrefix = value;
                int columnIndex = layoutPanelColumnIndex + 1;
                this.TableName = this.sheetPrefix + this.sheetIndex.ToString() + SharedCommon.IndexToAlphabet(columnIndex) + (this.layoutPanelRowIndex + 1).ToString();
                this.PrimaryKeyName = PrimaryKeyGrid + this.TableName;
            }
            get
            {
                return this.sheetPrefix;
            }
        }



        public int LayoutPanelColumnIndex
        {
            set
            {
                this.layoutPanelColumnIndex = value;
                int columnIndex = layoutPanelColumnIndex + 1;
                this.TableName = this.sheetPrefix + this.sheetIndex.ToString() + SharedCommon.IndexToAlphabet(columnIndex) + (this.layoutPanelRowIndex + 1).ToString();
                this.PrimaryKeyName = PrimaryKeyGrid + this.TableName;
            }
            get
            {
                return this.layoutPanelColumnIndex;
            }
        }



        public int LayoutPanelRowIndex
        {
            set
            {
                this.layoutPanelRowIndex = value;
                int columnIndex = layoutPanelColumnIndex + 1;
                this.TableName = this.sheetPrefix + this.sheetIndex.ToString() + SharedCommon.IndexToAlphabet(columnIndex) + (this.layoutPanelRowIndex + 1).ToString();
                this.PrimaryKeyName = PrimaryKeyGrid + this.TableName;
            }
            get
            {
                return this.layoutPanelRowIndex;
            }
        }



        protected void BuildDataTable()
        {
            // The positions 0 to 6 used in the Set calls below depend on this exact order of Add
            // calls; inserting or moving a column here shifts every later position.
            this.Columns.Add(DataTableGrid.FieldNodeID, System.Type.GetType("System.Int32"));
            this.SetOleDbType(0, System.Data.OleDb.OleDbType.Integer);
            this.SetOracleType(0, System.Data.OracleClient.OracleType.Int32);
            this.SetIsPrimaryKey(0, true);

            this.Columns.Add(DataTableGrid.FieldIndex, System.Type.GetType("System.String"));
            this.SetOleDbType(1, System.Data.OleDb.OleDbType.VarChar);
            this.SetOracleType(1, System.Data.OracleClient.OracleType.VarChar);
            this.SetFieldLength(1, FieldLengthNodeIndex);

            this.Columns.Add(DataTableGrid.FieldSequence, System.Type.GetType("System.Int32"));
            this.SetOleDbType(2, System.Data.OleDb.OleDbType.Integer);
            this.SetOracleType(2, System.Data.OracleClient.OracleType.Int32);

            this.Columns.Add(DataTableGrid.FieldLevel, System.Type.GetType("System.Int32"));
            this.SetOleDbType(3, System.Data.OleDb.OleDbType.Integer);
            this.SetOracleType(3, System.Data.OracleClient.OracleType.Int32);

            this.Columns.Add(DataTableGrid.FieldParentID, System.Type.GetType("System.Int32"));
            this.SetOleDbType(4, System.Data.OleDb.OleDbType.Integer);
            this.SetOracleType(4, System.Data.OracleClient.OracleType.Int32);

            this.Columns.Add(DataTableGrid.FieldHasChildNode, System.Type.GetType("System.Boolean"));
            this.SetOleDbType(5, System.Data.OleDb.OleDbType.Boolean);
            // The child flag maps to Boolean for OleDb but to Int16 on the Oracle side.
            this.SetOracleType(5, System.Data.OracleClient.OracleType.Int16);

            this.Columns.Add(DataTableGrid.FieldText, System.Type.GetType("System.String"));
            this.SetOleDbType(6, System.Data.OleDb.OleDbType.VarChar);
            this.SetOracleType(6, System.Data.OracleClient.OracleType.VarChar);
            this.SetFieldLength(6, FieldLengthText);

            this.Columns[FieldNodeID].AutoIncrement = true;
            // Node IDs count down from -1, so the first three rows added get -1, -2 and -3.
            this.Columns[FieldNodeID].AutoIncrementSeed = -1;
            this.Columns[FieldNodeID].AutoIncrementStep = -1;

            // 7 is the number of fixed columns added above and marks where further data columns
            // begin; it must change if a fixed column is added or removed.
            this.SetDynamicDataFieldBeginningIndex(7);
            // The third argument makes this unique constraint on NodeID the table's primary key.
            this.Constraints.Add(PrimaryKeyGrid, this.Columns[FieldNodeID], true);
        }
    }
}
