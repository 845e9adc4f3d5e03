/*
 * Describes a data schema as a set of tables and the relations between them, plus the Id, Code,
 * Name and Index values that IObject requires. Both collections are created in the constructor and
 * exposed only through getters. Tables and Relations are therefore never null, and callers fill
 * them in place rather than replacing them.
 */
using System;
using System.Xml.Serialization;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 数据库模式类
    /// </summary>
    public class DataSchema : IObject
    {
        private int id;
        private string code;
        private string name;
        /// <summary>
        /// Index is a string key, not a position in any collection, and nothing here checks its
        /// value.
        /// </summary>
        private string index;
        private DataSchemaRelationCollection relations;
        private DataSchemaTableCollection tables;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DataSchema()
        {
            this.relations = new DataSchemaRelationCollection();
            this.tables = new DataSchemaTableCollection();
        }
        /// <summary>
        /// 关系
        /// </summary>
        public DataSchemaRelationCollection Relations
        {
            get { return relations; }
        }
        /// <summary>
        /// 表
        /// </summary>
        public DataSchemaTableCollection Tables
        {
            get { return tables; }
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
