/*
 * Holds the settings for a database connection: connection string, database type, an optional
 * enforced type with its flag, a schema-validated flag and a timeout in seconds. It supports
 * custom serialization: GetObjectData writes six named entries and the protected constructor reads
 * the same six back. A field added to one side must be added to the other under the same key.
 * Database types are read back with GetInt32 and cast to DatabaseType.
 */
using System;
using System.Text;
using System.Data;
using GarveVik.WinFormCtl.Shared;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace GarveVik.WinFormCtl.Shared.DataAccess {
    [Serializable]
    public class DbConnectionInfo : IDbConnectionInfo, ISerializable {
        /// <summary>
        /// These keys are shared by GetObjectData and the serialization constructor, so renaming
        /// one stops data written under the old key from being read.
        /// </summary>
        private const string FIELD_CONNECTIONSTRING = "ConnectionString";
        private const string FIELD_DATABASETYPE = "DatabaseType";
        private const string FIELD_ENFORCEDATABASETYPE = "EnforceDatabaseType";
        private const string FIELD_ENFORCEDDATABASETYPE = "EnforcedDatabaseType";
        private const string FIELD_SCHEMAVALIDATED = "SchemaValidated";
        private const string FIELD_TIMEDOUTSECONDS = "TimedOutSeconds";

        #region internal变量
        /// <summary>
        /// Internal fields can be set directly by other code in the assembly; schemaValidated has
        /// no public setter, so that is the only way to change it.
        /// </summary>
        internal bool schemaValidated;
        internal string connectionString;
        internal DatabaseType databaseType;
        internal bool enforceDatabaseType;
        internal DatabaseType enforcedDatabaseType;
        /// <summary>
        /// New instances start at 30 seconds; deserialization overwrites this with the stored
        /// value.
        /// </summary>
        private int timedOutSeconds = 30;
        #endregion

        #region 构造函数
        public DbConnectionInfo() {
            this.databaseType = DatabaseType.Unspecified;
        }
        public DbConnectionInfo(DatabaseType databaseType) {
            this.databaseType = databaseType;
        }

        protected DbConnectionInfo(SerializationInfo info, StreamingContext context) {
            // A null info leaves every field at its default, including the 30-second timeout.
            if (info == null) return;
            this.connectionString = info.GetString(FIELD_CONNECTIONSTRING);
            // The cast does not check that the stored number is a defined DatabaseType member.
            this.databaseType = (DatabaseType)info.GetInt32(FIELD_DATABASETYPE);
            this.enforceDatabaseType = info.GetBoolean(FIELD_ENFORCEDATABASETYPE);
            this.enforcedDatabaseType = (DatabaseType)info.GetInt32(FIELD_ENFORCEDDATABASETYPE);
            this.schemaValidated = info.GetBoolean(FIELD_SCHEMAVALIDATED);
            this.timedOutSeconds = info.GetInt32(FIELD_TIMEDOUTSECONDS);
        }
        #endregion

        #region IDbConnectionInfo 成员
        /// <summary>
        /// 数据库模式是否已验证
        /// </summary>
        public bool SchemaValidated {
            get { return schemaValidated; }
        }

        public string ConnectionString {
            get { return this.connectionString; }
            set { this.connectionString = value; }
        }

        public DatabaseType DatabaseType {
            get { return this.databaseType; }
            set { this.databaseType = value; }
        }

        public int TimedOutSeconds {
            get { return this.timedOutSeconds; }
            set { this.timedOutSeconds = value; }
        }
        #endregion

        #region 数据库类型应答
        /// <summary>
        /// 强制修改数据库类型
        /// </summary>
        public bool EnforceDatabaseType {
            // The class only stores and serializes this flag with EnforcedDatabaseType; setting it
            // does not change DatabaseType here.
            get { return this.enforceDatabaseType; }
            set { this.enforceDatabaseType = value; }
        }
        /// <summary>
        /// 强制修改的数据库类型
        /// </summary>
        public DatabaseType EnforcedDatabaseType {
            get { return this.enforcedDatabaseType; }
            set { this.enforcedDatabaseType = value; }
        }
        #endregion

        #region ISerializable 成员

        /// <summary>
        /// Virtual so derived types can add entries; an override that skips the base call leaves
        /// out the six entries the protected constructor reads, and reading a missing entry throws.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            // A null info writes nothing.
            if (info == null) return;

            info.AddValue(FIELD_CONNECTIONSTRING, this.connectionString);
            info.AddValue(FIELD_DATABASETYPE, this.databaseType);
            info.AddValue(FIELD_ENFORCEDATABASETYPE, this.enforceDatabaseType);
            info.AddValue(FIELD_ENFORCEDDATABASETYPE, this.enforcedDatabaseType);
            info.AddValue(FIELD_SCHEMAVALIDATED, this.schemaValidated);
            info.AddValue(FIELD_TIMEDOUTSECONDS, this.timedOutSeconds);
        }

        #endregion
    }
}
