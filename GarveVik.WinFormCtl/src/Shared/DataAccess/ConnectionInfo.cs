/*
 * Holds the settings for one connection: a ConnectionType switch plus a database settings object
 * and a web service settings object, both kept side by side. The public properties expose only the
 * settings object that matches the current type. They return null for the other object and ignore
 * writes to it, so callers must set ConnectionType before assigning settings. Custom serialization
 * writes all three fields under fixed keys, and the protected constructor reads them back under
 * the same keys, so both settings objects survive a round trip whatever the current type is.
 */
using System;
using System.Data;

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Security.Permissions;

namespace GarveVik.WinFormCtl.Shared.DataAccess
{
    [Serializable]
    public class ConnectionInfo : ISerializable
    {
        /// <summary>
        /// These keys are shared by GetObjectData and the deserializing constructor; changing one
        /// stops data written under the old key from being read back.
        /// </summary>
        const string FIELD_CONNECTIONTYPEENUM = "ConnectionTypeEnum";
        const string FIELD_DBCONNECTIONINFO = "DbConnectionInfo";
        const string FIELD_WEBSERVICECONNECTIONINFO = "WebServiceConnectionInfo";
        ConnectionType connectionType;
        DbConnectionInfo dbConnectionInfo;
        WebServiceConnectionInfo webServiceConnectionInfo;

        //==========================================================
        public ConnectionInfo()
            : base()
        {
            // Both settings objects are created up front, so switching ConnectionType later
            // exposes a ready object rather than null.
            this.connectionType = ConnectionType.Database;
            this.dbConnectionInfo = new DbConnectionInfo();
            this.webServiceConnectionInfo = new WebServiceConnectionInfo();
        }
        protected ConnectionInfo(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                // With no SerializationInfo the fields keep their defaults: the type is the enum's
                // zero value and both settings objects are null.
                return;
            }
            this.connectionType = (ConnectionType)info.GetValue(FIELD_CONNECTIONTYPEENUM, typeof(ConnectionType));
            // The as casts give null instead of throwing if a stored value is not of the expected
            // type.
            this.dbConnectionInfo = info.GetValue(FIELD_DBCONNECTIONINFO, typeof(DbConnectionInfo)) as DbConnectionInfo;
            this.webServiceConnectionInfo = info.GetValue(FIELD_WEBSERVICECONNECTIONINFO, typeof(WebServiceConnectionInfo)) as WebServiceConnectionInfo;
        }

        //==========================================================
        public ConnectionType ConnectionType
        {
            get { return this.connectionType; }
            set { this.connectionType = value; }
        }
        public DbConnectionInfo DbConnectionInfo
        {
            get
            {
                // Example: with ConnectionType set to WebService this returns null even though a
                // database settings object is still held, and the same object comes back when the
                // type is switched to Database again.
                if (this.connectionType == ConnectionType.Database)
                {
                    return this.dbConnectionInfo;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Assignments made while the type is not Database are silently dropped.
                if (this.connectionType == ConnectionType.Database)
                {
                    this.dbConnectionInfo = value;
                }
            }
        }
        public WebServiceConnectionInfo WebServiceConnectionInfo
        {
            get
            {
                if (this.connectionType == ConnectionType.WebService)
                {
                    return this.webServiceConnectionInfo;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (this.connectionType == ConnectionType.WebService)
                {
                    this.webServiceConnectionInfo = value;
                }
            }
        }

        //==========================================================
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                return;
            }
            info.AddValue(FIELD_CONNECTIONTYPEENUM, this.connectionType);
            info.AddValue(FIELD_DBCONNECTIONINFO, this.dbConnectionInfo);
            info.AddValue(FIELD_WEBSERVICECONNECTIONINFO, this.webServiceConnectionInfo);
        }
        #region << 说明 >>
        /*
        *  Why SerializationFormatter = true?
        *  See following：
        *  1. http://msdn.microsoft.com/msdnmag/issues/03/08/RemotingVersioning/default.aspx
        */
        #endregion
    }
}
