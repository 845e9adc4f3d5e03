using System;
using System.Data;

namespace Common.DataStructure
{
    /// <summary>A typed DataSet that holds one table of the database, named as the table.</summary>
    public abstract class BizDataSet<TTable> : DataSet where TTable : DataTable, new()
    {
        private readonly string tableName;

        protected BizDataSet()
        {
            TTable table = new TTable();
            tableName = table.TableName;
            DataSetName = GetType().Name;
            Tables.Add(table);
        }

        /// <summary>The table (looked up by name, so that a clone of the DataSet finds its own).</summary>
        protected TTable Table
        {
            get { return (TTable)Tables[tableName]; }
        }
    }

    /// <summary>A typed table: its columns are named as the database columns, their type follows the prefix
    /// (s… string, binary… byte[], the others — n…, d…, b…, dbl… — decimal); the key is set where the files find or update by it.</summary>
    public abstract class BizDataTable<TRow> : DataTable where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> newRow;

        protected BizDataTable(string name, Func<DataRowBuilder, TRow> newRow, string key, params string[] columns)
            : base(name)
        {
            this.newRow = newRow;
            foreach (string column in columns)
                Columns.Add(column, ColumnType(column));
            if (key != null)
                PrimaryKey = new DataColumn[] { Columns[key] };
        }

        private static Type ColumnType(string column)
        {
            if (column.StartsWith("binary"))
                return typeof(byte[]);
            if (column.StartsWith("s"))
                return typeof(string);
            return typeof(decimal);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return newRow(builder);
        }

        protected TRow Find(object key)
        {
            return (TRow)Rows.Find(key);
        }
    }

    /// <summary>A typed row: each column property reads and writes the column of its name.</summary>
    public abstract class BizDataRow : DataRow
    {
        protected BizDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>(string column)
        {
            object value = this[column];
            if (value is DBNull)
                throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
            return (T)value;
        }
    }
}
