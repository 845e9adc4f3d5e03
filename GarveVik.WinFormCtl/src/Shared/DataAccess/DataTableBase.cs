/*
 * Keeps database schema metadata for each column (description, OleDb and Oracle types, field
 * length, precision, primary-key, united-key and reserved flags, and a default value) in that
 * column's ExtendedProperties. It also keeps table-level values in the table's own
 * ExtendedProperties: a new-row ID range, a primary key name and a dynamic field start index. A
 * CollectionChanged handler gives every appended column a full set of default entries. AddColumn
 * and the Set methods then overwrite those entries, and the Get methods read them back by column
 * index or name. The table name prefix is a single static value shared by all instances;
 * serialization writes it out, and deserialization overwrites it for every instance.
 */
using System;
using System.Data;
using System.Text;
using System.Runtime.Serialization;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    /// <summary>
    /// Serializable through the base DataTable plus its own GetObjectData override and the
    /// protected serialization constructor, which write and read the same four extra keys.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("Code")]
    public class DataTableBase : DataTable, ISerializable
    {
        #region ExtendedProperty

        /// <summary>
        /// 当前ID起始值
        /// </summary>
        public const string ExtendedPropertyNewRowIdBegin = "NewRowIDBegin";
        /// <summary>
        /// 当前ID结束值
        /// </summary>
        public const string ExtendedPropertyNewRowIdEnd = "NewRowIDEnd";

        /// <summary>
        /// 主键名称
        /// </summary>
        public const string ExtendedPropertyPrimaryKeyName = "PrimaryKeyName";

        /// <summary>
        /// 表名前缀
        /// </summary>
        public const string ExtendedPropertyTableNamePrefix = "TableNamePrefix";
        
        /// <summary>
        /// 字段描述
        /// </summary>
        public const string ExtendedPropertyDescription = "Description";
        /// <summary>
        /// OleDb类型
        /// </summary>
        public const string ExtendedPropertyOleDbType = "OleDbType";
        /// <summary>
        /// Oracle类型
        /// </summary>
        public const string ExtendedPropertyOracleType = "OracleType";
        /// <summary>
        /// 字段长度
        /// </summary>
        public const string ExtendedPropertyFieldLength = "FieldLength";
        /// <summary>
        /// 数值类型的精度及小数位数
        /// </summary>
        public const string ExtendedPropertyPrecision = "Precision";

        /// <summary>
        /// 是否主键
        /// </summary>
        public const string ExtendedPropertyIsPrimaryKey = "IsPrimaryKey";
        /// <summary>
        /// 是否联合主键
        /// </summary>
        public const string ExtendedPropertyIsUnitedPrimaryKey = "IsUnitedPrimaryKey";
        /// <summary>
        /// 是否固定字段不可删除
        /// </summary>
        public const string ExtendedPropertyIsReserved = "IsReserved";

        /// <summary>
        /// 默认值
        /// </summary>
        public const string ExtendedPropertyDefaultValue = "DefaultValue";

        /// <summary>
        /// 动态数据字段的起始索引
        /// </summary>
        public const string ExtendedPropertyDynamicDataFieldBeginningIndex = "DynamicDataFieldBeginningIndex";

        #endregion

        /// <summary>
        /// 表名前缀
        /// </summary>
        private static string tableNamePrefix = string.Empty;

        /// <summary>
        /// 主键名称前缀
        /// </summary>
        protected const string PrimaryKeyPrefix = "PK_";

        /// <summary>
        /// 表名前缀
        /// </summary>
        public static string TableNamePrefix
        {
            // Reads the static field, so every instance and every derived table name built from it
            // sees the same value.
            get { return DataTableBase.tableNamePrefix; }
        }
        /// <summary>
        /// 设置表名前缀
        /// </summary>
        /// <param name="prefix"></param>
        public static void SetTableNamePrefix(string prefix)
        {
            // Replaces the prefix for the whole process; table names already assigned keep the old
            // prefix, and a later deserialization overwrites this value again.
            DataTableBase.tableNamePrefix = prefix;
        }

        /// <summary>
        /// decimal精度标识符形式
        /// </summary>
        private const string decimalPrecision = "18,2";

        /// <summary>
        /// 长度为一的字段的长度
        /// </summary>
        private int fieldLengthOne = 1;
        /// <summary>
        /// 长度为八的字段的长度
        /// </summary>
        private int fieldLengthEight = 8;
        /// <summary>
        /// 长度为十六的字段的长度
        /// </summary>
        private int fieldLengthSixteen = 16;
        /// <summary>
        /// 长度为三十二的字段的长度
        /// </summary>
        private int fieldLengthThirtyTwo = 32;
        /// <summary>
        /// 长度为六十四的字段的长度
        /// </summary>
        private int fieldLengthSixtyFour = 64;
        /// <summary>
        /// 长度为一百二十八的字段的长度
        /// </summary>
        private int fieldLengthOneHundredTwentyEight = 128;

        /// <summary>
        /// The handler is attached before any column exists, so every column added through
        /// Columns.Add gets default metadata; the three table-level entries are seeded so that
        /// NewRowIDBegin, NewRowIDEnd and PrimaryKeyName can be read right away (0, 0 and empty).
        /// </summary>
        public DataTableBase()
        {
            this.Columns.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(DataTableBase_CollectionChanged);
            this.ExtendedProperties.Add(ExtendedPropertyNewRowIdBegin, 0);
            this.ExtendedProperties.Add(ExtendedPropertyNewRowIdEnd, 0);
            this.ExtendedProperties.Add(ExtendedPropertyPrimaryKeyName, string.Empty);
        }
        /// <summary>
        /// The handler is attached only after the base constructor has rebuilt the table, so
        /// columns restored by the base do not pass through it; only columns added later do.
        /// </summary>
        protected DataTableBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.Columns.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(DataTableBase_CollectionChanged);
            // With no info there is nothing to restore, and the table-level entries are left as
            // the base restored them.
            if (info == null) return;
            // Reads the keys written by GetObjectData; a missing key makes SerializationInfo
            // throw, so both methods must keep using the same key names.
            this.NewRowIDBegin = info.GetInt32(ExtendedPropertyNewRowIdBegin);
            this.NewRowIDEnd = info.GetInt32(ExtendedPropertyNewRowIdEnd);
            this.PrimaryKeyName = info.GetString(ExtendedPropertyPrimaryKeyName);
            // Assigns the static field, so deserializing any instance changes the prefix seen by
            // every DataTableBase in the process.
            tableNamePrefix = info.GetString(ExtendedPropertyTableNamePrefix);
        }

        /// <summary>
        /// 添加数据列
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="caption">标题</param>
        /// <param name="enumDataType">数据列类型</param>
        /// <param name="fieldLength">字段长度，仅适用于字符串类型</param>
        /// <param name="isPrimaryKey">是否是主键</param>
        public void AddColumn(
            string columnName,
            string caption,
            DataType enumDataType,
            int fieldLength,
            bool isPrimaryKey)
        {
            // Columns.Add always appends, so Columns.Count - 1 is the index of the column just
            // added; each case maps the DataType to a .NET type, an OleDb type and an Oracle type.
            // A DataType value not listed here adds no column.
            switch (enumDataType)
            {
                case DataType.Int32:
                    // Adding the column raises CollectionChanged first, so the handler has already
                    // filled the default entries that the Set calls below overwrite. A name
                    // already in the collection makes Columns.Add throw before any metadata is
                    // written.
                    this.Columns.Add(columnName, System.Type.GetType("System.Int32"));
                    this.Columns[columnName].Caption = caption;
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Integer);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Int32);
                    break;
                case DataType.String:
                    this.Columns.Add(columnName, System.Type.GetType("System.String"));
                    this.Columns[columnName].Caption = caption;
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.VarChar);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.VarChar);
                    // Only the String case stores fieldLength; every other type keeps the length 0
                    // set by the handler.
                    this.SetFieldLength(this.Columns.Count - 1, fieldLength);
                    break;
                case DataType.Boolean:
                    this.Columns.Add(columnName, System.Type.GetType("System.Boolean"));
                    this.Columns[columnName].Caption = caption;
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Boolean);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Int32);
                    break;
                case DataType.DateTime:
                    this.Columns.Add(columnName, System.Type.GetType("System.DateTime"));
                    this.Columns[columnName].Caption = caption;
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Date);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.DateTime);
                    break;
                case DataType.Decimal:
                    this.Columns.Add(columnName, System.Type.GetType("System.Decimal"));
                    this.Columns[columnName].Caption = caption;
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Decimal);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Number);
                    // Decimal columns get the precision string "18,2" (precision 18, scale 2); the
                    // other types keep the handler's empty precision.
                    this.SetPrecision(this.Columns.Count - 1, decimalPrecision);
                    break;
                case DataType.Binary:
                    this.Columns.Add(columnName, System.Type.GetType("System.Byte[]"));
                    this.Columns[columnName].Caption = caption;
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Binary);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Blob);
                    break;
            }
            // A primary key column is also marked reserved; this changes only the metadata flags
            // and does not set the DataTable's PrimaryKey or add a constraint.
            if (isPrimaryKey)
            {
                this.SetIsPrimaryKey(this.Columns.Count - 1, true);
                this.SetIsReserved(this.Columns.Count - 1, true);
            }
        }

        /// <summary>
        /// Applies the same type mapping as the overload above but leaves Caption unset, and
        /// DataColumn then reports the column name as its caption.
        /// </summary>
        public void AddColumn(
            string columnName,
            DataType enumDataType,
            int fieldLength,
            bool isPrimaryKey)
        {
            switch (enumDataType)
            {
                case DataType.Int32:
                    this.Columns.Add(columnName, System.Type.GetType("System.Int32"));
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Integer);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Int32);
                    break;
                case DataType.String:
                    this.Columns.Add(columnName, System.Type.GetType("System.String"));
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.VarChar);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.VarChar);
                    this.SetFieldLength(this.Columns.Count - 1, fieldLength);
                    break;
                case DataType.Boolean:
                    this.Columns.Add(columnName, System.Type.GetType("System.Boolean"));
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Boolean);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Int32);
                    break;
                case DataType.DateTime:
                    this.Columns.Add(columnName, System.Type.GetType("System.DateTime"));
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Date);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.DateTime);
                    break;
                case DataType.Decimal:
                    this.Columns.Add(columnName, System.Type.GetType("System.Decimal"));
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Decimal);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Number);
                    this.SetPrecision(this.Columns.Count - 1, decimalPrecision);
                    break;
                case DataType.Binary:
                    this.Columns.Add(columnName, System.Type.GetType("System.Byte[]"));
                    this.SetOleDbType(this.Columns.Count - 1, OleDbType.Binary);
                    this.SetOracleType(this.Columns.Count - 1, OracleType.Blob);
                    break;
            }
            if (isPrimaryKey)
            {
                this.SetIsPrimaryKey(this.Columns.Count - 1, true);
                this.SetIsReserved(this.Columns.Count - 1, true);
            }
        }

        #region EnumEvents

        /// <summary>
        /// Removals and refreshes are ignored; only Add actions are handled.
        /// </summary>
        private void DataTableBase_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            if (e.Action == System.ComponentModel.CollectionChangeAction.Add)
            {
                // Relies on Columns.Add appending, so the last column is the one that was just
                // added.
                DataColumn dataColumn = this.Columns[this.Columns.Count - 1];
                // 字段描述
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyDescription))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyDescription, string.Empty);
                }
                // OleDbType类型
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyOleDbType))
                {
                    // Until a Set call replaces them, the type defaults are OleDb Integer and
                    // Oracle Int32, whatever the column's .NET type is.
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyOleDbType, OleDbType.Integer);
                }
                // OracleType类型
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyOracleType))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyOracleType, OracleType.Int32);
                }
                // 字段长度
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyFieldLength))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyFieldLength, 0);
                }
                // 数值类型的精度及小数位数
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyPrecision))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyPrecision, string.Empty);
                }
                // 是否主键
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyIsPrimaryKey))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyIsPrimaryKey, false);
                }
                // 是否联合主键
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyIsUnitedPrimaryKey))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyIsUnitedPrimaryKey, false);
                }
                // 是否固定字段不可删除
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyIsReserved))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyIsReserved, false);
                }
                // 默认值
                if (!dataColumn.ExtendedProperties.Contains(ExtendedPropertyDefaultValue))
                {
                    dataColumn.ExtendedProperties.Add(ExtendedPropertyDefaultValue, string.Empty);
                }
            }
        }
        
        #endregion

        #region 操作

        /// <summary>
        /// 获取动态数据字段的起始索引
        /// </summary>
        public int GetDynamicDataFieldBeginningIndex
        {
            get
            {
                // This entry is never seeded; SetDynamicDataFieldBeginningIndex must run first, or
                // unboxing the missing value to int throws.
                return (int)this.ExtendedProperties[DataTableBase.ExtendedPropertyDynamicDataFieldBeginningIndex];
            }
        }

        /// <summary>
        /// 获取字段长度
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetFieldLength(int index)
        {
            // Each index-based getter checks the range and returns a fixed fallback instead of
            // throwing: 0 here, false for flags, OleDb Integer, Oracle Int16, null for precision
            // and default value, and empty for the description.
            if (index >= 0 && index < this.Columns.Count)
            {
                // The cast relies on the handler or a setter having stored an int; an entry of
                // another type throws InvalidCastException.
                return (int)this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyFieldLength];
            }
            return 0;
        }
        /// <summary>
        /// 获取是否主键
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetIsPrimaryKey(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                return (bool)this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyIsPrimaryKey];
            }
            return false;
        }
        /// <summary>
        /// 获取是否主键
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool GetIsPrimaryKey(string columnName)
        {
            // Uses case-sensitive == and returns the first match; a name with no match gives
            // false, the same as a non-primary-key column.
            foreach (DataColumn dc in this.Columns)
            {
                if (dc.ColumnName == columnName)
                {
                    return (bool)dc.ExtendedProperties[DataTableBase.ExtendedPropertyIsPrimaryKey];
                }
            }
            return false;
        }
        /// <summary>
        /// 获取是否联合主键
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetIsUnitedPrimaryKey(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                return (bool)this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyIsUnitedPrimaryKey];
            }
            return false;
        }
        /// <summary>
        /// 获取是否联合主键
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool GetIsUnitedPrimaryKey(string columnName)
        {
            foreach (DataColumn dc in this.Columns)
            {
                if (dc.ColumnName == columnName)
                {
                    return (bool)dc.ExtendedProperties[DataTableBase.ExtendedPropertyIsUnitedPrimaryKey];
                }
            }
            return false;
        }
        /// <summary>
        /// 获取是否固定字段不可删除
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetIsReserved(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                return (bool)this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyIsReserved];
            }
            return false;
        }
        /// <summary>
        /// 获取OleDbType类型
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public OleDbType GetOleDbType(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                return (OleDbType)this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyOleDbType];
            }
            return OleDbType.Integer;
        }
        /// <summary>
        /// 获取OracleType类型
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public OracleType GetOracleType(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                return (OracleType)this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyOracleType];
            }
            // The out-of-range fallback is Int16, which differs from the Int32 default the handler
            // gives to new columns.
            return OracleType.Int16;
        }
        /// <summary>
        /// 获取数值类型的精度及小数位数
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetPrecision(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                // Returns the stored string as text: "18,2" for Decimal columns from AddColumn,
                // and an empty string for the default.
                return this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyPrecision].ToString();
            }
            return null;
        }
        /// <summary>
        /// 获取默认值
        /// </summary>
        /// <param name="index">序列号</param>
        /// <returns></returns>
        public object GetDefaultValue(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                // Returns the stored object unchanged; the handler's default is an empty string,
                // not null, so null here means an out-of-range index or an explicit null.
                return this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyDefaultValue];
            }
            return null;
        }
        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetDescription(int index)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                // A null stored through SetDescription makes this ToString call throw.
                return this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyDescription].ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string GetDescription(string columnName)
        {
            // Delegates to the index overload for the first column whose name matches exactly; no
            // match gives an empty string.
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    return GetDescription(i);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 设置动态数据字段的起始索引
        /// </summary>
        /// <param name="dynamicDataFieldBeginningIndex"></param>
        protected void SetDynamicDataFieldBeginningIndex(int dynamicDataFieldBeginningIndex)
        {
            // Creates the entry on first use and replaces it afterwards; being protected, it is
            // meant to be called from derived tables once their fixed columns are built.
            this.ExtendedProperties[DataTableBase.ExtendedPropertyDynamicDataFieldBeginningIndex] = dynamicDataFieldBeginningIndex;
        }
        
        /// <summary>
        /// 设置字段长度
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetFieldLength(int index, int value)
        {
            // Each index-based setter does nothing when the index is out of range, so a wrong
            // index is ignored silently.
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyFieldLength] = value;
            }
        }
        /// <summary>
        /// 设置字段长度
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetFieldLength(string columnName, int value)
        {
            // Each name-based setter scans every column and applies the value to each one whose
            // name equals columnName; with no match nothing changes.
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetFieldLength(i, value);
                }
            }
        }
        /// <summary>
        /// 设置是否主键
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetIsPrimaryKey(int index, bool value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyIsPrimaryKey] = value;
            }
        }
        /// <summary>
        /// 设置是否主键
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetIsPrimaryKey(string columnName, bool value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetIsPrimaryKey(i, value);
                }
            }
        }
        /// <summary>
        /// 设置是否联合主键
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetIsUnitedPrimaryKey(int index, bool value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyIsUnitedPrimaryKey] = value;
            }
        }
        /// <summary>
        /// 设置是否联合主键
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetIsUnitedPrimaryKey(string columnName, bool value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetIsUnitedPrimaryKey(i, value);
                }
            }
        }
        /// <summary>
        /// 设置是否固定字段不可删除
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetIsReserved(int index, bool value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyIsReserved] = value;
            }
        }
        /// <summary>
        /// 设置是否固定字段不可删除
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetIsReserved(string columnName, bool value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetIsReserved(i, value);
                }
            }
        }
        /// <summary>
        /// 设置OleDbType类型
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetOleDbType(int index, OleDbType value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyOleDbType] = value;
            }
        }
        /// <summary>
        /// 设置OleDbType类型
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetOleDbType(string columnName, OleDbType value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetOleDbType(i, value);
                }
            }
        }
        /// <summary>
        /// 设置OracleType类型
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetOracleType(int index, OracleType value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyOracleType] = value;
            }
        }
        /// <summary>
        /// 设置OracleType类型
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetOracleType(string columnName, OracleType value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetOracleType(i, value);
                }
            }
        }
        /// <summary>
        /// 设置数值类型的精度及小数位数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetPrecision(int index, string value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyPrecision] = value;
            }
        }
        /// <summary>
        /// 设置数值类型的精度及小数位数
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetPrecision(string columnName, string value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetPrecision(i, value);
                }
            }
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="index">序列号</param>
        /// <param name="value">值</param>
        public void SetDefaultValue(int index, object value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyDefaultValue] = value;
            }
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="columnName">字段名称</param>
        /// <param name="value">值</param>
        public void SetDefaultValue(string columnName, object value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetDefaultValue(i, value);
                }
            }
        }
        /// <summary>
        /// 设置描述
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetDescription(int index, string value)
        {
            if (index >= 0 && index < this.Columns.Count)
            {
                this.Columns[index].ExtendedProperties[DataTableBase.ExtendedPropertyDescription] = value;
            }
        }
        /// <summary>
        /// 设置描述
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetDescription(string columnName, string value)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].ColumnName == columnName)
                {
                    SetDescription(i, value);
                }
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// 主键名称
        /// </summary>
        public string PrimaryKeyName
        {
            // The stored value is converted with ToString, so assigning null through the setter
            // makes this getter throw.
            get { return this.ExtendedProperties[ExtendedPropertyPrimaryKeyName].ToString(); }
            set { this.ExtendedProperties[ExtendedPropertyPrimaryKeyName] = value; }
        }

        /// <summary>
        /// 长度为一的字段的长度
        /// </summary>
        public int FieldLengthOne
        {
            // These fixed lengths (1, 8, 16, 32, 64 and 128) are set when the fields are
            // initialized and never change in this class.
            get { return this.fieldLengthOne; }
        }
        /// <summary>
        /// 长度为八的字段的长度
        /// </summary>
        public int FieldLengthEight
        {
            get { return this.fieldLengthEight; }
        }
        /// <summary>
        /// 长度为十六的字段的长度
        /// </summary>
        public int FieldLengthSixteen
        {
            get { return this.fieldLengthSixteen; }
        }
        /// <summary>
        /// 长度为三十二的字段的长度
        /// </summary>
        public int FieldLengthThirtyTwo
        {
            get { return this.fieldLengthThirtyTwo; }
        }
        /// <summary>
        /// 长度为六十四的字段的长度
        /// </summary>
        public int FieldLengthSixtyFour
        {
            get { return this.fieldLengthSixtyFour; }
        }
        /// <summary>
        /// 长度为一百二十八的字段的长度
        /// </summary>
        public int FieldLengthOneHundredTwentyEight
        {
            get { return this.fieldLengthOneHundredTwentyEight; }
        }

        /// <summary>
        /// 当前ID起始值
        /// </summary>
        public int NewRowIDBegin
        {
            get
            {
                // Convert.ToInt32 accepts any convertible numeric type and turns a null entry into
                // 0, so a value restored as another type still reads.
                return Convert.ToInt32(ExtendedProperties[ExtendedPropertyNewRowIdBegin]);
            }
            set
            {
                ExtendedProperties[ExtendedPropertyNewRowIdBegin] = value;
            }
        }
        /// <summary>
        /// 当前ID结束值
        /// </summary>
        public int NewRowIDEnd
        {
            get
            {
                return Convert.ToInt32(ExtendedProperties[ExtendedPropertyNewRowIdEnd]);
            }
            set
            {
                ExtendedProperties[ExtendedPropertyNewRowIdEnd] = value;
            }
        }
        #endregion

        #region ISerializable 成员
        
        /// <summary>
        /// Returns before calling the base when info is null, so nothing is written in that case.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) return;
            // The base writes the DataTable's own data first; the four values below are added
            // under the keys that the serialization constructor reads.
            base.GetObjectData(info, context);
            info.AddValue(ExtendedPropertyNewRowIdBegin, NewRowIDBegin);
            info.AddValue(ExtendedPropertyNewRowIdEnd, NewRowIDEnd);
            info.AddValue(ExtendedPropertyPrimaryKeyName, PrimaryKeyName);
            // Writes the current static prefix, so the stream carries whatever prefix is in effect
            // when the table is serialized, not the one used when it was built.
            info.AddValue(ExtendedPropertyTableNamePrefix, TableNamePrefix);
        }

        #endregion
    }
}
