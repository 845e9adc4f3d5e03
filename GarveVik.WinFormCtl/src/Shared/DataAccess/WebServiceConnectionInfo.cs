using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using System.Windows.Forms;


namespace GarveVik.WinFormCtl.Shared.DataAccess
{
	/// <summary>
	/// Web service connection information.
	/// </summary>
	[Serializable]
	public class WebServiceConnectionInfo : ISerializable
	{
		#region constant
		/// <summary>
		/// serialization key of the web service url
		/// </summary>
		private const string FIELD_WEBSERVICEURL = "WebServiceURL";
		#endregion constant


		#region instance variable
		private string webServiceURL;
		#endregion instance variable


		#region constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="GarveVik.WinFormCtl.Shared.DataAccess.WebServiceConnectionInfo"/> class.
		/// </summary>
		public WebServiceConnectionInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GarveVik.WinFormCtl.Shared.DataAccess.WebServiceConnectionInfo"/> class.
		/// </summary>
		public WebServiceConnectionInfo(string url)
		{
			webServiceURL = url;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GarveVik.WinFormCtl.Shared.DataAccess.WebServiceConnectionInfo"/> class.
		/// </summary>
		/// <param name='info'>
		/// Info.
		/// </param>
		/// <param name='context'>
		/// Context.
		/// </param>
		protected WebServiceConnectionInfo(SerializationInfo info, StreamingContext context)
		{
			// value of fill classtype maybe null.
			if (info == null)
			{
				// With no info, the URL stays null, the same as after the parameterless
				// constructor.
				return;
			}
			
			// Reads the value stored by GetObjectData under the same key, so both must keep the
			// same key string.
			webServiceURL = info.GetString(FIELD_WEBSERVICEURL);
		}
		#endregion constructor


		#region override
		/// <summary>
		/// serialization property.
		/// </summary>
		public string WebServiceUrl
		{
			get
			{
				return webServiceURL;
			}
			
			set
			{
				webServiceURL = value;
			}
		}
		#endregion override


		#region ISerializable members
		/// <summary>
		/// Gets the object data.
		/// </summary>
		/// <param name='info'>
		/// Info.
		/// </param>
		/// <param name='context'>
		/// Context.
		/// </param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// value of fill classtype maybe null.
			if (info == null)
			{
				return;
			}

			// A null URL is stored as null and read back as null.
			info.AddValue(FIELD_WEBSERVICEURL, webServiceURL);
		}
		#endregion ISerializable members
	}
}
