using System;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 数据库模式表类
    /// </summary>
    public class DataSchemaTable : IObject
    {
        private int id;
        private string code;
        private string name;
        private string index;
        private DataSchemaColumnCollection columns;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DataSchemaTable()
        {
            // The column collection is created here and has no setter, so Columns is never null.
            this.columns = new DataSchemaColumnCollection();
        }
        /// <summary>
        /// 列
        /// </summary>
        public DataSchemaColumnCollection Columns
        {
            get { return columns; }
        }

        #region IObject 成员

        /// <summary>
        /// 标识
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 代码
        /// </summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 索引
        /// </summary>
        public string Index
        {
            get { return index; }
            set { index = value; }
        }
        #endregion
    }
}
