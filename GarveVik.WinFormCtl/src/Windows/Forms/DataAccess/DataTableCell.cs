using System;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms.DataAccess
{
	/// <summary>
	/// 单元格数据表的定义.
	/// </summary>
	[Serializable]
	public class DataTableCell : DataTableBase
	{
		#region Constructor
		public DataTableCell() {
			this.BuildDataTable();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTableCell"/> class.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected DataTableCell(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context) {
		}

		#endregion

		/// <summary>
		/// 返回本表的实际名称.
		/// </summary>
		public static string TableCell {
			// The stored table name always carries the shared prefix, so code that builds queries
			// should read this property rather than the bare "Cell" constant.
			get { return DataTableBase.TableNamePrefix+tableCell; }
		}
		private const string tableCell = "Cell";
		
		/// <summary>
		/// 字段 CellID.
		/// </summary>
		public const string FieldID = "CellID";
		/// <summary>
		/// 单元格所属的 Sheet ID.
		/// </summary>
		public const string FieldSheetID = "SheetID";
		/// <summary>
		/// 字段 Tag - 单元格的标记文本, 任意文本.
		/// </summary>
		public const string FieldTag = "Tag";
		/// <summary>
		/// 字段 Text - 绑定到单元格的文本, 在单元格内显示的文字.
		/// </summary>
		public const string FieldText = "Text";
		/// <summary>
		/// 曾经用作 Tag
		/// </summary>
		public const string FieldLegacyTag = "CellText";
		/// <summary>
		/// 曾经用作 Text
		/// </summary>
		public const string FieldLegacyText = "Tag";
		/// <summary>
		/// 单元格在 CellMatrix 中相对于左上角的座标, R1C1 表示左上角单元格.
		/// </summary>
		public const string FieldR1C1 = "R1C1";
		/// <summary>
		/// 单元格的名称.
		/// </summary>
		public const string FieldName = "Name";
		/// <summary>
		/// 绑定到本 Cell 的 DataGrid 控件所占据的矩阵范围中的哪个 Column 的索引值.
		/// </summary>
		public const string FieldColumnIndexLeft = "ColumnIndexLeft";
		/// <summary>
		/// 绑定到本 Cell 的 DataGrid 控件所占据的矩阵范围中的哪个 Column 的索引值.
		/// </summary>
		public const string FieldColumnIndexRight = "ColumnIndexRight";
		/// <summary>
		/// 绑定到本 Cell 的 DataGrid 控件所占据的矩阵范围中的哪个 Row 的索引值.
		/// </summary>
		public const string FieldRowIndexTop = "RowIndexTop";
		/// <summary>
		/// 绑定到本 Cell 的 DataGrid 控件所占据的矩阵范围中的哪个 Row 的索引值.
		/// </summary>
		public const string FieldRowIndexBottom = "RowIndexBottom";
		/// <summary>
		/// 单元格的背景色, 默认是白色.
		/// </summary>
		public const string FieldBackColor = "BackColor";
		/// <summary>
		/// 单元格文本的颜色, 默认是黑色.
		/// </summary>
		public const string FieldFontColor = "FontColor";
		/// <summary>
		/// 单元格文本的字体, 默认是宋体.
		/// </summary>
		public const string FieldFontFace = "FontFace";
		/// <summary>
		/// 单元格文本的字号.
		/// </summary>
		public const string FieldFontSize = "FontSize";
		/// <summary>
		/// 封装于 <see cref="FontStyle"/> 的常规、粗体、斜体和下划线等样式设置。
		/// </summary>
		public const string FieldFontStyle = "FontStyle";
		/// <summary>
		/// 单元格内所显示的文本的横向对齐方式.
		/// </summary>
		public const string FieldHAlign = "HAlign";
		/// <summary>
		/// 单元格内所显示的文本的纵向对齐方式.
		/// </summary>
		public const string FieldVAlign = "VAlign";
		/// <summary>
		/// 单元格内所绑定的文本的横向对齐方式.
		/// </summary>
		public const string FieldBindTextHAlign = "BindTextHAlign";
		/// <summary>
		/// 单元格内所绑定的文本的纵向对齐方式.
		/// </summary>
		public const string FieldBindTextVAlign = "BindTextVAlign";
		/// <summary>
		/// 单元格内所显示的数据的类型. 可以是引用外部表格的主键.
		/// </summary>
		public const string FieldDataType = "DataType";
		/// <summary>
		/// 单元格内所显示的数据的格式. 可以是引用外部表格的主键.
		/// </summary>
		public const string FieldFormatType = "FormatType";
		/// <summary>
		/// 保存在本单元格中的数据是否要自动采集到数据表中.
		/// </summary>
		public const string FieldCollectible = "Collectible";
		/// <summary>
		/// 单元格内所显示的数据是否动态绑定.
		/// </summary>
		public const string FieldIsBinded = "IsBinded";
		/// <summary>
		/// ComboBox 最多可以显示的条数.
		/// </summary>
		public const string FieldMaxDropDownItems = "MaxDropDownItems";
		/// <summary>
		/// 单元格是否可见, 隐藏部分要采集的数据.
		/// </summary>
		public const string FieldVisible  = "Visible";
		/// <summary>
		/// 单元格是否可用, 禁用部分要采集的数据.
		/// </summary>
		public const string FieldEnabled  = "Enabled";
		/// <summary>
		/// 单元格的编译标记, 标记是否经过编译, true = 经过成功编译.
		/// </summary>
		public const string FieldCompiled  = "Compiled";
		/// <summary>
		/// 曾经用作 Collectible
		/// </summary>
		public const string FieldLegacyCollectible  = "IsCollectible";
		/// <summary>
		/// 曾经用作 Compiled
		/// </summary>
		public const string FieldLegacyCompiled  = "CompliedSuccessed";
		/// <summary>
		/// 曾经用作 Locked
		/// </summary>
		public const string FieldLegacyLocked  = "IsProtected";
		/// <summary>
		/// 单元格的锁定标记, 已锁单元格内数据不能修改.
		/// </summary>
		public const string FieldLocked  = "Locked";
		/// <summary>
		/// Whether to set the cell text font so it fits the cell dimensions.
		/// </summary>
		public const string FieldScaleFontToFit  = "ScaleFontToFit";
		/// <summary>
		/// 单元格在 StaticGridTree 中所占据的列的索引值.
		/// </summary>
		public const string FieldGridColumnIndex  = "GridColumnIndex";
		/// <summary>
		/// 单元格在 StaticGridTree 中所占据的行的索引值.
		/// </summary>
		public const string FieldGridRowIndex  = "GridRowIndex";
		/// <summary>
		/// 单元格在 StaticGridTree 中所占据的区域.
		/// </summary>
		public const string FieldZone  = "Zone";
		/// <summary>
		/// 区域索引
		/// </summary>
		public const string FieldZoneIndex  = "ZoneIndex";
		/// <summary>
		/// 单元格在 StaticGridTree 中所占据的类型.
		/// </summary>
		public const string FieldType  = "Type";

		/// <summary>
		/// Specifies the appearance and behavior of the combo box for <see cref="Type.DataBind"/> control.
		/// </summary>
		public const string FieldDataBindControlComboBoxStyle = "DataBindControlComboBoxStyle";
		/// <summary>
		/// Specifies the width of the combo box drop-down grid in pixels
		/// displayed when the GridComboBox is bound on <see cref="Type.DataBind"/> control.
		/// </summary>
		public const string FieldDataBindControlGridTextBoxDropDownGridWidth = "DataBindControlGridTextBoxDropDownGridWidth";
		/// <summary>
		/// Specifies the appearance and behavior of the GridTextBox
		/// displayed when the GridTextBox is bound on <see cref="Type.DataBind"/> control.
		/// </summary>
		public const string FieldDataBindControlGridTextBoxStyle = "DataBindControlGridTextBoxStyle";
		/// <summary>
		/// Specifies the maximum number of characters displayed when the TextBox
		/// is bound on <see cref="Type.DataBind"/> control.
		/// </summary>
		public const string FieldDataBindControlTextBoxMaxLength = "DataBindControlTextBoxLaxLength";
		/// <summary>
		/// Specifies the type of control which <see cref="Type.DataBind"/> control will represent.
		/// </summary>
		public const string FieldDataBindControlType = "DataBindControlType";
		/// <summary>
		/// Specifies the caption text which will display close to the <see cref="Type.DataBind"/> control.
		/// </summary>
		public const string FieldDataBindCaption = "DataBindCaption";
		/// <summary>
		/// Specifies the caption width percentage which will display close to the <see cref="Type.DataBind"/> control.
		/// </summary>
		public const string FieldDataBindCaptionWidthPercentage = "DataBindCaptionWidthPercentage";

		/// <summary>
		/// 引用了父表字段的子表字段所在的 Cell 被用来存储父表表键取得用户最终选择的原始值, 默认赋值为0.
		/// </summary>
		public const string FieldFillUpVacanciesByZero = "FillUpVacanciesByZero";
		/// <summary>
		/// 表头字符串表达式, 数据源列名使用“[ ]”括起来, 例如 "[Type] + ' 类'".
		/// </summary>
		public const string FieldFilterHeader = "FilterHeader";

		/// <summary>
		/// Whether to show zero in the cell.
		/// </summary>
		public const string FieldShowZero = "ShowZero";
		/// <summary>
		/// Adds the <see cref="Type.DataBind"/> control to tabindex locations and positions it appropriately.
		/// </summary>
		public const string FieldTabStop = "TabStop";
		/// <summary>
		/// Specifies the position of the <see cref="Type.DataBind"/> control in the tab order of the <see cref="CellMatrix"/>.
		/// </summary>
		public const string FieldTabIndex = "TabIndex";

		/// <summary>
		/// Lengths are counted in characters, and Set*FieldLength applies them only to the VarChar
		/// columns below.
		/// </summary>
		public const int FieldLengthTag = 1000;
		public const int FieldLengthCellText = 200;
		public const int FieldLengthR1C1 = 20;
		public const int FieldLengthCellName = 50;
		public const int FieldLengthFontFace = 20;
		public const int FieldLengthBindText = 200;

		/// <summary>
		/// Each Set* call addresses a column by its ordinal, so the number passed must equal the
		/// position at which the matching Columns.Add put that column. Inserting, removing or
		/// reordering a column here means renumbering every later Set* call, or the types and
		/// lengths land on the wrong column.
		/// </summary>
		private void BuildDataTable() {
			this.TableName = TableCell;
			// The key name is built from the prefixed table name, so it changes if the prefix
			// changes.
			this.PrimaryKeyName = PrimaryKeyPrefix + TableCell;

			this.Columns.Add(FieldID, typeof(System.Int32));
			this.SetOleDbType(0, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(0, System.Data.OracleClient.OracleType.Int32);
			this.SetIsPrimaryKey(0, true);

			this.Columns.Add(FieldSheetID, typeof(System.Int32));
			this.SetOleDbType(1, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(1, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldTag, typeof(System.String));
			this.SetOleDbType(2, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(2, System.Data.OracleClient.OracleType.VarChar);
			this.SetFieldLength(2, FieldLengthTag);

			this.Columns.Add(FieldText, typeof(System.String));
			this.SetOleDbType(3, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(3, System.Data.OracleClient.OracleType.VarChar);
			this.SetFieldLength(3, FieldLengthCellText);

			this.Columns.Add(FieldR1C1, typeof(System.String));
			this.SetOleDbType(4, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(4, System.Data.OracleClient.OracleType.VarChar);
			this.SetFieldLength(4, FieldLengthR1C1);

			this.Columns.Add(FieldName, typeof(System.String));
			this.SetOleDbType(5, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(5, System.Data.OracleClient.OracleType.VarChar);
			this.SetFieldLength(5, FieldLengthCellName);

			this.Columns.Add(FieldColumnIndexLeft, typeof(System.Int32));
			this.SetOleDbType(6, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(6, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldColumnIndexRight, typeof(System.Int32));
			this.SetOleDbType(7, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(7, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldRowIndexTop, typeof(System.Int32));
			this.SetOleDbType(8, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(8, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldRowIndexBottom, typeof(System.Int32));
			this.SetOleDbType(9, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(9, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldBackColor, typeof(System.Int32));
			this.SetOleDbType(10, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(10, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldFontColor, typeof(System.Int32));
			this.SetOleDbType(11, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(11, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldFontFace, typeof(System.String));
			this.SetOleDbType(12, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(12, System.Data.OracleClient.OracleType.VarChar);
			this.SetFieldLength(12, FieldLengthFontFace);

			this.Columns.Add(FieldFontSize, typeof(System.Int32));
			this.SetOleDbType(13, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(13, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldFontStyle, typeof(System.Int32));
			this.SetOleDbType(14, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(14, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldHAlign, typeof(System.Int32));
			this.SetOleDbType(15, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(15, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldVAlign, typeof(System.Int32));
			this.SetOleDbType(16, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(16, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldBindTextHAlign, typeof(System.Int32));
			this.SetOleDbType(17, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(17, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldBindTextVAlign, typeof(System.Int32));
			this.SetOleDbType(18, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(18, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldDataType, typeof(System.Int32));
			this.SetOleDbType(19, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(19, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldFormatType, typeof(System.Int32));
			this.SetOleDbType(20, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(20, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldCollectible, typeof(System.Boolean));
			this.SetOleDbType(21, System.Data.OleDb.OleDbType.Boolean);
			// Boolean columns map to Int16 on Oracle, because the Oracle column types used here
			// have no boolean, while OLE DB keeps Boolean. Every other Boolean column below
			// follows the same pairing.
			this.SetOracleType(21, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldIsBinded, typeof(System.Boolean));
			this.SetOleDbType(22, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(22, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldMaxDropDownItems, typeof(System.Int32));
			this.SetOleDbType(23, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(23, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldVisible, typeof(System.Boolean));
			this.SetOleDbType(24, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(24, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldEnabled, typeof(System.Boolean));
			this.SetOleDbType(25, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(25, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldCompiled, typeof(System.Boolean));
			this.SetOleDbType(26, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(26, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldLocked, typeof(System.Boolean));
			this.SetOleDbType(27, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(27, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldScaleFontToFit, typeof(System.Boolean));
			this.SetOleDbType(28, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(28, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldGridColumnIndex, typeof(System.Int32));
			this.SetOleDbType(29, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(29, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldGridRowIndex, typeof(System.Int32));
			this.SetOleDbType(30, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(30, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldZone, typeof(System.Int32));
			this.SetOleDbType(31, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(31, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldZoneIndex, typeof(System.Int32));
			this.SetOleDbType(32, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(32, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldType, typeof(System.Int32));
			this.SetOleDbType(33, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(33, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldDataBindControlComboBoxStyle, typeof(System.Int32));
			this.SetOleDbType(34, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(34, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldDataBindControlGridTextBoxDropDownGridWidth, typeof(System.Int32));
			this.SetOleDbType(35, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(35, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldDataBindControlGridTextBoxStyle, typeof(System.Int32));
			this.SetOleDbType(36, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(36, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldDataBindControlTextBoxMaxLength, typeof(System.Int32));
			this.SetOleDbType(37, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(37, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldDataBindControlType, typeof(System.Int32));
			this.SetOleDbType(38, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(38, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldDataBindCaption, typeof(System.String));
			this.SetOleDbType(39, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(39, System.Data.OracleClient.OracleType.VarChar);
			// The caption reuses the cell text length of 200 rather than a length of its own.
			this.SetFieldLength(39, FieldLengthCellText);

			this.Columns.Add(FieldDataBindCaptionWidthPercentage, typeof(System.Decimal));
			this.SetOleDbType(40, System.Data.OleDb.OleDbType.Decimal);
			this.SetOracleType(40, System.Data.OracleClient.OracleType.Number);
			// "18,2" gives this percentage column 18 digits in total with 2 after the decimal
			// point, for example 33.50.
			this.SetPrecision(40, "18,2");

			this.Columns.Add(FieldTabStop, typeof(System.Boolean));
			this.SetOleDbType(41, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(41, System.Data.OracleClient.OracleType.Int16);

			this.Columns.Add(FieldTabIndex, typeof(System.Int32));
			this.SetOleDbType(42, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(42, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldFillUpVacanciesByZero, typeof(System.Boolean));
			this.SetOleDbType(43, System.Data.OleDb.OleDbType.Integer);
			this.SetOracleType(43, System.Data.OracleClient.OracleType.Int32);

			this.Columns.Add(FieldFilterHeader, typeof(System.String));
			this.SetOleDbType(44, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(44, System.Data.OracleClient.OracleType.VarChar);
			// The filter header expression shares a length constant from the base table rather
			// than one declared here.
			this.SetFieldLength(44, this.FieldLengthOneHundredTwentyEight);

			this.Columns.Add(FieldShowZero, typeof(System.Boolean));
			this.SetOleDbType(45, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(45, System.Data.OracleClient.OracleType.Int16);
			
			// The older column names are still added, so the table also carries the names the same
			// data was once stored under.
			this.Columns.Add(FieldLegacyCompiled, typeof(System.Boolean));
			this.SetOleDbType(46, System.Data.OleDb.OleDbType.Boolean);
			this.SetOracleType(46, System.Data.OracleClient.OracleType.Int16);
			
			this.Columns.Add(FieldLegacyTag, typeof(System.String));
			this.SetOleDbType(47, System.Data.OleDb.OleDbType.VarChar);
			this.SetOracleType(47, System.Data.OracleClient.OracleType.VarChar);
			this.SetFieldLength(47, FieldLengthTag);

			// 设定自动增列
			this.Columns[FieldID].AutoIncrement = true;
			// 假设从 -1 开始.
			this.Columns[FieldID].AutoIncrementSeed = -1;
			// 每次自动增长时增量为 -1
			this.Columns[FieldID].AutoIncrementStep = -1;

			// The last argument makes this the table's primary key, so CellID values must be
			// unique and non-null in every row.
			this.Constraints.Add(this.PrimaryKeyName, this.Columns[FieldID], true);
		}
	}
}
