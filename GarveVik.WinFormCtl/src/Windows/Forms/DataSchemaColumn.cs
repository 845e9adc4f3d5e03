namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System;
	using GarveVik.WinFormCtl.Shared;

	/// <summary>
	/// Provides some basic members of DataSchemaColumn.
	/// </summary>
	public class DataSchemaColumn : IObject
	{
		/// <summary>
		/// This is a plain property bag. No setter validates its value or checks it against the
		/// other properties.
		/// </summary>
		private int id;
		private string code;
		/// <summary>
		/// Index and Precision are stored as strings, not numbers.
		/// </summary>
		private string index;
		private string name;
		private ControlDataType dataType;
		/// <summary>
		/// This is null until set, and it is not checked against DataType.
		/// </summary>
		private object defaultValue;
		private bool allowDBNull;
		/// <summary>
		/// The auto-increment settings are only stored here. Seed and step default to 0 and take
		/// effect only where another class applies them.
		/// </summary>
		private bool autoIncrement;
		private bool isPrimaryKey;
		/// <summary>
		/// AllowDBNull, AutoIncrement, IsPrimaryKey and IsVisible all default to false.
		/// </summary>
		private bool isVisible;
		private int autoIncrementSeed;
		private int autoIncrementStep;
		private int maxLength;
		private string precision;
		private DataSchemaTable table;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataSchemaColumn()
		{
		}

		/// <summary>
		/// The setter is internal, so only this assembly can attach the column to a table. It is
		/// null until assigned.
		/// </summary>
		internal DataSchemaTable Table
		{
			get { return table; }
			set { table = value; }
		}

		/// <summary>
		/// Determine whether a property or method may contain System.DBNull.Value.
		/// </summary>
		public bool AllowDBNull
		{
			get { return allowDBNull; }

			set { allowDBNull = value; }
		}
		/// <summary>
		/// Gets or sets whether a column of type Integer automatically increments the value of the column for new rows added to the Table.
		/// </summary>
		public bool AutoIncrement
		{
			get { return autoIncrement; }
			set { autoIncrement = value; }
		}
		/// <summary>
		///  Gets or sets the starting value for a column that has the AutoIncrement property set to true.
		/// </summary>
		public int AutoIncrementSeed
		{
			get { return autoIncrementSeed; }
			set { autoIncrementSeed = value; }
		}
		/// <summary>
		/// Gets or sets the increment used by a column with its AutoIncrement property set to true.
		/// </summary>
		public int AutoIncrementStep
		{
			get { return autoIncrementStep; }
			set { autoIncrementStep = value; }
		}

		/// <summary>
		/// Gets or sets type of data stored in the column.
		/// </summary>
		public ControlDataType DataType
		{
			get { return dataType; }
			set { dataType = value; }
		}

		/// <summary>
		/// Gets or sets the default value for a Column.
		/// </summary>
		public object DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the column is part of the primary key.
		/// </summary>
		public bool IsPrimaryKey
		{
			get { return isPrimaryKey; }
			set { isPrimaryKey = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the column is visibility.
		/// </summary>
		public bool IsVisible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}

		/// <summary>
		/// Gets or sets the length of the Column.
		/// </summary>
		public int MaxLength
		{
			get { return maxLength; }
			set { maxLength = value; }
		}
		/// <summary>
		/// Gets or sets the precision of the Column.
		/// </summary>
		public string Precision
		{
			get { return precision; }
			set { precision = value; }
		}

		/// <summary>
		/// Gets or sets the ID of the Column.
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Gets or sets the Code of the Column.
		/// </summary>
		public string Code
		{
			get { return code; }
			set { code = value; }
		}

		/// <summary>
		/// Gets or sets the Name of the Column.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the index of the Column.
		/// </summary>
		public string Index
		{
			get { return index; }
			set { index = value; }
		}
	}
}
