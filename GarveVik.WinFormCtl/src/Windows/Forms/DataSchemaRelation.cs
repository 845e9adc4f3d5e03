/*
 * Describes one link between two schema tables by pairing a parent table and column with a child
 * table and column, alongside the IObject identity values Id, Code, Name and Index. Every member
 * is a plain stored value, and the constructor leaves all four endpoints null.
 */
using System;
using System.Xml.Serialization;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 数据库模式关系类
    /// </summary>
    public class DataSchemaRelation : IObject
    {
        private int id;
        private string code;
        private string name;
        private string index;
        /// <summary>
        /// The four endpoint references are independent: setting a table never changes the matching
        /// column. Nothing verifies that a column belongs to its table or that the relation appears
        /// in a DataSchema's Relations, so callers keep these consistent themselves.
        /// </summary>
        private DataSchemaTable parentTable;
        private DataSchemaTable childTable;
        private DataSchemaColumn parentColumn;
        private DataSchemaColumn childColumn;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DataSchemaRelation() 
        {
        }

        /// <summary>
        /// 父表
        /// </summary>
        public DataSchemaTable ParentTable
        {
            get { return parentTable; }
            set { parentTable = value; }
        }

        /// <summary>
        /// 子表
        /// </summary>
        public DataSchemaTable ChildTable
        {
            get { return childTable; }
            set { childTable = value; }
        }

        /// <summary>
        /// 父列
        /// </summary>
        public DataSchemaColumn ParentColumn
        {
            get { return parentColumn; }
            set { parentColumn = value; }
        }

        /// <summary>
        /// 子列
        /// </summary>
        public DataSchemaColumn ChildColumn
        {
            get { return childColumn; }
            set { childColumn = value; }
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
