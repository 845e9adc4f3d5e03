/*
 * Prints a list of records as repeated bands, several per sheet of paper, each band laid out from
 * one editable Sheet template with page header and footer cells, a grid header and a fixed number
 * of detail rows. Settings are loaded at construction from an XML file under CustomSettings or, in
 * the database variant, from tables reached through IDbManager, then copied into a
 * ContinuousPrintingSettings object by SetContinuousPrintingSettingsInstance. Preview and Print
 * apply those settings to a PrintDocument; QueryPageSettings runs one layout pass per job into
 * queriedPageSettings, and PrintPage fills the template cells from each record and draws them band
 * by band. The settings, custom paper and detail format dialogs edit the same DataSets and Sheet,
 * and accepting the settings dialog writes them back to file and, when allowed, to the database.
 * The pageSettingsQueried, currentVerticalPage and verticalPageCount fields carry state between
 * these handlers during one print job.
 */
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel.Design;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 连续打印类
    /// </summary>
    public class ContinuousPrinting : IDisposable 
    {
        #region 私有成员
        /// <summary>
        /// Set only by the database constructor; when true, accepting the settings dialog also
        /// writes the settings row, the custom paper sizes and the sheet to the database after
        /// writing the file copies.
        /// </summary>
        private bool allowSaveToDb;
        /// <summary>
        /// Key of the settings row in the database: ReadPrintingSettingsFromDb filters on it, and a
        /// newly created settings row stores it. The file constructor leaves it at 0.
        /// </summary>
        private int printingSettingsIndex;
        private string printingSettingsName;
        /// <summary>
        /// Guards the layout pass in QueryPageSettings so it runs once per job, although the event
        /// fires before every page. PrintPage clears it after the last page, and Preview and Print
        /// clear it before a new job.
        /// </summary>
        private bool pageSettingsQueried;
        /// <summary>
        /// 1-based page whose records PrintPage prints next. QueryPageSettings starts it at 1 or at
        /// FromPage, PrintPage moves it on after a full sheet, and it is set to 0 when a job ends.
        /// </summary>
        private int currentVerticalPage;
        /// <summary>
        /// Number of pages for the whole record list, computed in QueryPageSettings; it also bounds
        /// the page range offered by the preview's print dialog and the number of entries in the
        /// page picker.
        /// </summary>
        private int verticalPageCount;
        private IDbManager dbManager;
        private DbConnectionInfo dbConnectionInfo;
        /// <summary>
        /// Built from the working directory when the instance is created, so later changes of the
        /// current directory do not move where the settings files are read and written. The
        /// trailing backslash lets file names be appended directly.
        /// </summary>
        private string customSettingsFolder = System.Environment.CurrentDirectory + "\\CustomSettings\\";
        /// <summary>
        /// Both font dialogs live as long as the instance, so each opens on the font last chosen;
        /// Dispose releases them.
        /// </summary>
        private FontDialog fDlgGridHeader = new FontDialog();
        private FontDialog fDlgGridData = new FontDialog();
        private ContinuousPrintingDataCollection printingDatas;
        private PrintDocument printDocument;
        private ContinuousPrintingSettings printingSettings;
        /// <summary>
        /// Layout cache built by QueryPageSettings in hundredths of an inch; PrintPage reads every
        /// position and size from it instead of going back to the sheet fields.
        /// </summary>
        private QueriedPageSettings queriedPageSettings;
        private const string fontRegular = "常规";
        private const string fontBold = "粗体";
        private const string fontItalic = "斜体";
        private const string fontBoldItalic = "粗斜体";
        /// <summary>
        /// Indexed by the FontStyle value cast to int, so Regular (0), Bold (1), Italic (2) and
        /// Bold with Italic (3) map in this order to the style names shown in the settings dialog's
        /// font text boxes.
        /// </summary>
        private string[] fontStyleArray = { fontRegular, fontBold, fontItalic, fontBoldItalic };
        /// <summary>
        /// Shared drawing objects: black text brush, 1-unit pen for grid lines and 2-unit pen for
        /// the grid's outer frame. They are created once per instance and released in Dispose.
        /// </summary>
        private SolidBrush solidBrushContent = new SolidBrush(Color.FromKnownColor(KnownColor.Black));
        private Pen penBorder = new Pen(Color.FromKnownColor(KnownColor.Black), 1);
        private Pen penDoubleBorder = new Pen(Color.FromKnownColor(KnownColor.Black), 2);
        private Sheet sheet;
        /// <summary>
        /// Paper sizes of the printer last picked in the settings dialog. The printer paper combo
        /// is filled from the same collection in the same order, so its SelectedIndex indexes this
        /// collection directly.
        /// </summary>
        private PrinterSettings.PaperSizeCollection paperSizes;
        /// <summary>
        /// Row 0 of its settings table is the stored form of the settings; printingSettings is
        /// rebuilt from it whenever Preview, Print or the settings dialog need current values.
        /// </summary>
        private DataSet dataSetPrintingSettings;
        private DataSet dataSetCustomPaperSizes;
        /// <summary>
        /// Preview window of the current Preview call; QueryPageSettings fills its page picker and
        /// the settings handler refreshes its preview when it is open.
        /// </summary>
        internal PrintingForm printingForm;
        private ContinuousPrintingDetailFormatForm detailFormatForm;
        /// <summary>
        /// Factor that fits the sheet's total column width into the printable width; computed in
        /// QueryPageSettings and already folded into every cached width and height.
        /// </summary>
        private float horizontalScale;
        private PrintingSettingsForm printingSettingsForm;
        private CustomPaperSizeForm customPaperSizeForm;
        /// <summary>
        /// These three are static, so every instance shares one service container, designer host
        /// and site. The detail format handler attaches the site to the sheet and accepting the
        /// settings dialog sets the sheet's Site back to null.
        /// </summary>
        private static ServiceContainer serviceContainer = new ServiceContainer();
        private static SheetDesignerHost designerHost = new SheetDesignerHost(serviceContainer);
        private static SheetSite sheetSite = new SheetSite(designerHost, null);
        /// <summary>
        /// Each of these four holds the last object of its kind created while building the default
        /// sheet; Dispose releases whatever they reference at that time.
        /// </summary>
        private ColumnHeader columnHeader;
        private ColumnHeaderField columnHeaderField;
        private RowHeaderField rowHeaderField;
        private Grid grid;
        #endregion 私有成员

        #region 构造函数
        /// <summary>
        /// 非静态方式连续打印类实例化方式A
        /// </summary>
        /// <param name="printingSettingsName">打印设置名称。不同的打印设置必须指定不同的名称，以免打印设置被覆盖</param>
        public ContinuousPrinting(string printingSettingsName)
        {
            // Index 0 is used for file-based settings; it only reaches storage as the
            // PrintingSettingsIndex column of a newly created settings row.
            this.PrintingSettingsIndex = 0;
            this.PrintingSettingsName = printingSettingsName;
            // For a settings name of Invoice the sheet is stored as InvoiceSheet, next to the
            // settings file Invoice.xml in the CustomSettings folder.
            string sheetFileName = printingSettingsName + "Sheet";
            //从文件中读取打印配置
            this.dataSetPrintingSettings = new DataSet();
            this.dataSetCustomPaperSizes = new DataSet();
            // Both read methods replace the DataSets just created with what the XML files return,
            // then call AcceptChanges, so Cancel in the settings dialog rolls back only edits made
            // after loading.
            this.ReadPrintingSettingsFromFile();
            this.ReadCustomPaperSizesFromFile();
            //公用的其它初始化方法
            this.printingSettings = new ContinuousPrintingSettings();
            this.printingDatas = new ContinuousPrintingDataCollection();
            this.printDocument = new PrintDocument();
            // A stored settings row means a sheet was saved with it, so the existing sheet is
            // opened for modification; without a row a new sheet is created and given the default
            // layout.
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings] != null
                && this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count > 0)
            {//把DataSet中存储的关于打印设置方面的类从隔离类型转换为具体可操作的类型-PrintingSettings；
                this.sheet = new Sheet(SheetAction.Modify, sheetFileName);
                // When the stored sheet has a dynamic column header, its first header is switched
                // to CustomCaption each time the sheet is loaded.
                if (sheet.Grids.Count > 0 && sheet.Grids[0].Header.DynamicColumnHeaders.Count > 0)
                {
                    sheet.Grids[0].Header.DynamicColumnHeaders[0].CaptionStyle
                        = ColumnHeaderCaptionStyle.CustomCaption;
                }
                this.SetContinuousPrintingSettingsInstance(ref this.dataSetPrintingSettings,
                   ref this.printingSettings, this.dataSetCustomPaperSizes);
            }
            else
            {
                this.sheet = new Sheet(SheetAction.AddNew, sheetFileName);
                this.InitializeDefaultSheet();
            }
            // Handlers are attached last; the document raises QueryPageSettings before each page
            // and PrintPage for each page, both while the preview renders and while printing.
            printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(QueryPageSettings);
            printDocument.PrintPage += new PrintPageEventHandler(PrintPage);
        }

        /// <summary>
        /// 非静态方式连续打印类实例化方式B
        /// </summary>
        /// <param name="dbManager">数据库连接管理器</param>
        /// <param name="cnnInfo">数据库连接信息</param>
        /// <param name="printingSettingsIndex">打印设置序号。对应PrintingSettings数据表的ColumnSettingsIndex字段；</param>
        /// <param name="printingSettingsName">打印设置名称。不同的打印设置必须指定不同的名称，以免打印设置被覆盖</param>
        public ContinuousPrinting(int printingSettingsIndex, string printingSettingsName,
            IDbManager dbManager, DbConnectionInfo cnnInfo)
        {
            // A null connection, or a database type other than Access, Oracle or SQL Server, shows
            // a warning and returns at once, leaving the instance without settings, sheet or print
            // document.
            if (cnnInfo == null)
            {
                MessageBox.Show("数据库连接信息为空，请检查！", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.allowSaveToDb = true;
            if (cnnInfo.DatabaseType != DatabaseType.Access && cnnInfo.DatabaseType != DatabaseType.Oracle
                 && cnnInfo.DatabaseType != DatabaseType.SqlServer)
            {
                MessageBox.Show("数据库连接信息中的数据库类型不正确，请重新设置！", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int sheetIndex = 0;
            // GetDataSet supplies the empty table layout; the settings DataSet is replaced below
            // by the file read and, when that finds nothing, by the database read.
            this.dataSetPrintingSettings = new DataAccessContinuousPrintingSettings().GetDataSet();
            this.dataSetCustomPaperSizes = DataAccessCustomPaperSize.GetDataSet();
            this.PrintingSettingsName = printingSettingsName;
            this.PrintingSettingsIndex = printingSettingsIndex;//设置了此属性后，sheet对象的index属性才能正确获取；
            this.DbManager = dbManager;
            this.DbConnectionInfo = cnnInfo;
            // Settings come from the XML file first; the database is read only when the file
            // yields no rows. The database read filters on PrintingSettingsIndex, so the index
            // must already be set above.
            this.ReadPrintingSettingsFromFile();
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count==0)
            {
                // When schema validation fails the constructor returns here, before the settings
                // object, the sheet and the print document are created.
                if (!this.ReadPrintingSettingsFromDb())
                {
                    return;
                }
            }
            // Custom paper sizes take the opposite order: the database is read first and the
            // shared file is only a fallback when the database table is empty. A failed schema
            // check returns early as above.
            if (!this.ReadCustomPaperSizesFromDb())
            {
                return;
            }
            if (this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count == 0)
            {
                this.ReadCustomPaperSizesFromFile();
            }
            this.printingSettings = new ContinuousPrintingSettings();
            this.printingDatas = new ContinuousPrintingDataCollection();
            this.printDocument = new PrintDocument();
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count > 0)
            {//把DataSet中存储的关于打印设置方面的类从隔离类型转换为具体可操作的类型-PrintingSettings；
                // SheetIndex of the stored settings row selects which stored sheet is opened for
                // modification.
                sheetIndex = Convert.ToInt32(this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["SheetIndex"]);
                this.sheet = new Sheet(SheetAction.Modify, sheetIndex, dbManager, cnnInfo);
                this.SetContinuousPrintingSettingsInstance(ref this.dataSetPrintingSettings,
                   ref this.printingSettings, this.dataSetCustomPaperSizes);
            }
            else
            {
                // A new sheet takes the next free index, one above the largest sheet index already
                // stored.
                sheetIndex = GetNextSheetIndex(cnnInfo);
                sheet = new Sheet(SheetAction.AddNew, sheetIndex, dbManager, cnnInfo);
                this.InitializeDefaultSheet();
            }
            printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(QueryPageSettings);
            printDocument.PrintPage += new PrintPageEventHandler(PrintPage);
        }
        #endregion 构造函数

        /// <summary>
        /// Builds the starting template when no settings exist: page header and footer shown,
        /// report header and footer hidden, 8 sheet column fields, 5 page header rows, 5 page
        /// footer rows, one layout cell holding a single grid, an index column, one dynamic column
        /// header with 7 fields, one grid header row and 5 detail rows. The printing code reads
        /// Grids[0], its first dynamic header and the first detail row height, so these entries are
        /// what QueryPageSettings and PrintPage depend on.
        /// </summary>
        private void InitializeDefaultSheet()
        {
            sheet.ShowReportFooter = false;
            sheet.ShowReportHeader = false;
            sheet.ShowPageFooter = true;
            sheet.ShowPageHeader = true;
            sheet.ShowRowHeader = true;
            // These sheet column fields set the width that QueryPageSettings scales to the paper:
            // horizontalScale divides the printable width by their total width.
            for (int i = 0; i < 8; i++)
            {//添加表头列域集合
                columnHeaderField = new ColumnHeaderField();
                sheet.ColumnHeaderFields.Add(columnHeaderField);
            }
            for (int i = 0; i < 5; i++)
            {//添加表头行域集合
                rowHeaderField = new RowHeaderField();
                sheet.PageHeaderRowHeaderFields.Add(rowHeaderField);
            }
            for (int i = 0; i < 5; i++)
            {//添加表尾行域集合
                rowHeaderField = new RowHeaderField();
                sheet.PageFooterRowHeaderFields.Add(rowHeaderField);
            }

            //Sheet上的GridLayoutPanel
            sheet.GridLayoutPanelColumnFields.Clear();
            sheet.GridLayoutPanelRowFields.Clear();
            sheet.GridLayoutPanelColumnFields.Add(new LayoutPanelColumnField());
            sheet.GridLayoutPanelRowFields.Add(new LayoutPanelRowField());
            //GridLayoutPanel1添加RowHeaderField
            rowHeaderField = new RowHeaderField();
            sheet.GridLayoutPanelRowHeaderFields.Add(rowHeaderField);

            //grid
            grid = new Grid();
            // The grid fills its layout cell; the 30-unit row header width and shown row header
            // give the designer a place for the detail row fields.
            sheet.Grids.Add(grid, 0, 0);//添加grid
            grid.Dock = DockStyle.Fill;
            grid.RowHeaderWidth = 30;
            grid.ShowRowHeader = true;
            // The detail format handler matches the number of detail row fields to
            // DetailCountPerData; these flags stop the grid's row header from adding or removing
            // row fields on its own.
            grid.viewRowHeader.AllowAddNewRowHeaderField = false;
            grid.viewRowHeader.AllowRemoveRowHeaderField = false;
            grid.viewRowHeader.AutoAddNewRowHeaderField = false;

            //添加IndexColumnHeader
            columnHeaderField = new ColumnHeaderField();
            // One index column field; its width becomes the first column of every printed grid
            // band.
            grid.Header.IndexColumnHeader.Fields.Add(columnHeaderField);

            //添加第一个DynamicColumnHeader;注意必须添加一个，否则进行连续打印的时候会出错；
            columnHeader = new ColumnHeader();
            grid.Header.DynamicColumnHeaders.Add(columnHeader);
            //添加7个初始列标题域
            for (int i = 0; i < 7; i++)
            {
                columnHeaderField = new ColumnHeaderField();
                columnHeader.Fields.Add(columnHeaderField);
            }
            //添加Grid表头行域集合
            rowHeaderField = new RowHeaderField();
            // A single grid header row; its height, scaled, becomes the header part of every band.
            grid.Header.RowHeaderFields.Add(rowHeaderField);
            //添加5个Grid数据行域集合
            for (int i = 0; i < 5; i++)
            {
                rowHeaderField = new RowHeaderField();
                grid.NodeRowHeaderFields.Add(rowHeaderField);
            }
            grid.Header.EnableColumnHeaderContextMenu = true;
        }

        #region 属性
        /// <summary>
        /// 打印设置名称
        /// </summary>
        public string PrintingSettingsName
        {
            get { return printingSettingsName; }
            set { printingSettingsName = value; }
        }

        /// <summary>
        /// 打印设置项的唯一识别名称
        /// </summary>
        internal int PrintingSettingsIndex
        {
            get { return printingSettingsIndex; }
            set { printingSettingsIndex = value; }
        }

        /// <summary>
        /// 索引列表头
        /// </summary>
        /// <remarks>可以通过此对象集合设置表头标题格式</remarks>
        public ColumnHeaderFieldCollection ColumnHeaderFields
        {
            // Sheet-level column fields; their widths, multiplied by horizontalScale, become
            // queriedPageSettings.ColumnFields and place the page header and footer cells
            // horizontally.
            get { return sheet.ColumnHeaderFields;  }
        }

        /// <summary>
        /// 索引列表头
        /// </summary>
        /// <remarks>可以通过此对象集合设置表头标题格式</remarks>
        public ColumnHeaderFieldCollection IndexColumnHeaderFields
        {
            // Assumes the sheet has at least one grid; Grids[0] is the only grid the printing code
            // reads.
            get { return sheet.Grids[0].Header.IndexColumnHeader.Fields; }
        }

        /// <summary>
        /// 固定列列表表头
        /// </summary>
        /// <remarks>可以通过此对象集合设置表头标题格式</remarks>
        public ColumnHeaderFieldCollection FixedListColumnHeaderFields
        {
            get
            {
                // Returns null rather than an empty collection when the grid has no fixed column
                // header, so callers must check before using it.
                if (sheet.Grids[0].Header.FixedColumnHeaders.Count > 0)
                {
                    return sheet.Grids[0].Header.FixedColumnHeaders[0].Fields;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 动态列列表表头
        /// </summary>
        /// <remarks>可以通过此对象集合设置表头标题格式</remarks>
        public ColumnHeaderFieldCollection DynamicListColumnHeaderFields
        {
            get
            {
                // Same rule as the fixed list: null when the grid has no dynamic column header,
                // otherwise the fields of the first dynamic header only.
                if (sheet.Grids[0].Header.DynamicColumnHeaders.Count > 0)
                {
                    return sheet.Grids[0].Header.DynamicColumnHeaders[0].Fields;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 树列列表表头
        /// </summary>
        /// <remarks>可以通过此对象集合设置表头标题格式</remarks>
        public ColumnHeaderFieldCollection TreeColumnHeaderFields
        {
            get { return sheet.Grids[0].Header.TreeColumnHeader.Fields; }
        }

        /// <summary>
        /// 页脚单元格集合
        /// </summary>
        public CellCollection FooterCells
        {
            // Footer cells whose Name matches a record cell get their Text replaced with that
            // record's value each time a band is printed.
            get { return sheet.PageFooterCells; }
        }

        /// <summary>
        /// 页脚单元格样式集合
        /// </summary>
        public CellStyleCollection FooterCellStyles
        {
            get { return sheet.PageFooterCellStyles; }
        }

        /// <summary>
        /// 页脚行域集合
        /// </summary>
        public RowHeaderFieldCollection FooterRowHeaderFields
        {
            get { return sheet.PageFooterRowHeaderFields; }
        }

        /// <summary>
        /// 表头单元格集合
        /// </summary>
        public CellCollection HeaderCells
        {
            // Header cells follow the same rule as the footer cells: a name matching a record cell
            // is filled from the record on each band.
            get { return sheet.PageHeaderCells; }
        }

        /// <summary>
        /// 表头单元格样式集合
        /// </summary>
        public CellStyleCollection HeaderCellStyles
        {
            get { return sheet.PageHeaderCellStyles; }
        }

        /// <summary>
        /// 表头行域集合
        /// </summary>
        public RowHeaderFieldCollection HeaderRowHeaderFields
        {
            get { return sheet.PageHeaderRowHeaderFields; }
        }

        /// <summary>
        /// 表格格式
        /// </summary>
        internal Sheet Sheet
        {
            // Internal access to the template, used by the settings dialog handlers to read the
            // sheet index and adjust detail rows.
            get { return sheet; }
        }

        /// <summary>
        /// 打印数据集合
        /// </summary>
        public ContinuousPrintingDataCollection PrintingDatas
        {
            // One entry per printed band. Entry 0 also supplies the field list of the detail
            // format dialog, so that dialog needs at least one record.
            get { return printingDatas; }
        }

        /// <summary>
        /// 打印设置类
        /// </summary>
        public ContinuousPrintingSettings PrintingSettings
        {
            get { return printingSettings; }
        }

        /// <summary>
        /// 当前实例的数据库连接管理器
        /// </summary>
        internal IDbManager DbManager
        {
            get { return dbManager; }
            set { dbManager = value; }
        }

        /// <summary>
        /// 当前实例关联的数据库连接信息
        /// </summary>
        internal DbConnectionInfo DbConnectionInfo
        {
            get { return dbConnectionInfo; }
            set { dbConnectionInfo = value; }
        }
        #endregion 属性

        #region 事件处理方法
        /// <summary>
        /// Computes one page's layout once per job and caches it in queriedPageSettings: band
        /// height, horizontal scale, every sheet and grid field size, and each band's grid and
        /// footer offsets. All sizes are in hundredths of an inch, the unit of PaperSize and
        /// Margins.
        /// </summary>
        private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            try
            {
                // horizontalScale is read only inside the first-call block below; the cached sizes
                // already include it, so resetting it on later calls has no effect on them.
                horizontalScale = 1.0f;//水平缩放比例，默认值为1；
                float paperHeight = 1;
                // Page count is a ceiling division: 7 records at 3 per page give 7 / 3 = 2 plus 1
                // for the remainder, so 3 pages. DataCountPerPage must be positive, which the
                // settings dialog checks before saving.
                if (!pageSettingsQueried)
                {
                    //初始化垂向页数、当前页数等
                    verticalPageCount = (printingDatas.Count / printingSettings.DataCountPerPage)
                        + (printingDatas.Count % printingSettings.DataCountPerPage > 0 ? 1 : 0);
                    // Printing starts on page 1, or on FromPage when the print dialog chose a
                    // range; FromPage 2 at 3 per page makes PrintPage start with record index 3.
                    currentVerticalPage = 1;
                    if (printDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
                    {
                        currentVerticalPage = printDocument.PrinterSettings.FromPage;
                    }

                    //获取每个数据区的高度:每个数据区是类似火车车厢一样的横向打印区域
                    float spanHeight = 0;
                    // In landscape the bands are cut along the paper Width and the other side is
                    // the Height; in portrait they are cut along the Height. The stored PaperSize
                    // is used with its own Width and Height as they are.
                    if (printingSettings.Landscape)
                    {
                        // With neither a printer nor a custom paper size available, spanHeight
                        // stays 0 and paperHeight 1, so every band starts at the top.
                        if (printingSettings.UsingPrinterPaperSize)
                        {
                            if (printingSettings.PrinterPaperSize != null)
                            {
                                spanHeight = printingSettings.PrinterPaperSize.Width /
                                    printingSettings.DataCountPerPage;
                                paperHeight = printingSettings.PrinterPaperSize.Height;
                            }
                        }
                        else
                        {
                            if (printingSettings.CustomPaperSize != null)
                            {
                                spanHeight = printingSettings.CustomPaperSize.Width /
                                    printingSettings.DataCountPerPage;
                                paperHeight = printingSettings.CustomPaperSize.Height;
                            }
                        }
                        // In landscape the scale fits the sheet width into one band minus top and
                        // bottom margins: band 550, margins 50 and 50 and fields 900 wide give
                        // (550 - 100) / 900 = 0.5.
                        horizontalScale = (spanHeight - printingSettings.Margins.Top - printingSettings.Margins.Bottom) /
                           Fundamental.DisplayToCentiinch(sheet.ColumnHeaderFields.TotalFieldWidth());
                    }
                    else
                    {
                        if (printingSettings.UsingPrinterPaperSize)
                        {
                            if (printingSettings.PrinterPaperSize != null)
                            {
                                spanHeight = printingSettings.PrinterPaperSize.Height /
                                    (printingSettings.DataCountPerPage);
                                paperHeight =printingSettings.PrinterPaperSize.Width;
                            }
                        }
                        else
                        {
                            if (printingSettings.CustomPaperSize != null)
                            {
                                spanHeight = printingSettings.CustomPaperSize.Height /
                                    (printingSettings.DataCountPerPage);
                                paperHeight = printingSettings.CustomPaperSize.Width;
                            }
                        }
                        // In portrait paperHeight holds the paper Width, so the sheet width is
                        // fitted across the paper: width 850, margins 50 and 50 and fields 1000
                        // wide give (850 - 100) / 1000 = 0.75.
                        horizontalScale = (paperHeight - printingSettings.Margins.Left - printingSettings.Margins.Right) /
                              Fundamental.DisplayToCentiinch(sheet.ColumnHeaderFields.TotalFieldWidth());
                    }
                    // Only the left and top margins are cached; the right and bottom margins act
                    // only through the scale computed above.
                    queriedPageSettings = new QueriedPageSettings();
                    queriedPageSettings.LeftMargin = printingSettings.Margins.Left;
                    queriedPageSettings.TopMargin = printingSettings.Margins.Top;

                    //记录列域宽度
                    QueriedPageSettings.ColumnField columnField;
                    // Hidden fields keep their slot with width 0, so list positions stay aligned
                    // with the 1-based column IDs that cell ranges use.
                    for (int i = 0; i < sheet.ColumnHeaderFields.Count; i++)
                    {
                        columnField = new QueriedPageSettings.ColumnField();
                        if (sheet.ColumnHeaderFields[i].Hide)
                        {
                            columnField.Width = 0;
                        }
                        else
                        {
                            columnField.Width = (Fundamental.DisplayToCentiinch(sheet.ColumnHeaderFields[i].Width) * horizontalScale);
                        }
                        queriedPageSettings.ColumnFields.Add(columnField);
                    }
                    //表头区域各行域的高度信息
                    QueriedPageSettings.RowField rowField;
                    // Page header row heights are multiplied by the same horizontalScale as the
                    // widths, so the header shrinks or grows in both directions alike.
                    for (int i = 0; i < sheet.PageHeaderRowHeaderFields.Count; i++)
                    {
                        rowField = new QueriedPageSettings.RowField();
                        if (sheet.PageHeaderRowHeaderFields[i].Hide)
                        {
                            rowField.Height = 0;
                        }
                        else
                        {
                            rowField.Height = (Fundamental.DisplayToCentiinch(sheet.PageHeaderRowHeaderFields[i].Height) * horizontalScale);
                        }
                        queriedPageSettings.PageHeaderRowFields.Add(rowField);
                    }
                    //表尾区域各行域的高度信息
                    for (int i = 0; i < sheet.PageFooterRowHeaderFields.Count; i++)
                    {
                        // Page footer rows use the same rule: hidden rows keep their slot with
                        // height 0, visible rows are converted and scaled.
                        rowField = new QueriedPageSettings.RowField();
                        if (sheet.PageFooterRowHeaderFields[i].Hide)
                        {
                            rowField.Height = 0;
                        }
                        else
                        {
                            rowField.Height = (Fundamental.DisplayToCentiinch(sheet.PageFooterRowHeaderFields[i].Height) * horizontalScale);
                        }
                        queriedPageSettings.PageFooterRowFields.Add(rowField);
                    }
                    //报表表头区域各行域的高度信息
                    for (int i = 0; i < sheet.ReportHeaderRowHeaderFields.Count; i++)
                    {
                        // Report header and footer row heights are cached with the same hidden-row
                        // and scaling rule.
                        rowField = new QueriedPageSettings.RowField();
                        if (sheet.ReportHeaderRowHeaderFields[i].Hide)
                        {
                            rowField.Height = 0;
                        }
                        else
                        {
                            rowField.Height = (Fundamental.DisplayToCentiinch(sheet.ReportHeaderRowHeaderFields[i].Height) * horizontalScale);
                        }
                        queriedPageSettings.ReportHeaderRowFields.Add(rowField);
                    }
                    //报表表尾区域各行域的高度信息
                    for (int i = 0; i < sheet.ReportFooterRowHeaderFields.Count; i++)
                    {
                        rowField = new QueriedPageSettings.RowField();
                        if (sheet.ReportFooterRowHeaderFields[i].Hide)
                        {
                            rowField.Height = 0;
                        }
                        else
                        {
                            rowField.Height = (Fundamental.DisplayToCentiinch(sheet.ReportFooterRowHeaderFields[i].Height) * horizontalScale);
                        }
                        queriedPageSettings.ReportFooterRowFields.Add(rowField);
                    }
                    // HorizontalPages is 1 because the scale above fits the whole sheet width onto
                    // one page.
                    queriedPageSettings.HorizontalPages = 1;
                    queriedPageSettings.VerticalPages = verticalPageCount;

                    //将数据区的相关信息存储到QueriedPageSettings中
                    QueriedPageSettings.Page page = new QueriedPageSettings.Page();
                    // One Page object describes every printed sheet, since each sheet repeats the
                    // same bands; it holds DataCountPerPage spans, one per band, and PrintPage
                    // reads only Pages[0].
                    for (int i = 0; i < printingSettings.DataCountPerPage; i++)
                    {
                        QueriedPageSettings.Page.Span span = new QueriedPageSettings.Page.Span();
                        // Each band starts spanHeight below the previous one: with spanHeight 550,
                        // span 0 starts at 0 and span 1 at 550.
                        span.Top = spanHeight * i;
                        //把QueriedPageSettings.Page.Span.PageGrid添加到QueriedPageSettings.Page.Span.PageGrid集合
                        QueriedPageSettings.Page.Span.PageGrid pageGrid = new QueriedPageSettings.Page.Span.PageGrid();
                        // The detail row height comes from the first detail row field alone and,
                        // unlike the header heights, is not multiplied by horizontalScale; every
                        // printed detail row uses this height.
                        if (sheet.Grids[0].NodeRowHeaderFields.Count > 0)
                        {
                            pageGrid.ViewNodeRowField.Height =
                                (float)Fundamental.DisplayToCentiinch(sheet.Grids[0].NodeRowHeaderFields[0].Height);
                        }
                        else
                        {
                            pageGrid.ViewNodeRowField.Height = 0f;
                        }
                        // The grid starts directly below the page header rows inside its band.
                        if (queriedPageSettings.PageHeaderRowFields.Count > 0)
                        {
                            pageGrid.Top = queriedPageSettings.PageHeaderRowFields.TotalHeight();
                        }
                        else
                        {
                            pageGrid.Top = 0f;
                        }

                        // Index and tree column widths are cached per span with the same scale as
                        // the sheet columns.
                        for (int m = 0; m < sheet.Grids[0].Header.IndexColumnHeader.Fields.Count; m++)
                        {
                            columnField = new QueriedPageSettings.ColumnField();
                            columnField.Width = (float)Fundamental.DisplayToCentiinch(
                                sheet.Grids[0].Header.IndexColumnHeader.Fields[m].Width) * horizontalScale;
                            pageGrid.IndexColumnFields.Add(columnField);
                        }
                        for (int m = 0; m < sheet.Grids[0].Header.TreeColumnHeader.Fields.Count; m++)
                        {
                            columnField = new QueriedPageSettings.ColumnField();
                            columnField.Width = (float)Fundamental.DisplayToCentiinch(
                                sheet.Grids[0].Header.TreeColumnHeader.Fields[m].Width) * horizontalScale;
                            pageGrid.TreeColumnFields.Add(columnField);
                        }
                        // Only the first fixed and first dynamic column header are cached, one
                        // collection each, so PrintPage's FixedColumns[0] and DynamicColumns[0]
                        // exist exactly when the sheet has such a header.
                        if (sheet.Grids[0].Header.FixedColumnHeaders.Count > 0)
                        {
                            QueriedPageSettings.ColumnFieldCollection clmFields = new QueriedPageSettings.ColumnFieldCollection();
                            for (int m = 0; m < sheet.Grids[0].Header.FixedColumnHeaders[0].Fields.Count; m++)
                            {
                                columnField = new QueriedPageSettings.ColumnField();
                                columnField.Width = (float)Fundamental.DisplayToCentiinch(
                                    sheet.Grids[0].Header.FixedColumnHeaders[0].Fields[m].Width) * horizontalScale;
                                clmFields.Add(columnField);
                            }
                            pageGrid.FixedColumns.Add(clmFields);
                        }
                        if (sheet.Grids[0].Header.DynamicColumnHeaders.Count > 0)
                        {
                            QueriedPageSettings.ColumnFieldCollection clmFields =
                                new QueriedPageSettings.ColumnFieldCollection();
                            for (int m = 0; m < sheet.Grids[0].Header.DynamicColumnHeaders[0].Fields.Count; m++)
                            {
                                columnField = new QueriedPageSettings.ColumnField();
                                columnField.Width = (float)Fundamental.DisplayToCentiinch(
                                    sheet.Grids[0].Header.DynamicColumnHeaders[0].Fields[m].Width) * horizontalScale;
                                clmFields.Add(columnField);
                            }
                            pageGrid.DynamicColumns.Add(clmFields);
                        }
                        // Grid header row heights, scaled; their total gives the offset from the
                        // grid top to the first detail row.
                        for (int m = 0; m < sheet.Grids[0].Header.RowHeaderFields.Count; m++)
                        {
                            rowField = new QueriedPageSettings.RowField();
                            rowField.Height = (float)Fundamental.DisplayToCentiinch(
                                sheet.Grids[0].Header.RowHeaderFields[m].Height) * horizontalScale;
                            pageGrid.BindedHeaderRowFields.Add(rowField);
                        }
                        // The footer sits below the grid header and all DetailCountPerData detail
                        // rows, filled or not: grid top 120, header 40 and 5 rows of 25 give 285.
                        // With no records the footer top keeps its default.
                        if (printingDatas.Count > 0)
                        {
                            span.PageFooter.Top = pageGrid.Top + pageGrid.BindedHeaderRowFields.TotalHeight() +
                                pageGrid.ViewNodeRowField.Height * printingSettings.DetailCountPerData;
                        }

                        span.PageGrids.Add(pageGrid);
                        page.Spans.Add(span);
                    }
                    // SpanHeight is taken from the same paper side as the spans above: Width in
                    // landscape, Height in portrait. PrintPage uses it to offset each record's band.
                    if (printingSettings.UsingPrinterPaperSize)
                    {
                        if (printingSettings.PrinterPaperSize != null)
                        {
                            // Band height is computed again here from the same paper side as
                            // spanHeight above, and stored on the page for PrintPage's band
                            // offsets.
                            page.SpanHeight = (printingSettings.Landscape ? printingSettings.PrinterPaperSize.Width
                                : printingSettings.PrinterPaperSize.Height) / printingSettings.DataCountPerPage;
                        }
                    }
                    else
                    {
                        if (printingSettings.CustomPaperSize != null)
                        {
                            page.SpanHeight = (printingSettings.Landscape ? printingSettings.CustomPaperSize.Width
                                : printingSettings.CustomPaperSize.Height) / printingSettings.DataCountPerPage;
                        }
                    }
                    queriedPageSettings.Pages.Add(page);

                    // While previewing, the page picker is refilled with one entry per page,
                    // labelled 第 n 页; selecting entry 0 raises its handler, which moves the
                    // preview to the first page.
                    if (this.printingForm != null && !this.printingForm.IsDisposed)
                    {
                        printingForm.cmbCurrentPage.Items.Clear();
                        for (int i = 1; i <= verticalPageCount; i++)
                        {
                            printingForm.cmbCurrentPage.Items.Add("第 " + i.ToString() + " 页");
                        }
                        if (printingForm.cmbCurrentPage.Items.Count > 0)
                        {
                            printingForm.cmbCurrentPage.SelectedIndex = 0;
                        }
                    }
                    // Set last, so an exception in the pass leaves the flag clear and the next
                    // QueryPageSettings call runs the whole pass again.
                    pageSettingsQueried = true;
                }
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught; it is reported in a message box and the
                // event returns normally.
                MessageBox.Show(ex.Message + ":" + ex.StackTrace, "QueryPageSettings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 打印事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // Prints one sheet: for up to DataCountPerPage records from (currentVerticalPage - 1)
            // × DataCountPerPage, it copies each record's named values into the template cells,
            // then draws page header and footer styles and cells, grid header styles and cells,
            // the detail rows and optionally the grid lines, all shifted down by the band slot
            // times SpanHeight. After each record it advances the counters and sets HasMorePages;
            // the value from the last record handled is the one the document sees.
            try
            {
                // 1-based slot of the current record on this sheet; it selects the band offset and
                // the Span whose cached grid and footer positions are used.
                int verticalCurrentDC = 1;
                // Index of the first record on this sheet: page 2 at 3 per page starts at record 3
                // and covers records 3, 4 and 5.
                int verticalLastDC = (currentVerticalPage - 1) * printingSettings.DataCountPerPage;
                for (int dc = verticalLastDC; dc < verticalLastDC + printingSettings.DataCountPerPage; dc++)
                {//垂向连续的页码
                    // A short last sheet stops at the end of the list; HasMorePages was already
                    // set while handling the previous record.
                    if (dc == printingDatas.Count)
                    {
                        break;
                    }
                    //数据填充
                    for (int countCell = 0; countCell < printingDatas[dc].Cells.Count; countCell++)
                    {
                        // found stays true until a sheet cell whose name matches the record cell,
                        // ignoring case, takes the value. Zones are searched in a fixed order
                        // (page header, page footer, index header, tree header, fixed headers,
                        // dynamic headers) and the first match wins. Template cells keep their
                        // Text between records, so a cell whose name a later record lacks still
                        // shows the earlier value.
                        bool found = true;
                        //表头区域
                        for (int i = 0; i < sheet.PageHeaderCells.Count; i++)
                        {
                            if (string.Compare(printingDatas[dc].Cells[countCell].Name, sheet.PageHeaderCells[i].Name, true) == 0)
                            {
                                // A record cell whose Value is null raises NullReferenceException
                                // here, which is caught and reported at the end of the method.
                                sheet.PageHeaderCells[i].Text = printingDatas[dc].Cells[countCell].Value.ToString();
                                found = false;
                                break;
                            }
                        }
                        if (found)
                        {//表尾区域
                            for (int i = 0; i < sheet.PageFooterCells.Count; i++)
                            {
                                if (string.Compare(printingDatas[dc].Cells[countCell].Name, sheet.PageFooterCells[i].Name, true) == 0)
                                {
                                    sheet.PageFooterCells[i].Text = printingDatas[dc].Cells[countCell].Value.ToString();
                                    found = false;
                                    break;
                                }
                            }
                            if (found)
                            {//顺序索引列标题区域
                                for (int i = 0; i < sheet.Grids[0].Header.IndexCellMatrix.Cells.Count; i++)
                                {
                                    if (string.Compare(printingDatas[dc].Cells[countCell].Name,
                                        sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Name, true) == 0)
                                    {
                                        sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Text
                                            = printingDatas[dc].Cells[countCell].Value.ToString();
                                        found = false;
                                        break;
                                    }
                                }
                                if (found)
                                {//树列标题区域
                                    for (int i = 0; i < sheet.Grids[0].Header.TreeCellMatrix.Cells.Count; i++)
                                    {
                                        if (string.Compare(printingDatas[dc].Cells[countCell].Name,
                                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Name, true) == 0)
                                        {
                                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Text
                                                = printingDatas[dc].Cells[countCell].Value.ToString();
                                            found = false;
                                            break;
                                        }
                                    }
                                    if (found)
                                    {//固定列标题
                                        // The inner break leaves only one matrix's cell loop; the
                                        // !found check at the top of this loop then ends the scan
                                        // over the remaining matrices.
                                        for (int c = 0; c < sheet.Grids[0].Header.FixedCellMatrixes.Count; c++)
                                        {
                                            if (!found)
                                            {
                                                break;
                                            }
                                            for (int i = 0; i < sheet.Grids[0].Header.FixedCellMatrixes[c].Cells.Count; i++)
                                            {
                                                if (string.Compare(printingDatas[dc].Cells[countCell].Name,
                                                    sheet.Grids[0].Header.FixedCellMatrixes[c].Cells[i].Name, true) == 0)
                                                {
                                                    sheet.Grids[0].Header.FixedCellMatrixes[c].Cells[i].Text
                                                        = printingDatas[dc].Cells[countCell].Value.ToString();
                                                    found = false;
                                                    break;
                                                }
                                            }
                                        }
                                        if (found)
                                        {//动态列标题
                                            for (int c = 0; c < sheet.Grids[0].Header.DynamicCellMatrixes.Count; c++)
                                            {
                                                if (!found)
                                                {
                                                    break;
                                                }
                                                for (int i = 0; i < sheet.Grids[0].Header.DynamicCellMatrixes[c].Cells.Count; i++)
                                                {
                                                    if (string.Compare(printingDatas[dc].Cells[countCell].Name,
                                                        sheet.Grids[0].Header.DynamicCellMatrixes[c].Cells[i].Name, true) == 0)
                                                    {
                                                        sheet.Grids[0].Header.DynamicCellMatrixes[c].Cells[i].Text
                                                            = printingDatas[dc].Cells[countCell].Value.ToString();
                                                        found = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        
                                        }
                                    }
                                }
                            }
                        }
                    }
                    RectangleF rect = new RectangleF();
                    //将页眉区域样式信息填充到打印区域
                    for (int i = 0; i < sheet.PageHeaderCellStyles.Count; i++)
                    {
                        // Cell ranges use 1-based row and column IDs, hence the -1 into the cached
                        // field lists. Y adds the band offset SpanHeight × (slot - 1) and the top
                        // margin: a style on header row 2 in slot 2, with row 1 height 30,
                        // SpanHeight 550 and top margin 40, starts at 30 + 550 + 40 = 620.
                        rect.X = queriedPageSettings.ColumnFields.FieldLeft(sheet.PageHeaderCellStyles[i].Range.LeftColumnID - 1)
                            + queriedPageSettings.LeftMargin;
                        rect.Y = queriedPageSettings.PageHeaderRowFields.FieldTop(sheet.PageHeaderCellStyles[i].Range.TopRowID - 1)
                            + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1)
                            + queriedPageSettings.TopMargin;
                        rect.Width = queriedPageSettings.ColumnFields.FieldWidth(sheet.PageHeaderCellStyles[i].Range.LeftColumnID - 1,
                            sheet.PageHeaderCellStyles[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.PageHeaderRowFields.FieldHeight(sheet.PageHeaderCellStyles[i].Range.TopRowID - 1,
                            sheet.PageHeaderCellStyles[i].Range.BottomRowID - 1);
                        // Style borders of a zone are drawn before its cell texts, zone by zone,
                        // so text lies on top of the lines.
                        DrawCellStyle(e, rect, sheet.PageHeaderCellStyles[i]);
                    }
                    //将页眉区域单元格的内容填充到打印区域
                    for (int i = 0; i < sheet.PageHeaderCells.Count; i++)
                    {
                        rect.X = queriedPageSettings.ColumnFields.FieldLeft(sheet.PageHeaderCells[i].Range.LeftColumnID - 1)
                            + queriedPageSettings.LeftMargin;
                        // Page header cells use the same position rule as their styles, then
                        // DrawCell chooses the regular or advanced text layout.
                        rect.Y = queriedPageSettings.PageHeaderRowFields.FieldTop(sheet.PageHeaderCells[i].Range.TopRowID - 1)
                            + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1)
                            + queriedPageSettings.TopMargin;
                        rect.Width = queriedPageSettings.ColumnFields.FieldWidth(sheet.PageHeaderCells[i].Range.LeftColumnID - 1,
                            sheet.PageHeaderCells[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.PageHeaderRowFields.FieldHeight(sheet.PageHeaderCells[i].Range.TopRowID - 1,
                            sheet.PageHeaderCells[i].Range.BottomRowID - 1);
                        DrawCell(e, rect, sheet.PageHeaderCells[i]);
                    }
                    //将页脚区域样式信息填充到打印区域
                    for (int i = 0; i < sheet.PageFooterCellStyles.Count; i++)
                    {
                        rect.X = queriedPageSettings.ColumnFields.FieldLeft(sheet.PageFooterCellStyles[i].Range.LeftColumnID - 1)
                            + queriedPageSettings.LeftMargin;
                        // Footer positions add the span's cached footer top, so the footer follows
                        // the full detail area of its band rather than the last filled row.
                        rect.Y = queriedPageSettings.TopMargin
                            + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1)
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageFooter.Top
                            + queriedPageSettings.PageFooterRowFields.FieldTop(sheet.PageFooterCellStyles[i].Range.TopRowID - 1);
                        rect.Width = queriedPageSettings.ColumnFields.FieldWidth(sheet.PageFooterCellStyles[i].Range.LeftColumnID - 1,
                            sheet.PageFooterCellStyles[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.PageFooterRowFields.FieldHeight(sheet.PageFooterCellStyles[i].Range.TopRowID - 1,
                            sheet.PageFooterCellStyles[i].Range.BottomRowID - 1);
                        DrawCellStyle(e, rect, sheet.PageFooterCellStyles[i]);
                    }
                    //将页脚区域单元格的内容填充到打印区域
                    for (int i = 0; i < sheet.PageFooterCells.Count; i++)
                    {
                        rect.X = queriedPageSettings.ColumnFields.FieldLeft(sheet.PageFooterCells[i].Range.LeftColumnID - 1)
                            + queriedPageSettings.LeftMargin;
                        rect.Y = queriedPageSettings.TopMargin
                            + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1)
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageFooter.Top
                            + queriedPageSettings.PageFooterRowFields.FieldTop(sheet.PageFooterCells[i].Range.TopRowID - 1);
                        rect.Width = queriedPageSettings.ColumnFields.FieldWidth(sheet.PageFooterCells[i].Range.LeftColumnID - 1,
                            sheet.PageFooterCells[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.PageFooterRowFields.FieldHeight(sheet.PageFooterCells[i].Range.TopRowID - 1,
                            sheet.PageFooterCells[i].Range.BottomRowID - 1);
                        DrawCell(e, rect, sheet.PageFooterCells[i]);
                    }
                    //将顺序索引列标题样式信息填充到打印区域
                    for (int i = 0; i < sheet.Grids[0].Header.IndexCellMatrix.CellStyles.Count; i++)
                    {
                        // Grid header items are placed inside the grid: X from the index column
                        // fields plus the left margin, Y from the grid header rows plus the grid
                        // top, the band offset and the top margin.
                        rect.X = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldLeft(
                            sheet.Grids[0].Header.IndexCellMatrix.CellStyles[i].Range.LeftColumnID - 1) +
                            queriedPageSettings.LeftMargin;
                        rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                            sheet.Grids[0].Header.IndexCellMatrix.CellStyles[i].Range.TopRowID - 1)
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                            queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                        rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldWidth(
                            sheet.Grids[0].Header.IndexCellMatrix.CellStyles[i].Range.LeftColumnID - 1,
                            sheet.Grids[0].Header.IndexCellMatrix.CellStyles[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                            sheet.Grids[0].Header.IndexCellMatrix.CellStyles[i].Range.TopRowID - 1,
                            sheet.Grids[0].Header.IndexCellMatrix.CellStyles[i].Range.BottomRowID - 1);
                        DrawCellStyle(e, rect, sheet.Grids[0].Header.IndexCellMatrix.CellStyles[i]);
                    }
                    //将树列标题样式信息填充到打印区域
                    for (int i = 0; i < sheet.Grids[0].Header.TreeCellMatrix.CellStyles.Count; i++)
                    {
                        // Tree column items start after the full width of the index columns.
                        rect.X = queriedPageSettings.LeftMargin
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldLeft(
                             sheet.Grids[0].Header.TreeCellMatrix.CellStyles[i].Range.LeftColumnID - 1);
                        rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                            sheet.Grids[0].Header.TreeCellMatrix.CellStyles[i].Range.TopRowID - 1)
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                            queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                        rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldWidth(
                            sheet.Grids[0].Header.TreeCellMatrix.CellStyles[i].Range.LeftColumnID - 1,
                            sheet.Grids[0].Header.TreeCellMatrix.CellStyles[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                            sheet.Grids[0].Header.TreeCellMatrix.CellStyles[i].Range.TopRowID - 1,
                            sheet.Grids[0].Header.TreeCellMatrix.CellStyles[i].Range.BottomRowID - 1);
                        DrawCellStyle(e, rect, sheet.Grids[0].Header.TreeCellMatrix.CellStyles[i]);
                    }
                    //将固定列标题样式信息填充到打印区域
                    if (sheet.Grids[0].Header.FixedCellMatrixes.Count > 0)
                    {
                        // Only the first fixed cell matrix is drawn, placed after the index and
                        // tree columns.
                        for (int contCounter = 0; contCounter < sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles.Count; contCounter++)
                        {
                            rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth()
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldLeft(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles[contCounter].Range.LeftColumnID - 1);
                            rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles[contCounter].Range.TopRowID - 1)
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                                queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                            rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldWidth(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles[contCounter].Range.LeftColumnID - 1,
                                sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles[contCounter].Range.RightColumnID - 1);
                            rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles[contCounter].Range.TopRowID - 1,
                                sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles[contCounter].Range.BottomRowID - 1);
                            DrawCellStyle(e, rect, sheet.Grids[0].Header.FixedCellMatrixes[0].CellStyles[contCounter]);
                        }
                    }
                    //将动态列标题样式信息填充到打印区域
                    if (sheet.Grids[0].Header.DynamicCellMatrixes.Count > 0)
                    {
                        // Only the first dynamic cell matrix is drawn; its X adds the fixed
                        // columns' width when there are any.
                        for (int contCounter = 0; contCounter < sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles.Count; contCounter++)
                        {
                            rect.X = queriedPageSettings.LeftMargin
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth();
                            // Fixed column width is added only when the cache holds fixed columns,
                            // which QueryPageSettings creates exactly when the sheet has a fixed
                            // column header.
                            if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns.Count > 0)
                            {
                                rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].TotalFieldWidth();
                            }
                            rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldLeft(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles[contCounter].Range.LeftColumnID - 1);
                            rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles[contCounter].Range.TopRowID - 1)
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                                queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                            rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldWidth(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles[contCounter].Range.LeftColumnID - 1,
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles[contCounter].Range.RightColumnID - 1);
                            rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles[contCounter].Range.TopRowID - 1,
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles[contCounter].Range.BottomRowID - 1);
                            DrawCellStyle(e, rect, sheet.Grids[0].Header.DynamicCellMatrixes[0].CellStyles[contCounter]);
                        }
                    }

                    //将顺序索引列标题单元格的内容填充到打印区域
                    for (int i = 0; i < sheet.Grids[0].Header.IndexCellMatrix.Cells.Count; i++)
                    {
                        // Header cell texts are drawn with the same positions as the header styles
                        // above, in index, tree, fixed, dynamic order.
                        rect.X = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldLeft(
                            sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Range.LeftColumnID - 1) +
                            queriedPageSettings.LeftMargin;
                        rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                            sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Range.TopRowID - 1)
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                            queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                        rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldWidth(
                            sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Range.LeftColumnID - 1,
                            sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                            sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Range.TopRowID - 1,
                            sheet.Grids[0].Header.IndexCellMatrix.Cells[i].Range.BottomRowID - 1);
                        DrawCell(e, rect, sheet.Grids[0].Header.IndexCellMatrix.Cells[i]);
                    }
                    //将树列标题单元格的内容填充到打印区域
                    for (int i = 0; i < sheet.Grids[0].Header.TreeCellMatrix.Cells.Count; i++)
                    {
                        rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldLeft(
                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Range.LeftColumnID - 1);
                        rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Range.TopRowID - 1)
                            + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                            queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                        rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldWidth(
                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Range.LeftColumnID - 1,
                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Range.RightColumnID - 1);
                        rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Range.TopRowID - 1,
                            sheet.Grids[0].Header.TreeCellMatrix.Cells[i].Range.BottomRowID - 1);
                        DrawCell(e, rect, sheet.Grids[0].Header.TreeCellMatrix.Cells[i]);
                    }
                    //将列头固定列标题单元格的内容填充到打印区域
                    if (sheet.Grids[0].Header.FixedCellMatrixes.Count > 0)
                    {
                        for (int i = 0; i < sheet.Grids[0].Header.FixedCellMatrixes[0].Cells.Count; i++)
                        {
                            rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth()
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldLeft(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].Cells[i].Range.LeftColumnID - 1);
                            rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].Cells[i].Range.TopRowID - 1)
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                                queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                            rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldWidth(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].Cells[i].Range.LeftColumnID - 1,
                                sheet.Grids[0].Header.FixedCellMatrixes[0].Cells[i].Range.RightColumnID - 1);
                            rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                                sheet.Grids[0].Header.FixedCellMatrixes[0].Cells[i].Range.TopRowID - 1,
                                sheet.Grids[0].Header.FixedCellMatrixes[0].Cells[i].Range.BottomRowID - 1);
                            DrawCell(e, rect, sheet.Grids[0].Header.FixedCellMatrixes[0].Cells[i]);
                        }
                    }
                    //将列头动态列标题单元格的内容填充到打印区域
                    if (sheet.Grids[0].Header.DynamicCellMatrixes.Count > 0)
                    {
                        for (int i = 0; i < sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells.Count; i++)
                        {
                            rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth();
                            if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns.Count>0)
                            {
                                rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].TotalFieldWidth();
                            }
                            rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldLeft(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells[i].Range.LeftColumnID - 1);
                            rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells[i].Range.TopRowID - 1)
                                + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                                queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1) + queriedPageSettings.TopMargin;
                            rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldWidth(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells[i].Range.LeftColumnID - 1,
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells[i].Range.RightColumnID - 1);
                            rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells[i].Range.TopRowID - 1,
                                sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells[i].Range.BottomRowID - 1);
                            DrawCell(e, rect, sheet.Grids[0].Header.DynamicCellMatrixes[0].Cells[i]);
                        }
                    }
                    string str;
                    int num = 0;
                    // At most DetailCountPerData nodes of a record are printed; further nodes are
                    // left out, and fewer nodes leave empty rows whose grid lines can still be
                    // drawn below.
                    if (printingDatas[dc].Nodes.Count > printingSettings.DetailCountPerData)
                    {
                        num = printingSettings.DetailCountPerData;
                    }
                    else
                    {
                        num = printingDatas[dc].Nodes.Count;
                    }
                    #region 填充数据
                    float nodeWidth;
                    // For each node i, each span j and each value k, the value becomes text drawn
                    // in detail row i at column k of the first dynamic header. The span index j
                    // does not enter the position, so values of later spans land on the same
                    // columns as the first span.
                    for (int i = 0; i < num; i++)
                    {//多层SPAN索引；
                        for (int j = 0; j < printingDatas[dc].Nodes[i].Spans.Count; j++)
                        {
                            for (int k = 0; k < printingDatas[dc].Nodes[i].Spans[j].Count; k++)
                            {//每行记录的各个字段值；
                                // Text rules in order: null gives empty text, money columns get
                                // grouped formatting, then a zero in a column of Decimal or
                                // Integer data type blanks the text even after money formatting.
                                if (printingDatas[dc].Nodes[i].Spans[j][k].Value == null)
                                {
                                    str = string.Empty;
                                }
                                else
                                {
                                    str = printingDatas[dc].Nodes[i].Spans[j][k].Value.ToString();
                                    // Money columns are formatted with group separators, using the
                                    // "n" format and Fundamental.CultureInfo. The value may be a
                                    // boxed decimal or a numeric string.
                                    if (printingDatas[dc].Nodes[i].Spans[j][k].ColumnField.FormatType == FormatType.ThousandSeperatedMoney)
                                    {
                                        str = Convert.ToDecimal(printingDatas[dc].Nodes[i].Spans[j][k].Value).ToString("n", Fundamental.CultureInfo);
                                    }
                                    if (printingDatas[dc].Nodes[i].Spans[j][k].ColumnField.DataType == ControlDataType.Decimal
                                        && Convert.ToDecimal(printingDatas[dc].Nodes[i].Spans[j][k].Value) == 0)
                                    {
                                        str = string.Empty;
                                    }
                                    if (printingDatas[dc].Nodes[i].Spans[j][k].ColumnField.DataType == ControlDataType.Integer
                                        && Convert.ToInt32(printingDatas[dc].Nodes[i].Spans[j][k].Value) == 0)
                                    {
                                        str = string.Empty;
                                    }
                                }
                                nodeWidth = 0f;
                                // nodeWidth stays 0 when the dynamic header has no fields;
                                // DrawGridNode skips rectangles 2 units wide or less, so such
                                // values are not drawn.
                                if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].Count > 0)
                                {
                                    nodeWidth = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0][k].Width;
                                }
                                rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                    + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth();
                                if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns.Count > 0)
                                {
                                    rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].TotalFieldWidth();
                                }
                                if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns.Count > 0)
                                {
                                    rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldLeft(k);
                                }
                                // Y = top margin + grid top + grid header height + i × row height
                                // + band offset: top margin 40, grid top 120, header 40, row 25
                                // and node 3 in slot 1 give 40 + 120 + 40 + 75 = 275.
                                rect.Y = queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].Top +
                                    queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.TotalHeight() +
                                    (i * queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height)
                                    + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                rect.Width = nodeWidth;
                                rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height;
                                // Detail text uses the column field's horizontal alignment and the
                                // settings' grid data font for every value.
                                DrawGridNode(e, rect, str,
                                    printingDatas[dc].Nodes[i].Spans[j][k].ColumnField.TextHorizontalAlignment,
                                    printingSettings.GridDataFont);
                            }
                        }
                    }
                    #endregion 填充数据
                    
                    //打印表格结构
                    if (printingSettings.PrintGridStructure)
                    {
                        // The outer frame spans the index, tree, fixed and dynamic widths and
                        // covers the grid header plus all DetailCountPerData rows, drawn with the
                        // 2-unit pen.
                        rect.X = queriedPageSettings.LeftMargin;
                        // Grid-line Y values add the page header total height directly, the same
                        // value QueryPageSettings stored as the grid top when page header rows
                        // exist.
                        rect.Y = queriedPageSettings.PageHeaderRowFields.TotalHeight() + queriedPageSettings.TopMargin +
                            queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                        rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                         + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth();
                        if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns.Count>0)
                        {
                            rect.Width += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].TotalFieldWidth();
                        }
                        if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns.Count > 0)
                        {
                            rect.Width += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].TotalFieldWidth();
                        }
                        rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.TotalHeight() + 
                            queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height * 
                            printingSettings.DetailCountPerData;
                        DrawGridBorder(e, rect, penDoubleBorder);
                        //画表头域的边框
                        for (int i = 0; i < sheet.Grids[0].Header.RowHeaderFields.Count; i++)
                        {//表头的各个顺序索引列域
                            // Each grid header row gets a 1-unit rectangle per column field, in
                            // index, tree, fixed and dynamic order, each one field wide and one
                            // row high.
                            for (int j = 0; j < sheet.Grids[0].Header.IndexColumnHeader.Fields.Count; j++)
                            {
                                rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldLeft(j);
                                rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(i) +
                                    queriedPageSettings.PageHeaderRowFields.TotalHeight() +
                                    queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldWidth(j, j);
                                rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(i, i);
                                DrawGridBorder(e, rect, penBorder);
                            }
                            for (int j = 0; j < sheet.Grids[0].Header.TreeColumnHeader.Fields.Count; j++)
                            {//表头的各个树列域
                                rect.X = queriedPageSettings.LeftMargin +
                                    queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth() + 
                                    queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldLeft(j);
                                rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(i) + 
                                    queriedPageSettings.PageHeaderRowFields.TotalHeight() +
                                    queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldWidth(j, j);
                                rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(i, i);
                                DrawGridBorder(e, rect, penBorder);
                            }
                            if (sheet.Grids[0].Header.FixedColumnHeaders.Count > 0)
                            {
                                for (int j = 0; j < sheet.Grids[0].Header.FixedColumnHeaders[0].Fields.Count; j++)
                                {//表头的各个固定列域
                                    rect.X = queriedPageSettings.LeftMargin +
                                        queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth() + 
                                        queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth() + 
                                        queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldLeft(j);
                                    rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(i) +
                                        queriedPageSettings.PageHeaderRowFields.TotalHeight() +
                                        queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                    rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldWidth(j, j);
                                    rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(i, i);
                                    DrawGridBorder(e, rect, penBorder);
                                }
                            }
                            if (sheet.Grids[0].Header.DynamicColumnHeaders.Count > 0)
                            {
                                for (int j = 0; j < sheet.Grids[0].Header.DynamicColumnHeaders[0].Fields.Count; j++)
                                {//表头的各个动态列域
                                    rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                        + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth();
                                    if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns.Count > 0)
                                    {
                                        rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].TotalFieldWidth();
                                    }
                                    rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldLeft(j);
                                    rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldTop(i) +
                                        queriedPageSettings.PageHeaderRowFields.TotalHeight() +
                                        queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                    rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldWidth(j, j);
                                    rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.FieldHeight(i, i);
                                    DrawGridBorder(e, rect, penBorder);
                                }
                            }
                        }
                        //画各数据区域的边框
                        for (int i = 0; i < printingSettings.DetailCountPerData; i++)
                        {
                            // Every one of the DetailCountPerData rows gets cell rectangles,
                            // whether or not the record has a node for it.
                            for (int j = 0; j < sheet.Grids[0].Header.IndexColumnHeader.Fields.Count; j++)
                            {
                                rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldLeft(j);
                                rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height * i +
                                    queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.TotalHeight()
                                    + queriedPageSettings.PageHeaderRowFields.TotalHeight() + queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.FieldWidth(j, j);
                                rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height;
                                DrawGridBorder(e, rect, penBorder);
                            }
                            for (int j = 0; j < sheet.Grids[0].Header.TreeColumnHeader.Fields.Count; j++)
                            {
                                rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth() +
                                    queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldLeft(j);
                                rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height * i +
                                    queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.TotalHeight() + queriedPageSettings.PageHeaderRowFields.TotalHeight()
                                    + queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.FieldWidth(j, j);
                                rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height;
                                DrawGridBorder(e, rect, penBorder);
                            }
                            if (sheet.Grids[0].Header.FixedColumnHeaders.Count > 0)
                            {
                                for (int j = 0; j < sheet.Grids[0].Header.FixedColumnHeaders[0].Fields.Count; j++)
                                {
                                    rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                        + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth() +
                                        queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldLeft(j);
                                    rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height * i +
                                        queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.TotalHeight()
                                        + queriedPageSettings.PageHeaderRowFields.TotalHeight() + queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                    rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].FieldWidth(j, j);
                                    rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height;
                                    DrawGridBorder(e, rect, penBorder);
                                }
                            }
                            if (sheet.Grids[0].Header.DynamicColumnHeaders.Count > 0)
                            {
                                for (int j = 0; j < sheet.Grids[0].Header.DynamicColumnHeaders[0].Fields.Count; j++)
                                {
                                    rect.X = queriedPageSettings.LeftMargin + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].IndexColumnFields.TotalFieldWidth()
                                         + queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].TreeColumnFields.TotalFieldWidth();
                                    if (queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns.Count > 0)
                                    {
                                        rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].FixedColumns[0].TotalFieldWidth();
                                    }
                                    rect.X += queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldLeft(j);
                                    rect.Y = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height * i +
                                        queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].BindedHeaderRowFields.TotalHeight()
                                        + queriedPageSettings.PageHeaderRowFields.TotalHeight() + queriedPageSettings.TopMargin + queriedPageSettings.Pages[0].SpanHeight * (verticalCurrentDC - 1);
                                    rect.Width = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].DynamicColumns[0].FieldWidth(j, j);
                                    rect.Height = queriedPageSettings.Pages[0].Spans[verticalCurrentDC - 1].PageGrids[0].ViewNodeRowField.Height;
                                    DrawGridBorder(e, rect, penBorder);
                                }
                            }
                        }                      
                    }
                    // After the last slot of a sheet the page counter moves on and the slot resets
                    // to 1, so the next PrintPage call begins with the next page's first record;
                    // with 3 per page the slots run 1, 2, 3.
                    if (verticalCurrentDC >= printingSettings.DataCountPerPage)
                    {
                        currentVerticalPage = currentVerticalPage + 1;
                        verticalCurrentDC = 1;
                    }
                    else
                    {
                        verticalCurrentDC = verticalCurrentDC + 1;
                    }
                    int verticalLastDCIndex = 0;
                    int verticalCurrentPageCount = 0;
                    // The end of the job depends on the range: all pages end at the last record
                    // and page verticalPageCount; a page range ends at ToPage × DataCountPerPage -
                    // 1, capped at the last record, and page ToPage. Selection is handled like all
                    // pages.
                    switch (printDocument.PrinterSettings.PrintRange)
                    {
                        case PrintRange.AllPages:
                            verticalLastDCIndex = printingDatas.Count - 1;
                            verticalCurrentPageCount = verticalPageCount;
                            break;
                        case PrintRange.SomePages:
                            // ToPage 2 at 3 per page with 7 records gives a last index of 5 and a
                            // last page of 2.
                            verticalLastDCIndex = printDocument.PrinterSettings.ToPage * printingSettings.DataCountPerPage - 1;
                            if (verticalLastDCIndex>printingDatas.Count-1)
                            {
                                verticalLastDCIndex = printingDatas.Count - 1;
                            }
                            verticalCurrentPageCount = printDocument.PrinterSettings.ToPage;
                            break;
                        case PrintRange.Selection:
                            verticalLastDCIndex = printingDatas.Count - 1;
                            verticalCurrentPageCount = verticalPageCount;
                            break;
                    }
                    // The job ends once the page counter passes the last page, which happens when
                    // a full last sheet moved it on, or when the last record of the last page was
                    // just printed. With 7 records at 3 per page, the third call prints record 6
                    // on page 3; with 6 records, record 5 moves the counter to 3, past 2 pages.
                    if (currentVerticalPage > verticalCurrentPageCount
                        ||(currentVerticalPage == verticalCurrentPageCount && dc == verticalLastDCIndex))
                    {
                        // Resetting the page counter and pageSettingsQueried lets the next preview
                        // or print start with a fresh layout pass.
                        e.HasMorePages = false;
                        currentVerticalPage = 0;
                        pageSettingsQueried = false;
                    }
                    else
                    {
                        e.HasMorePages = true;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught here; it is shown with its stack trace and
                // the event returns with HasMorePages as last set.
                MessageBox.Show(ex.Message + ":" + ex.StackTrace, "PrintPage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion 事件处理方法

        #region 数据库和文件交换方法
        /// <summary>
        /// 从数据库中读取自定义纸张大小的配置信息
        /// </summary>
        private bool ReadCustomPaperSizesFromDb()
        {
            // Reads all custom paper sizes, with an empty filter, only after
            // Fundamental.ValidateSchema accepts the DataSet against the database; otherwise
            // returns false without reading.
            if (Fundamental.ValidateSchema(
                this.dataSetCustomPaperSizes, this.DbManager))
            {
                dataSetCustomPaperSizes
                    = DataAccessCustomPaperSize.Read(string.Empty, this.DbConnectionInfo);
                // AcceptChanges makes the loaded rows the baseline that RejectChanges in the
                // settings dialog's Cancel returns to.
                dataSetCustomPaperSizes.AcceptChanges();
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 从文件中读取自定义纸张大小的配置信息
        /// </summary>
        private void ReadCustomPaperSizesFromFile()
        {
            // Replaces the whole DataSet with the content of CustomPaperSizes.xml, one file shared
            // by every settings name in the folder.
            dataSetCustomPaperSizes = DataAccessCustomPaperSize.ReadXml(this.customSettingsFolder + "CustomPaperSizes.xml");
            dataSetCustomPaperSizes.AcceptChanges();
        }

        /// <summary>
        /// 从数据库中读取连续打印的配置信息
        /// </summary>
        private bool ReadPrintingSettingsFromDb()
        {
            if (Fundamental.ValidateSchema(
                this.dataSetPrintingSettings, this.DbManager))
            {
                // The filter selects rows whose PrintingSettingsIndex equals this instance's
                // index, for example PrintingSettingsIndex=3 for index 3.
                dataSetPrintingSettings
                    = new DataAccessContinuousPrintingSettings().Read("PrintingSettingsIndex=" + this.PrintingSettingsIndex, this.DbConnectionInfo);
                dataSetPrintingSettings.AcceptChanges();
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 从文件中读取连续打印的配置信息
        /// </summary>
        private void ReadPrintingSettingsFromFile()
        {
            // Reads CustomSettings\Name.xml for the current settings name, so each settings name
            // has its own file.
            dataSetPrintingSettings = new DataAccessContinuousPrintingSettings().ReadXml(customSettingsFolder + this.PrintingSettingsName + ".xml");
            dataSetPrintingSettings.AcceptChanges();
        }

        /// <summary>
        /// 保存自定义纸张大小的配置数据到数据库中
        /// </summary>
        private bool SaveCustomPaperSizesToDb()
        {
            if (Fundamental.ValidateSchema(
                dataSetCustomPaperSizes, this.DbManager))
            {
                // Writes the custom paper size table through DataAccessCustomPaperSize after the
                // same schema check used for reading.
                DataAccessCustomPaperSize.Save(ref dataSetCustomPaperSizes, this.DbConnectionInfo);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存自定义纸张大小的配置数据到文件中
        /// </summary>
        private void SaveCustomPaperSizesToFile()
        {
            // Writes the custom paper size table to the shared CustomPaperSizes.xml in the
            // settings folder.
            DataAccessCustomPaperSize.SaveXml(ref dataSetCustomPaperSizes, this.customSettingsFolder, "CustomPaperSizes.xml");
        }

        /// <summary>
        /// 保存连续打印的配置数据到数据库中
        /// </summary>
        private bool SavePrintingSettingsToDb()
        {
            if (Fundamental.ValidateSchema(
                this.dataSetPrintingSettings, this.DbManager))
            {
                // Writes the settings table to the database after the schema check; false is
                // returned when the check fails.
                new DataAccessContinuousPrintingSettings().Save(ref dataSetPrintingSettings, this.DbConnectionInfo);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存连续打印的配置数据到文件中
        /// </summary>
        private void SavePrintingSettingsToFile()
        {
            // Writes the settings table to Name.xml in the settings folder, the same file the
            // constructors read.
            new DataAccessContinuousPrintingSettings().SaveXml(ref dataSetPrintingSettings, this.customSettingsFolder, this.PrintingSettingsName + ".xml");
        }

        /// <summary>
        /// 把打印设置数据集合转换为具体的打印类型实例
        /// </summary>
        /// <param name="dsSettings">打印设置的数据集合</param>
        /// <param name="settings">打印设置的实例</param>
        /// <param name="dsCustomPaperSizes">自定义纸张大小的数据集合</param>
        private void SetContinuousPrintingSettingsInstance(ref DataSet dsSettings, ref ContinuousPrintingSettings settings, DataSet dsCustomPaperSizes)
        {
            // Copies row 0 of the settings table onto settings, then rebuilds
            // settings.CustomPaperSizes from the custom size table; both DataSet and settings are
            // passed by ref but only their contents change. A null DataSet returns at once; an
            // empty settings table leaves the settings fields untouched but still refreshes the
            // custom sizes.
            if (dsSettings == null)
            {
                return;
            }
            int cx, cy;
            string printerPaperSizeName;
            // Stays empty unless the settings row names a custom size; the matching PaperSize
            // below then becomes settings.CustomPaperSize.
            string customPaperSizeName = "";

            PaperSize paperSize;
            if (dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count > 0)
            {
                customPaperSizeName = dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["CustomPaperSizeName"].ToString();

                Margins margins = new Margins();
                // Margins are stored in hundredths of an inch and parsed from their string form; a
                // non-numeric value throws FormatException.
                margins.Bottom = System.Convert.ToInt32(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["MarginBottom"].ToString());
                margins.Left = System.Convert.ToInt32(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["MarginLeft"].ToString());
                margins.Right = System.Convert.ToInt32(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["MarginRight"].ToString());
                margins.Top = System.Convert.ToInt32(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["MarginTop"].ToString());

                // Booleans are parsed from their string form, such as True or False.
                settings.HorizonalScaleToOnePage = System.Convert.ToBoolean(
                    dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["HorizontalScaleToOnePage"].ToString());
                settings.VerticalScaleToOnePage = System.Convert.ToBoolean(
                    dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["VerticalScaleToOnePage"].ToString());
                settings.Landscape = System.Convert.ToBoolean(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["Landscape"].ToString());
                settings.Margins = margins;
                settings.PrinterName = dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["PrinterName"].ToString();
                settings.PrintingSettingsName = dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["PrintingSettingsName"].ToString();

                // DBNull becomes an empty string through ToString, so these two flags keep their
                // current values when the column is empty.
                if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["UsingDefaultPrinter"].ToString()))
                {
                    settings.UsingDefaultPrinter = System.Convert.ToBoolean(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["UsingDefaultPrinter"].ToString());
                }

                if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["UsingPrinterPaperSize"].ToString()))
                {
                    settings.UsingPrinterPaperSize = System.Convert.ToBoolean(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["UsingPrinterPaperSize"].ToString());
                }

                // The printer paper size is looked up by name among the current printer's sizes.
                // The loop does not stop at a match, so with duplicate names the last one wins;
                // with no match PrinterPaperSize keeps its previous value.
                if (!string.IsNullOrEmpty(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["PrinterPaperSizeName"].ToString()))
                {
                    printerPaperSizeName = dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["PrinterPaperSizeName"].ToString();
                    for (int i = 0; i < printDocument.PrinterSettings.PaperSizes.Count; i++)
                    {
                        if (printerPaperSizeName == printDocument.PrinterSettings.PaperSizes[i].PaperName)
                        {
                            settings.PrinterPaperSize = printDocument.PrinterSettings.PaperSizes[i];
                        }
                    }
                }
                // These two counts drive the layout: DataCountPerPage bands per sheet and
                // DetailCountPerData detail rows per band.
                settings.DataCountPerPage = System.Convert.ToInt32(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["DataCountPerPage"].ToString());
                settings.DetailCountPerData = System.Convert.ToInt32(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["DetailCountPerData"].ToString());
                settings.PrintGridStructure = System.Convert.ToBoolean(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["PrintGridStructure"].ToString());
                // A font is rebuilt only when face, size and style are all present; otherwise the
                // existing font on settings stays.
                if (dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridDataFontFace"] != System.DBNull.Value
                    && dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridDataFontSize"] != System.DBNull.Value
                    && dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridDataFontStyle"] != System.DBNull.Value)
                {
                    settings.GridDataFont = new Font(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridDataFontFace"].ToString(), Convert.ToInt32(
                        dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridDataFontSize"]),
                        (FontStyle)dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridDataFontStyle"]);

                }
                if (dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridHeaderFontFace"] != System.DBNull.Value
                    && dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridHeaderFontSize"] != System.DBNull.Value
                    && dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridHeaderFontStyle"] != System.DBNull.Value)
                {
                    settings.GridHeaderFont = new Font(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridHeaderFontFace"].ToString(),
                                Convert.ToInt32(dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridHeaderFontSize"]),
                                (FontStyle)dsSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[0]["GridHeaderFontStyle"]);
                }
            }

            // Custom sizes are rebuilt only when the table has rows, so an empty table leaves the
            // previous list unchanged.
            if (dsCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count > 0)
            {
                settings.CustomPaperSizes.Clear();
                foreach (DataRow row in dsCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows)
                {
                    // Rows marked deleted are skipped because their current values can no longer
                    // be read; this also keeps the list in the same order as the dialog's combo,
                    // which skips them too.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        string paperName = row["CustomPaperName"].ToString();
                        // Sizes are kept in millimetres in the table and converted to hundredths
                        // of an inch for PaperSize: 210 mm becomes about 827.
                        cx = Fundamental.MillimeterToCentiinch(decimal.Parse(row["CustomPaperWidth"].ToString()));
                        cy = Fundamental.MillimeterToCentiinch(decimal.Parse(row["CustomPaperHeight"].ToString()));
                        paperSize = new PaperSize(paperName, cx, cy);
                        settings.CustomPaperSizes.Add(paperSize);
                        if (paperSize.PaperName == customPaperSizeName)
                        {
                            settings.CustomPaperSize = paperSize;
                        }
                    }
                }
            }
        }
        #endregion 数据库和文件交换方法

        #region 公用方法
        /// <summary>
        /// 显示打印设置界面
        /// </summary>
        public void ShowPrintingSettings()
        {
            // Refreshes printingSettings from the DataSets first, so the dialog shows the stored
            // values, then opens it through the same handler as the preview's settings button.
            this.SetContinuousPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
            this.PrintingForm_btnPrintingSettings_Click(this, new EventArgs());
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void Preview()
        {
            // Without a stored settings row the settings dialog is shown first; if the user still
            // saved nothing, the preview is not opened.
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count == 0)
            {
                this.ShowPrintingSettings();
            }
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count == 0)
            {
                return;
            }
            // Clearing the flag makes the next QueryPageSettings recompute the layout from the
            // settings rebuilt below.
            pageSettingsQueried = false;
            this.SetContinuousPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count > 0)
            {
                // Printer, orientation and margins are applied to the document only when a
                // settings row exists.
                printDocument.PrinterSettings.PrinterName = printingSettings.PrinterName;
                printDocument.DefaultPageSettings.Landscape = printingSettings.Landscape;
                printDocument.DefaultPageSettings.Margins = printingSettings.Margins;
                if (printingSettings.UsingPrinterPaperSize)
                {
                    if (printingSettings.PrinterPaperSize != null)
                    {
                        printDocument.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                        // The paper size is set on both the document's default page settings and
                        // the printer settings' defaults.
                        printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                    }
                }
                else
                {
                    printDocument.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                    printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                }
            }
            printDocument.PrinterSettings.Copies = 1;
            // A new preview form is created on each call and the handlers for zoom, page picker,
            // settings and print buttons are attached to it.
            printingForm = new PrintingForm();
            printingForm.cmbZoom.SelectedIndexChanged += new EventHandler(PrintingForm_cmbZoom_SelectedIndexChanged);
            printingForm.cmbCurrentPage.SelectedIndexChanged += new EventHandler(PrintingForm_cmbCurrentPage_SelectedIndexChanged);
            printingForm.btnPrintingSettings.Click += new EventHandler(PrintingForm_btnPrintingSettings_Click);
            printingForm.btnPrint.Click += new EventHandler(PrintingForm_btnPrint_Click);
            printingForm.PrintPreviewControl1.Document = printDocument;
            // Index 7 is the automatic zoom entry; setting it raises SelectedIndexChanged, which
            // the handler attached above turns into AutoZoom.
            printingForm.cmbZoom.SelectedIndex = 7;
            // Reset before InvalidatePreview; QueryPageSettings then sets the starting page for
            // the render.
            this.currentVerticalPage = 0;
            // InvalidatePreview makes the preview control render the document again, raising
            // QueryPageSettings and PrintPage for every page.
            printingForm.PrintPreviewControl1.InvalidatePreview();
            // Modal: the call returns when the user closes the preview.
            printingForm.ShowDialog();
        }

        /// <summary>
        /// 直接打印
        /// </summary>
        public void Print()
        {
            // Same preparation as Preview: the settings dialog is shown when nothing is stored,
            // and printing is refused with a message if still nothing is stored.
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count == 0)
            {
                this.ShowPrintingSettings();
            }
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count == 0)
            {
                MessageBox.Show("请先设置打印信息！", "ContinuousPrinting.Preview", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            pageSettingsQueried = false;
            this.SetContinuousPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count > 0)
            {
                printDocument.PrinterSettings.PrinterName = printingSettings.PrinterName;
                printDocument.DefaultPageSettings.Landscape = printingSettings.Landscape;
                printDocument.DefaultPageSettings.Margins = printingSettings.Margins;
                if (printingSettings.UsingPrinterPaperSize)
                {
                    if (printingSettings.PrinterPaperSize != null)
                    {
                        printDocument.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                        printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                    }
                }
                else
                {
                    printDocument.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                    printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                }
            }
            printDocument.PrinterSettings.Copies = 1;
            // Direct printing always covers all pages, so PrintPage's end test uses the full
            // record count.
            printDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
            // Prints through the document's own print controller, raising the same
            // QueryPageSettings and PrintPage handlers as the preview.
            printDocument.Print();
        }

        #region 打印预览方式的公用方法
        /// <summary>
        /// 预览窗口的缩放比例选择事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingForm_cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 7 is the automatic zoom entry, the one Preview selects first.
            if (printingForm.cmbZoom.SelectedIndex == 7)
            {
                printingForm.PrintPreviewControl1.AutoZoom = true;
            }
            else
            {
                printingForm.PrintPreviewControl1.AutoZoom = false;
                // Other entries are percentages like 75%: the trailing % is trimmed and 75 / 100
                // gives a zoom of 0.75. double.Parse uses the current culture.
                char[] obj = { '%' };
                string zoom = printingForm.cmbZoom.SelectedItem.ToString();
                zoom = zoom.TrimEnd(obj);
                double dblZoom = double.Parse(zoom) / 100;
                printingForm.PrintPreviewControl1.Zoom = dblZoom;
            }
        }

        /// <summary>
        /// 切换预览界面的当前页选择事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingForm_cmbCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index and StartPage are both 0-based, so the entry 第 1 页 at index 0 shows the
            // first page.
            printingForm.PrintPreviewControl1.StartPage = printingForm.cmbCurrentPage.SelectedIndex;
        }

        /// <summary>
        /// 预览界面的打印设置按钮单击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingForm_btnPrintingSettings_Click(object sender, EventArgs e)
        {
            // The settings form is created on first use and again whenever the previous instance
            // was disposed, which accepting the dialog does.
            if (printingSettingsForm == null)
            {
                PrintingSettingsForm_Initialize();
            }
            else if (printingSettingsForm.IsDisposed)
            {
                PrintingSettingsForm_Initialize();
            }
            //显示各种打印数据
            if (dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count > 0)
            {
                // The combo and list are refilled from the table each time the dialog opens,
                // skipping deleted rows; each list item's Tag holds its DataRow, which the modify
                // and delete handlers edit directly.
                printingSettingsForm.cmbCustomPaperSize.Items.Clear();
                printingSettingsForm.lvwCustomPaperSize.Items.Clear();
                ListViewItem lstItem;
                for (int i = 0; i < dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Count; i++)
                {
                    if (dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[i].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    printingSettingsForm.cmbCustomPaperSize.Items.Add(dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[i]["CustomPaperName"].ToString());
                    lstItem = new ListViewItem();
                    lstItem.Tag = dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[i];
                    lstItem.Text = dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[i]["CustomPaperName"].ToString();
                    lstItem.SubItems.Add(dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[i]["CustomPaperWidth"].ToString());
                    lstItem.SubItems.Add(dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows[i]["CustomPaperHeight"].ToString());
                    printingSettingsForm.lvwCustomPaperSize.Items.Add(lstItem);
                }
            }
            // With custom sizes available the combo is enabled; with none, the custom size option
            // is disabled so it cannot be picked.
            if (printingSettingsForm.cmbCustomPaperSize.Items.Count > 0)
            {
                printingSettingsForm.cmbCustomPaperSize.Enabled = true;
            }
            else
            {
                printingSettingsForm.rbtnCustomPaperSize.Enabled = false;
            }

            if (this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count > 0)
            {
                // The printer combo is preselected only when UsingDefaultPrinter is set: a null
                // name picks the first printer, otherwise the entry whose text equals the saved
                // name.
                if (printingSettings.UsingDefaultPrinter)
                {
                    if (printingSettings.PrinterName == null)
                    {
                        printingSettingsForm.cmbInstalledPrinter.SelectedIndex = 0;
                    }
                    else
                    {
                        foreach (object printer in printingSettingsForm.cmbInstalledPrinter.Items)
                        {
                            if (printer.ToString() == printingSettings.PrinterName)
                            {
                                printingSettingsForm.cmbInstalledPrinter.SelectedItem = printer;
                                break;
                            }
                        }
                    }
                }
                printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked = printingSettings.HorizonalScaleToOnePage;
                printingSettingsForm.rbtnNoHorizontalScale.Checked = !(printingSettings.HorizonalScaleToOnePage);
                printingSettingsForm.rbtnNoVerticalScale.Checked = !(printingSettings.VerticalScaleToOnePage);
                printingSettingsForm.rbtnVerticalScaltToOnePage.Checked = printingSettings.VerticalScaleToOnePage;
                printingSettingsForm.rbtnLandscape.Checked = printingSettings.Landscape;
                printingSettingsForm.rbtnNormal.Checked = !(printingSettings.Landscape);
                printingSettingsForm.rbtnPrinterPaperSize.Checked = printingSettings.UsingPrinterPaperSize;
                printingSettingsForm.rbtnCustomPaperSize.Checked = !(printingSettings.UsingPrinterPaperSize);
                // Index i in settings.CustomPaperSizes is used for the combo because both are
                // built from the non-deleted table rows in the same order.
                if (printingSettings.CustomPaperSize != null)
                {
                    for (int i = 0; i < printingSettings.CustomPaperSizes.Count; i++)
                    {
                        if (printingSettings.CustomPaperSizes[i].PaperName.ToString()
                            == printingSettings.CustomPaperSize.PaperName.ToString())
                        {
                            printingSettingsForm.cmbCustomPaperSize.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else if (printingSettingsForm.cmbCustomPaperSize.Items.Count > 0)
                {
                    printingSettingsForm.cmbCustomPaperSize.SelectedIndex = 0;
                }
                // The printer paper combo shows the saved size's name, or the document's default
                // paper when none is saved.
                if (printingSettings.PrinterPaperSize != null)
                {
                    printingSettingsForm.cmbPrinterPaperSize.SelectedItem = printingSettings.PrinterPaperSize.PaperName;
                }
                else if (printingSettingsForm.cmbPrinterPaperSize.Items.Count > 0)
                {
                    printingSettingsForm.cmbPrinterPaperSize.SelectedItem = printDocument.DefaultPageSettings.PaperSize.PaperName;
                }
                if (printingSettings.Margins != null)
                {
                    // Margins are shown in millimetres rounded to 2 decimals: a stored 39
                    // hundredths of an inch shows as 9.91.
                    printingSettingsForm.txtLeftMargin.Text = (Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Left), 2)).ToString();
                    printingSettingsForm.txtRightMargin.Text = (Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Right), 2)).ToString();
                    printingSettingsForm.txtTopMargin.Text = (Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Top), 2)).ToString();
                    printingSettingsForm.txtBottomMargin.Text = (Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.Margins.Bottom), 2)).ToString();
                }
                printingSettingsForm.txtDataCountPerPage.Text = printingSettings.DataCountPerPage.ToString();
                printingSettingsForm.txtDetailCountPerData.Text = printingSettings.DetailCountPerData.ToString();
                printingSettingsForm.chkPrintContinuousGridStructure.Checked = printingSettings.PrintGridStructure;
                //显示梯形报表的数据字体、标题字体
                printingSettingsForm.txtContinuousPrintingGridDataFont.Text = printingSettings.GridDataFont.Name + "," + printingSettings.GridDataFont.Size + "," + fontStyleArray[(int)printingSettings.GridDataFont.Style];
                // Both font boxes read name,size,style; a 9-point bold font shows its name
                // followed by ,9,粗体.
                printingSettingsForm.txtContinuousPrintingGridHeaderFont.Text = printingSettings.GridHeaderFont.Name + "," + printingSettings.GridHeaderFont.Size + "," + fontStyleArray[(int)printingSettings.GridHeaderFont.Style];
            }
            printingSettingsForm.ShowDialog();
        }

        /// <summary>
        /// 预览界面的直接打印按钮单击事件处理方法
        /// </summary>
        private void PrintingForm_btnPrint_Click(object sender, EventArgs e)
        {
            // Assigning Document first makes the dialog work on the document's own
            // PrinterSettings, so the page limits set below and the range the user picks are what
            // QueryPageSettings and PrintPage read.
            printingForm.PrintDialog1.Document = printingForm.PrintPreviewControl1.Document;
            printingForm.PrintDialog1.AllowPrintToFile = false;
            printingForm.PrintDialog1.AllowSelection = false;
            printingForm.PrintDialog1.AllowSomePages = true;
            // The offered pages run from 1 to verticalPageCount, as computed by the preview's
            // layout pass.
            printingForm.PrintDialog1.PrinterSettings.MinimumPage = 1;
            printingForm.PrintDialog1.PrinterSettings.MaximumPage = verticalPageCount;
            printingForm.PrintDialog1.PrinterSettings.FromPage = 1;
            printingForm.PrintDialog1.PrinterSettings.ToPage = verticalPageCount;
            try
            {
                if (printingForm.PrintDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Printing proceeds only when the preview still shows this instance's
                    // document.
                    if (printingForm.PrintPreviewControl1.Document == printDocument)
                    {
                        if (printingSettings.UsingPrinterPaperSize)
                        {
                            printDocument.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                            printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                        }
                        else
                        {
                            printDocument.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                            printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                        }
                        // The chosen range and copies are copied onto the document; PrintPage's
                        // end test reads ToPage when the range is SomePages.
                        printDocument.PrinterSettings.FromPage = printingForm.PrintDialog1.PrinterSettings.FromPage;
                        printDocument.PrinterSettings.ToPage = printingForm.PrintDialog1.PrinterSettings.ToPage;
                        printDocument.PrinterSettings.Copies = printingForm.PrintDialog1.PrinterSettings.Copies;
                        // Orientation picked in the dialog goes into printingSettings, not into
                        // the DataSet, so it lasts only until the settings are rebuilt from the
                        // DataSet.
                        if (printingForm.PrintDialog1.PrinterSettings.DefaultPageSettings.Landscape)
                        {
                            printingSettings.Landscape = true;
                        }
                        else
                        {
                            printingSettings.Landscape = false;
                        }
                        printingForm.PrintDialog1.Document = null;
                        // Under Mono the preview leaves its own preview controller on the document: print
                        // to the printer, not into the preview (which would dispose the pages it shows).
                        printDocument.PrintController = new StandardPrintController();
                        printDocument.Print();
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught; it is shown with its stack trace.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "SheetPrinting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion 打印预览方式的公用方法

        #region 打印设置方法
        /// <summary>
        /// 初始化打印设置窗体对象
        /// </summary>
        private void PrintingSettingsForm_Initialize()
        {
            // Tailors the settings form for continuous printing: the grid format tab is removed,
            // the standard printing group hidden, both scale options default to none, and all
            // paper controls stay disabled until a printer is picked, whose handler enables them.
            printingSettingsForm = new PrintingSettingsForm();
            printingSettingsForm.tcPrintingSettings.TabPages.Remove(printingSettingsForm.tpGridFormat);
            printingSettingsForm.gpbStandardPrinting.Visible = false;
            printingSettingsForm.rbtnNoHorizontalScale.Checked = true;
            printingSettingsForm.rbtnNoVerticalScale.Checked = true;
            printingSettingsForm.pnlVerticalScale.Enabled = true;
            printingSettingsForm.pnlHorizontalScale.Enabled = true;
            printingSettingsForm.cmbCustomPaperSize.Enabled = false;
            printingSettingsForm.cmbPrinterPaperSize.Enabled = false;
            printingSettingsForm.rbtnPrinterPaperSize.Enabled = false;
            printingSettingsForm.rbtnCustomPaperSize.Enabled = false;

            //注册委托处理方程
            printingSettingsForm.btnAccept.Click += new EventHandler(PrintingSettingsForm_btnAccept_Click);
            // Handlers are attached once per form instance, since a new instance is created
            // whenever the old one is missing or disposed.
            printingSettingsForm.btnCancel.Click += new EventHandler(PrintingSettingsForm_btnCancel_Click);
            printingSettingsForm.cmbInstalledPrinter.SelectedIndexChanged += new EventHandler(PrintingSettingsForm_cmbInstalledPrinter_SelectedIndexChanged);
            printingSettingsForm.cmbCustomPaperSize.SelectedIndexChanged += new EventHandler(PrintingSettingsForm_cmbCustomPaperSize_SelectedIndexChanged);
            printingSettingsForm.cmbPrinterPaperSize.SelectedIndexChanged += new EventHandler(PrintingSettingsForm_cmbPrinterPaperSize_SelectedIndexChanged);
            printingSettingsForm.rbtnCustomPaperSize.CheckedChanged += new EventHandler(PrintingSettingsForm_rbtnCustomPaperSize_CheckedChanged);
            printingSettingsForm.rbtnPrinterPaperSize.CheckedChanged += new EventHandler(PrintingSettingsForm_rbtnPrinterPaperSize_CheckedChanged);
            printingSettingsForm.btnContinuousPrintingGridDataFont.Click += new EventHandler(PrintingSettingsForm_btnContinuousPrintingGridDataFont_Click);
            printingSettingsForm.btnContinuousPrintingGridHeaderFont.Click += new EventHandler(PrintingSettingsForm_btnContinuousPrintingGridHeaderFont_Click);
            printingSettingsForm.btnDetailFormat.Click += new EventHandler(PrintingSettingsForm_btnDetailFormat_Click);
            printingSettingsForm.btnAddNewCustomPaperSize.Click += new EventHandler(PrintingSettingsForm_btnAddNewCustomPaperSize_Click);
            printingSettingsForm.btnDeleteCustomPaperSize.Click += new EventHandler(PrintingSettingsForm_btnDeleteCustomPaperSize_Click);
            printingSettingsForm.btnModifyCustomPaperSize.Click += new EventHandler(PrintingSettingsForm_btnModifyCustomPaperSize_Click);
            printingSettingsForm.lvwCustomPaperSize.DoubleClick += new EventHandler(PrintingSettingsForm_lvwCustomPaperSize_DoubleClick);
        }
        #endregion 打印设置方法

        /// <summary>
        /// 打印单元格
        /// </summary>
        /// <param name="e"></param>
        /// <param name="rect"></param>
        /// <param name="cell"></param>
        private void DrawCell(PrintPageEventArgs e, RectangleF rect, Cell cell)
        {
            // Chooses the text layout by cell type; a null cell or any other type draws nothing.
            if (cell != null && cell.Type == CellType.Regular)
            {
                DrawCellRegular(e, rect, cell);
                return;
            }
            if (cell != null && cell.Type == CellType.Advanced)
            {
                DrawCellAdvanced(e, rect, cell);
            }
        }

        /// <summary>
        /// 打印高级样式的单元格内容
        /// </summary>
        /// <param name="e"></param>
        /// <param name="rect"></param>
        /// <param name="cell"></param>
        private void DrawCellAdvanced(PrintPageEventArgs e, RectangleF rect, Cell cell)
        {
            // Splits the cell horizontally: the bound caption takes DataBindCaptionWidthPercentage
            // of the width on the left and the formatted value the rest. With width 200 and 0.3
            // the caption uses 60 units from Left and the value 140 units from Left + 60. Each
            // part is measured in its own width and placed by its own vertical alignment.
            RectangleF boundaryCaption;
            RectangleF boundaryContent;
            SizeF size;
            // StringFormat.GenericDefault returns a new instance on each access, so the alignment
            // set on it here applies only to this call.
            StringFormat stringFormatCaption = StringFormat.GenericDefault;
            StringFormat stringFormatContent = StringFormat.GenericDefault;
            //cell字体名称：cell.Format.FontFace;
            //Cell对象的格式：cell.Format
            stringFormatCaption.Alignment = cell.Format.BindTextHAlign;
            // Nothing is drawn unless the cell has a font face and a positive font size.
            if (!string.IsNullOrEmpty(cell.Format.FontFace) && cell.Format.FontSize > 0)
            {
                Font f = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle);
                try
                {
                    //打印标题

                    CharacterRange[] characterRangeCaption = { new CharacterRange(0, cell.FormattedText.Length) };
                    stringFormatCaption.SetMeasurableCharacterRanges(characterRangeCaption);
                    CharacterRange[] characterRangeContent = { new CharacterRange(0, cell.DataBindCaption.Length) };
                    stringFormatContent.SetMeasurableCharacterRanges(characterRangeContent);

                    string text = cell.DataBindCaption.ToString();
                    // Rectangles 2 units wide or less are skipped, as in the other text routines.
                    if (!string.IsNullOrEmpty(text) && rect.Width > 2)
                    {
                        int numCharFitted;
                        int numCharFittedLines;
                        size = e.Graphics.MeasureString(text, f, new SizeF(rect.Width * (float)cell.DataBindCaptionWidthPercentage,
                            rect.Height), stringFormatCaption, out numCharFitted, out numCharFittedLines);
                        // Bottom alignment: the text box starts at top + height - measured text
                        // height, so it ends on the cell's bottom edge.
                        if (cell.Format.BindTextVAlign == VerticalAlignment.Bottom)
                        {
                            boundaryCaption = new RectangleF(rect.Left, rect.Top + rect.Height - size.Height,
                                rect.Width * (float)cell.DataBindCaptionWidthPercentage, size.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundaryCaption, stringFormatCaption);
                        }
                        if (cell.Format.BindTextVAlign == VerticalAlignment.Middle)
                        {
                            // Middle alignment: top + ceil((height - text height) / 2) + 1; a
                            // 40-high cell with 14-high text starts at top + 13 + 1 = top + 14.
                            boundaryCaption = new RectangleF(rect.Left,
                                (float)(rect.Top + Math.Ceiling((rect.Height - size.Height) / 2) + 1),
                                rect.Width * (float)cell.DataBindCaptionWidthPercentage, size.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundaryCaption, stringFormatCaption);
                        }
                        if (cell.Format.BindTextVAlign == VerticalAlignment.Top)
                        {
                            // Top alignment keeps the full cell height so the text can wrap
                            // downward inside the cell.
                            boundaryCaption = new RectangleF(rect.Left, rect.Top,
                                rect.Width * (float)cell.DataBindCaptionWidthPercentage, rect.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundaryCaption, stringFormatCaption);
                        }
                    }

                    stringFormatContent.Alignment = cell.Format.HAlign;
                    text = cell.FormattedText;
                    if (!string.IsNullOrEmpty(text) && rect.Width > 2)
                    {
                        int numCharFitted;
                        int numCharFittedLines;
                        size = e.Graphics.MeasureString(cell.FormattedText, f, new SizeF(rect.Width * (float)(1 - cell.DataBindCaptionWidthPercentage),
                            rect.Height), stringFormatContent, out numCharFitted, out numCharFittedLines);
                        if (cell.Format.VAlign == VerticalAlignment.Bottom)
                        {
                            boundaryContent = new RectangleF(rect.Left + rect.Width * (float)cell.DataBindCaptionWidthPercentage,
                                rect.Top + rect.Height - size.Height,
                                rect.Width * (float)(1 - cell.DataBindCaptionWidthPercentage), size.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundaryContent, stringFormatContent);
                        }
                        if (cell.Format.VAlign == VerticalAlignment.Middle)
                        {
                            boundaryContent = new RectangleF(rect.Left + rect.Width * (float)cell.DataBindCaptionWidthPercentage,
                                (float)(rect.Top + Math.Ceiling((rect.Height - size.Height) / 2) + 1),
                                rect.Width * (float)(1 - cell.DataBindCaptionWidthPercentage), size.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundaryContent, stringFormatContent);
                        }
                        if (cell.Format.VAlign == VerticalAlignment.Top)
                        {
                            boundaryContent = new RectangleF(rect.Left + rect.Width * (float)cell.DataBindCaptionWidthPercentage,
                                rect.Top,
                                rect.Width * (float)(1 - cell.DataBindCaptionWidthPercentage), rect.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundaryContent, stringFormatContent);
                        }
                    }
                }
                finally
                {
                    // The font is created per cell and disposed here whether drawing succeeded or
                    // threw.
                    if (f != null)
                    {
                        f.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 打印常规样式的单元格内容
        /// </summary>
        /// <param name="e"></param>
        /// <param name="rect"></param>
        /// <param name="cell"></param>
        private void DrawCellRegular(PrintPageEventArgs e, RectangleF rect, Cell cell)
        {
            //Bounday边界：打印对应单元格的某一个区域即边界
            RectangleF boundary;
            // Draws a regular cell's text across the whole rectangle, aligned horizontally by
            // HAlign and vertically by VAlign with the same bottom, middle and top rules as the
            // advanced cell.
            SizeF size;
            StringFormat stringFormat = StringFormat.GenericDefault;
            //cell字体名称：cell.Format.FontFace;
            //Cell对象的格式：cell.Format
            stringFormat.Alignment = cell.Format.HAlign;
            if (!string.IsNullOrEmpty(cell.Format.FontFace) && cell.Format.FontSize > 0)
            {
                Font f = new Font(cell.Format.FontFace, cell.Format.FontSize, cell.Format.FontStyle);
                try
                {
                    //计算文本实际的宽度与高度
                    CharacterRange[] characterRange = { new CharacterRange(0, cell.Text.Length) };
                    //测试字符串的Stringformat格式
                    stringFormat.SetMeasurableCharacterRanges(characterRange);
                    string text;
                    // Unnamed cells print their literal Text trimmed; named cells, whose Text
                    // PrintPage fills from the record, print FormattedText.
                    if (cell.Name == null)
                    {
                        text = cell.Text.Trim();
                    }
                    else
                    {
                        text = cell.FormattedText;
                    }
                    if (!string.IsNullOrEmpty(text) && rect.Width > 2)
                    {
                        int numCharFitted;
                        int numCharFittedLines;
                        size = e.Graphics.MeasureString(text, f, new SizeF(rect.Width, rect.Height), stringFormat, out numCharFitted, out numCharFittedLines);
                        if (cell.Format.VAlign == VerticalAlignment.Bottom)
                        {
                            boundary = new RectangleF(rect.Left, rect.Top + rect.Height - size.Height, rect.Width, size.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundary, stringFormat);
                        }
                        if (cell.Format.VAlign == VerticalAlignment.Middle)
                        {
                            boundary = new RectangleF(rect.Left, (float)(rect.Top + Math.Ceiling((rect.Height - size.Height) / 2) + 1), rect.Width, size.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundary, stringFormat);
                        }
                        if (cell.Format.VAlign == VerticalAlignment.Top)
                        {
                            boundary = new RectangleF(rect.Left, rect.Top, rect.Width, rect.Height);
                            GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, boundary, stringFormat);
                        }
                    }
                }
                finally
                {
                    if (f != null)
                    {
                        f.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Draws one detail value centred vertically in its row with the column's alignment and the
        /// given font; the font belongs to the settings and is not disposed here.
        /// </summary>
        private void DrawGridNode(PrintPageEventArgs e, RectangleF Rect,
            string text, StringAlignment stringAlignment, Font f)
        {
            RectangleF GridNode;
            SizeF size;
            StringFormat stringFormat = StringFormat.GenericDefault;
            stringFormat.Alignment = stringAlignment;
            if (!string.IsNullOrEmpty(text) && Rect.Width > 2)
            {
                int numCharFitted, numCharFittedLines;
                size = e.Graphics.MeasureString(text, f, new SizeF(Rect.Width, Rect.Height), stringFormat, out numCharFitted, out numCharFittedLines);
                // A 25-high row with 12-high text starts the text at top + ceil(6.5) + 1 = top +
                // 8.
                GridNode = new RectangleF(Rect.Left, Rect.Top + (float)Math.Ceiling((Rect.Height - size.Height) / 2) + 1, Rect.Width, size.Height);
                GridPrinting.DrawString(printDocument, e, text, f, solidBrushContent, GridNode, stringFormat);
            }
        }

        #region 打印表格结构
        private static void DrawGridBorder(PrintPageEventArgs e, RectangleF RectF, Pen pen)
        {
            // Outlines the rectangle with the given pen; used with the 1-unit pen for cells and
            // the 2-unit pen for the grid frame.
            e.Graphics.DrawRectangle(pen, RectF.X, RectF.Y, RectF.Width, RectF.Height);
        }
        #endregion

        #region 打印单元格边框
        /// <summary>
        /// 打印边框
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Rect"></param>
        /// <param name="cellStyle"></param>
        private static void DrawCellStyle(PrintPageEventArgs e, RectangleF Rect, CellStyle cellStyle)
        {
            if (cellStyle.Border.HasTopBorder)
            {
                if (!cellStyle.Border.HasLeftBorder && !cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth),
                    Rect.X, Rect.Y, Rect.X + Rect.Width, Rect.Y);
                }
                if (cellStyle.Border.HasLeftBorder && !cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth),
                    Rect.X - cellStyle.Border.LeftBorderWidth / 2, Rect.Y, Rect.X + Rect.Width, Rect.Y);
                }
                if (!cellStyle.Border.HasLeftBorder && cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth),
                    Rect.X, Rect.Y, Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2, Rect.Y);
                }
                if (cellStyle.Border.HasLeftBorder && cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.TopBorderWidth),
                    Rect.X - cellStyle.Border.LeftBorderWidth / 2, Rect.Y, Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2, Rect.Y);
                }
            }
            if (cellStyle.Border.HasBottomBorder)
            {
                if (!cellStyle.Border.HasLeftBorder && !cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth),
                    Rect.X, Rect.Y + Rect.Height, Rect.X + Rect.Width, Rect.Y + Rect.Height);
                }
                if (cellStyle.Border.HasLeftBorder && !cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth),
                    Rect.X - cellStyle.Border.LeftBorderWidth / 2, Rect.Y + Rect.Height, Rect.X + Rect.Width, Rect.Y + Rect.Height);
                }
                if (!cellStyle.Border.HasLeftBorder && cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth),
                    Rect.X, Rect.Y + Rect.Height, Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2, Rect.Y + Rect.Height);
                }
                if (cellStyle.Border.HasLeftBorder && cellStyle.Border.HasRightBorder)
                {
                    e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.BottomBorderWidth),
                    Rect.X - cellStyle.Border.LeftBorderWidth / 2, Rect.Y + Rect.Height, Rect.X + Rect.Width + cellStyle.Border.RightBorderWidth / 2, Rect.Y + Rect.Height);
                }
            }
            if (cellStyle.Border.HasLeftBorder)
            {
                e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.LeftBorderWidth),
                Rect.X, Rect.Y, Rect.X, Rect.Y + Rect.Height);
            }
            if (cellStyle.Border.HasRightBorder)
            {
                e.Graphics.DrawLine(new Pen(Color.FromKnownColor(KnownColor.Black), cellStyle.Border.RightBorderWidth),
                Rect.X + Rect.Width, Rect.Y, Rect.X + Rect.Width, Rect.Y + Rect.Height);
            }
            // The top-left diagonal runs from the top-left to the bottom-right corner; the
            // bottom-left one runs from the top-right to the bottom-left corner.
            if (cellStyle.Border.HasTopLeftDiagonalLine)
            {
                e.Graphics.DrawLine(new Pen(cellStyle.Border.BorderColor, cellStyle.Border.TopLeftDiagonalLineWidth),
                    Rect.X, Rect.Y, Rect.X + Rect.Width, Rect.Y + Rect.Height);
            }
            if (cellStyle.Border.HasBottomLeftDiagonalLine)
            {
                e.Graphics.DrawLine(new Pen(cellStyle.Border.BorderColor, cellStyle.Border.BottomLeftDiagonalLineWidth),
                    Rect.X + Rect.Width, Rect.Y, Rect.X, Rect.Y + Rect.Height);
            }
        }
        #endregion 打印单元格边框

        #region 打印设置窗体的事件处理方法
        /// <summary>
        /// 打印设置窗体的确定按钮单击事件处理方法
        /// </summary>
        private void PrintingSettingsForm_btnAccept_Click(object sender, EventArgs e)
        {
            // Validation stops at the first problem, switches to the tab holding the control and
            // focuses it: printer, printer or custom paper choice, the four numeric margins, then
            // positive whole numbers for records per page and detail rows per record.
            if (printingSettingsForm.cmbInstalledPrinter.SelectedItem == null)
            {
                MessageBox.Show("请选择打印机！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpCommon;
                printingSettingsForm.cmbInstalledPrinter.Focus();
                return;
            }
            else if (printingSettingsForm.rbtnPrinterPaperSize.Checked && printingSettingsForm.cmbPrinterPaperSize.SelectedItem == null)
            {
                MessageBox.Show("请选择预定义纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpCommon;
                printingSettingsForm.cmbPrinterPaperSize.Focus();
                return;
            }
            else if (printingSettingsForm.rbtnCustomPaperSize.Checked && printingSettingsForm.cmbCustomPaperSize.SelectedItem == null)
            {
                MessageBox.Show("请选择自定义纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpCommon;
                printingSettingsForm.cmbCustomPaperSize.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(printingSettingsForm.txtBottomMargin.Text))
            {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpCommon;
                printingSettingsForm.txtBottomMargin.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(printingSettingsForm.txtLeftMargin.Text))
            {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpCommon;
                printingSettingsForm.txtLeftMargin.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(printingSettingsForm.txtRightMargin.Text))
            {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpCommon;
                printingSettingsForm.txtRightMargin.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(printingSettingsForm.txtTopMargin.Text))
            {
                MessageBox.Show("请录入正确的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpCommon;
                printingSettingsForm.txtTopMargin.Focus();
                return;
            }
            else if (!SharedCommon.IsPositiveInteger(printingSettingsForm.txtDataCountPerPage.Text))
            {
                MessageBox.Show("请录入正确的正整数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpFormat;
                printingSettingsForm.txtDataCountPerPage.Focus();
                return;
            }
            else if (!SharedCommon.IsPositiveInteger(printingSettingsForm.txtDetailCountPerData.Text))
            {
                MessageBox.Show("请录入正确的正整数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                printingSettingsForm.tcPrintingSettings.SelectedTab = printingSettingsForm.tpFormat;
                printingSettingsForm.txtDetailCountPerData.Focus();
                return;
            }
            #region 保存设置
            // The row to update is found by PrintingSettingsName; without one a new row is added,
            // and only a new row gets PrintingSettingsIndex.
            DataRow dataRow = null;
            for (int i = 0; i < this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count; i++)
            {
                if (dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[i]["PrintingSettingsName"].ToString()
               == this.PrintingSettingsName.ToString())
                {
                    dataRow = dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows[i];
                    break;
                }
            }
            if (dataRow == null)
            {
                dataRow = dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].NewRow();
                dataRow["PrintingSettingsName"] = this.PrintingSettingsName;
                dataRow["PrintingSettingsIndex"] = this.PrintingSettingsIndex;
                // SheetIndex links the row to the stored sheet that the database constructor
                // reopens.
                dataRow["SheetIndex"] = this.Sheet.Index;
                dataRow["HorizontalScaleToOnePage"] = printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked;
                dataRow["VerticalScaleToOnePage"] = printingSettingsForm.rbtnVerticalScaltToOnePage.Checked;
                dataRow["PrinterName"] = printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
                dataRow["Landscape"] = printingSettingsForm.rbtnLandscape.Checked;
                dataRow["UsingPrinterPaperSize"] = printingSettingsForm.rbtnPrinterPaperSize.Checked;
                if (printingSettingsForm.cmbCustomPaperSize.SelectedItem != null)
                {
                    dataRow["CustomPaperSizeName"] = printingSettingsForm.cmbCustomPaperSize.SelectedItem.ToString();
                }
                if (printingSettingsForm.cmbPrinterPaperSize.SelectedItem != null)
                {
                    dataRow["PrinterPaperSizeName"] = printingSettingsForm.cmbPrinterPaperSize.SelectedItem.ToString();
                }
                // Margins typed in millimetres are stored in hundredths of an inch: 10 mm is
                // stored as about 39.
                dataRow["MarginBottom"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtBottomMargin.Text));
                dataRow["MarginLeft"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtLeftMargin.Text));
                dataRow["MarginRight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtRightMargin.Text));
                dataRow["MarginTop"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtTopMargin.Text));
                dataRow["DataCountPerPage"] = Convert.ToInt32(printingSettingsForm.txtDataCountPerPage.Text);
                dataRow["DetailCountPerData"] = Convert.ToInt32(printingSettingsForm.txtDetailCountPerData.Text);
                dataRow["PrintGridStructure"] = printingSettingsForm.chkPrintContinuousGridStructure.Checked;
                // Fonts come from printingSettings, where the font buttons put the chosen fonts,
                // not from the form's text boxes.
                dataRow["GridDataFontFace"] = printingSettings.GridDataFont.Name;
                dataRow["GridDataFontSize"] = printingSettings.GridDataFont.Size;
                dataRow["GridDataFontStyle"] = Convert.ToInt32(printingSettings.GridDataFont.Style);
                dataRow["GridHeaderFontFace"] = printingSettings.GridHeaderFont.Name;
                dataRow["GridHeaderFontSize"] = printingSettings.GridHeaderFont.Size;
                dataRow["GridHeaderFontStyle"] = Convert.ToInt32(printingSettings.GridHeaderFont.Style);
                this.dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Add(dataRow);
            }
            else
            {
                // BeginEdit and EndEdit group the changes so the row is updated once, after all
                // fields are set.
                dataRow.BeginEdit();
                dataRow["PrintingSettingsName"] = this.PrintingSettingsName;
                dataRow["SheetIndex"] = this.Sheet.Index;
                dataRow["HorizontalScaleToOnePage"] = printingSettingsForm.rbtnHorizontalScaleToOnePage.Checked;
                dataRow["VerticalScaleToOnePage"] = printingSettingsForm.rbtnVerticalScaltToOnePage.Checked;
                dataRow["PrinterName"] = printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
                dataRow["Landscape"] = printingSettingsForm.rbtnLandscape.Checked;
                dataRow["UsingPrinterPaperSize"] = printingSettingsForm.rbtnPrinterPaperSize.Checked;
                if (printingSettingsForm.cmbCustomPaperSize.SelectedItem != null)
                {
                    dataRow["CustomPaperSizeName"] = printingSettingsForm.cmbCustomPaperSize.SelectedItem.ToString();
                }
                if (printingSettingsForm.cmbPrinterPaperSize.SelectedItem != null)
                {
                    dataRow["PrinterPaperSizeName"] = printingSettingsForm.cmbPrinterPaperSize.SelectedItem.ToString();
                }
                dataRow["MarginBottom"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtBottomMargin.Text));
                dataRow["MarginLeft"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtLeftMargin.Text));
                dataRow["MarginRight"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtRightMargin.Text));
                dataRow["MarginTop"] = Fundamental.MillimeterToCentiinch(decimal.Parse(printingSettingsForm.txtTopMargin.Text));
                dataRow["DataCountPerPage"] = Convert.ToInt32(printingSettingsForm.txtDataCountPerPage.Text);
                dataRow["DetailCountPerData"] = Convert.ToInt32(printingSettingsForm.txtDetailCountPerData.Text);
                dataRow["PrintGridStructure"] = printingSettingsForm.chkPrintContinuousGridStructure.Checked;
                dataRow["GridDataFontFace"] = printingSettings.GridDataFont.Name;
                dataRow["GridDataFontSize"] = printingSettings.GridDataFont.Size;
                dataRow["GridDataFontStyle"] = Convert.ToInt32(printingSettings.GridDataFont.Style);
                dataRow["GridHeaderFontFace"] = printingSettings.GridHeaderFont.Name;
                dataRow["GridHeaderFontSize"] = printingSettings.GridHeaderFont.Size;
                dataRow["GridHeaderFontStyle"] = Convert.ToInt32(printingSettings.GridHeaderFont.Style);
                dataRow.EndEdit();
            }

            //保存打印配置到文件中
            this.SavePrintingSettingsToFile();
            //保存自定义纸张大小的配置到文件中
            this.SaveCustomPaperSizesToFile();
            //保存sheet

            sheet.SaveToFile();
            // File copies are always written; the database copies only for instances built with a
            // database connection.
            if (this.allowSaveToDb)
            {
                //保存打印配置到数据库中
                this.SavePrintingSettingsToDb();
                //保存自定义纸张大小的配置到数据库中
                this.SaveCustomPaperSizesToDb();
                //保存sheet
                sheet.SaveToDb(this.DbManager, this.DbConnectionInfo);
            }
            #endregion 保存设置
            // Rebuilding printingSettings from the saved row makes later preview and printing use
            // the accepted values.
            SetContinuousPrintingSettingsInstance(ref this.dataSetPrintingSettings, ref this.printingSettings, this.dataSetCustomPaperSizes);
            if (printingForm != null)
            {
                // When a preview form exists and no layout pass has been run for the current job,
                // the preview is rendered again and the new printer, orientation, margins and
                // paper are applied to the document.
                if (!pageSettingsQueried)
                {
                    printingForm.PrintPreviewControl1.InvalidatePreview();
                    if (dataSetPrintingSettings.Tables[DataTableContinuousPrintingSettings.TableContinuousPrintingSettings].Rows.Count > 0)
                    {
                        printDocument.PrinterSettings.PrinterName = printingSettings.PrinterName;
                        printDocument.DefaultPageSettings.Landscape = printingSettings.Landscape;
                        printDocument.DefaultPageSettings.Margins = printingSettings.Margins;
                        if (printingSettings.UsingPrinterPaperSize)
                        {
                            if (printingSettings.PrinterPaperSize != null)
                            {
                                printDocument.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                                printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.PrinterPaperSize;
                            }
                        }
                        else
                        {
                            printDocument.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                            printDocument.PrinterSettings.DefaultPageSettings.PaperSize = printingSettings.CustomPaperSize;
                        }
                    }
                }
            }
            // The form is always closed, then disposed, so the caller's window is enabled again.
            printingSettingsForm.Close();
            // Detaches the shared designer site that the detail format handler attached to the
            // sheet.
            sheet.Site = null;
            printingSettingsForm.Dispose();
        }

        private void PrintingSettingsForm_btnCancel_Click(object sender, EventArgs e)
        {
            // RejectChanges returns both DataSets to their state at the last AcceptChanges, which
            // the read methods call on load; objects already changed in memory, such as the fonts
            // or printingSettings.CustomPaperSizes, are not reverted here.
            if (dataSetPrintingSettings != null)
            {
                this.dataSetPrintingSettings.RejectChanges();
            }
            if (dataSetCustomPaperSizes != null)
            {
                this.dataSetCustomPaperSizes.RejectChanges();
            }
        }

        /// <summary>
        /// 打印设置窗体的打印机选择改变事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法执行完成后，显示对应打印机的默认纸张大小
        /// 用户可以从输出打印机对应的能够支持的纸张
        /// </remarks>
        private void PrintingSettingsForm_cmbInstalledPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the first printer choice neither paper option is checked yet, so all paper
            // controls are enabled and the printer paper option is selected.
            if (!printingSettingsForm.rbtnPrinterPaperSize.Checked && !printingSettingsForm.rbtnCustomPaperSize.Checked)
            {
                printingSettingsForm.cmbCustomPaperSize.Enabled = true;
                printingSettingsForm.cmbPrinterPaperSize.Enabled = true;
                printingSettingsForm.rbtnPrinterPaperSize.Enabled = true;
                printingSettingsForm.rbtnCustomPaperSize.Enabled = true;
                printingSettingsForm.rbtnPrinterPaperSize.Checked = true;
            }
            // Changing PrinterName makes PrinterSettings.PaperSizes report the new printer's
            // sizes; they are cached in paperSizes in the same order as the combo entries added
            // below.
            printDocument.PrinterSettings.PrinterName = printingSettingsForm.cmbInstalledPrinter.SelectedItem.ToString();
            paperSizes = printDocument.PrinterSettings.PaperSizes;
            printingSettingsForm.cmbPrinterPaperSize.Items.Clear();
            foreach (PaperSize paperSize in printDocument.PrinterSettings.PaperSizes)
            {
                printingSettingsForm.cmbPrinterPaperSize.Items.Add(paperSize.PaperName);
            }
            // Accept is disabled while printer paper is chosen but the printer reports no sizes.
            if (printingSettingsForm.rbtnPrinterPaperSize.Checked && printingSettingsForm.cmbPrinterPaperSize.Items.Count == 0)
            {
                printingSettingsForm.btnAccept.Enabled = false;
            }
            else
            {
                printingSettingsForm.btnAccept.Enabled = true;
            }
        }

        /// <summary>
        /// 打印设置窗体的自定义纸张选择改变事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法执行完成后，显示用户选择的自定义纸张大小
        /// </remarks>
        private void PrintingSettingsForm_cmbCustomPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the chosen size in millimetres as width × height; 827 × 1169 hundredths of an
            // inch shows as 210.06 × 296.93.
            if (printingSettings != null)
            {
                if (printingSettingsForm.rbtnCustomPaperSize.Checked && printingSettingsForm.cmbCustomPaperSize.SelectedIndex >= 0)
                {
                    printingSettingsForm.lblPaperSize.Text
                        = Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.CustomPaperSizes[printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Width), 2).ToString()
                        + " × " + Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.CustomPaperSizes[printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Height), 2).ToString();
                }
            }
        }
        /// <summary>
        /// 打印设置窗体的预定义纸张选择改变事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法执行完成后，显示用户选择的预定义纸张大小
        /// </remarks>
        private void PrintingSettingsForm_cmbPrinterPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Printer sizes are read from paperSizes by combo index, which works because the combo
            // was filled from that collection in order.
            if (printingSettings != null)
            {
                if (printingSettingsForm.rbtnPrinterPaperSize.Checked && printingSettingsForm.cmbPrinterPaperSize.SelectedIndex >= 0)
                {
                    printingSettingsForm.lblPaperSize.Text
                        = Math.Round(Fundamental.CentiinchToMillimeter(paperSizes[printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Width), 2).ToString()
                        + " × " + Math.Round(Fundamental.CentiinchToMillimeter(paperSizes[printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Height), 2).ToString();
                }
            }
        }

        private void PrintingSettingsForm_rbtnCustomPaperSize_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing custom paper disables the printer paper combo and shows the selected custom
            // size at once.
            if (printingSettingsForm.rbtnCustomPaperSize.Checked)
            {
                printingSettingsForm.cmbPrinterPaperSize.Enabled = false;
                printingSettingsForm.cmbCustomPaperSize.Enabled = true;
                if (printingSettingsForm.cmbCustomPaperSize.SelectedIndex >= 0 && printingSettings.CustomPaperSizes.Count > 0)
                {
                    printingSettingsForm.lblPaperSize.Text
                        = Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.CustomPaperSizes[printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Width), 2).ToString()
                        + " × " + Math.Round(Fundamental.CentiinchToMillimeter(printingSettings.CustomPaperSizes[printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Height), 2).ToString();
                }
            }
        }

        private void PrintingSettingsForm_rbtnPrinterPaperSize_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing printer paper disables the custom combo and shows the selected printer size
            // at once.
            if (printingSettingsForm.rbtnPrinterPaperSize.Checked)
            {
                printingSettingsForm.cmbPrinterPaperSize.Enabled = true;
                printingSettingsForm.cmbCustomPaperSize.Enabled = false;
                if (printingSettingsForm.cmbPrinterPaperSize.SelectedIndex >= 0)
                {
                    printingSettingsForm.lblPaperSize.Text
                        = Math.Round(Fundamental.CentiinchToMillimeter(paperSizes[printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Width), 2).ToString()
                        + " × " + Math.Round(Fundamental.CentiinchToMillimeter(paperSizes[printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Height), 2).ToString();
                }
            }
        }

        /// <summary>
        /// 打印设置窗体的命令链接按钮_明细行格式单击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingSettingsForm_btnDetailFormat_Click(object sender, EventArgs e)
        {
            // The detail format form and its sheet wiring are created once and reused while the
            // form exists; the field list, detail row count and cell tags are refreshed on every
            // click.
            if (this.detailFormatForm == null || this.detailFormatForm.IsDisposed)
            {
                detailFormatForm = new ContinuousPrintingDetailFormatForm();
                detailFormatForm.lvwPrintingCell.DoubleClick += new EventHandler(DetailFormatForm_lvwPrintingCell_DoubleClick);
                detailFormatForm.lvwPrintingCell.SelectedIndexChanged += new EventHandler(DetailFormatForm_lvwPrintingCell_SelectedIndexChanged);
                detailFormatForm.StartPosition = FormStartPosition.CenterScreen;
                detailFormatForm.FormBorderStyle = FormBorderStyle.Sizable;
                this.sheet.Dock = DockStyle.Fill;
                this.sheet.ColumnHeaderWidthAdjustStyle = ColumnHeaderWidthAdjustStyle.FixToSpecifiedWidth;
                int paperWidth = 0;
                int maximumWidth = 0;
                // The maximum layout width is the paper side across which the sheet prints minus
                // one margin: landscape uses Height minus the bottom margin, portrait Width minus
                // the left margin. Portrait width 827 with a 10 mm left margin gives about 827 -
                // 39 = 788 hundredths, then converted to pixels.
                if (this.printingSettingsForm.rbtnLandscape.Checked)
                {
                    if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked)
                    {
                        paperWidth = paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Height;
                    }
                    if (this.printingSettingsForm.rbtnCustomPaperSize.Checked)
                    {
                        paperWidth = this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Height;
                    }
                    maximumWidth = paperWidth - Fundamental.MillimeterToCentiinch(Convert.ToDecimal(this.printingSettingsForm.txtBottomMargin.Text));
                }
                else
                {
                    if (this.printingSettingsForm.rbtnPrinterPaperSize.Checked)
                    {
                        paperWidth = paperSizes[this.printingSettingsForm.cmbPrinterPaperSize.SelectedIndex].Width;
                    }
                    if (this.printingSettingsForm.rbtnCustomPaperSize.Checked)
                    {
                        paperWidth = this.printingSettings.CustomPaperSizes[this.printingSettingsForm.cmbCustomPaperSize.SelectedIndex].Width;
                    }
                    maximumWidth = paperWidth - Fundamental.MillimeterToCentiinch(Convert.ToDecimal(this.printingSettingsForm.txtLeftMargin.Text));
                }
                sheet.ColumnHeaderMaximumWidth = (int)(Fundamental.CentiinchToPixel(maximumWidth));
                // The grid is limited to the same width as the column header and may stay
                // narrower; its header style is set to Even.
                sheet.Grids[0].MaximumWidth = sheet.ColumnHeaderMaximumWidth;
                sheet.Grids[0].WidthAdjustStyle = ColumnHeaderWidthAdjustStyle.LessEqualToSpecifiedWidth;
                sheet.Grids[0].Header.Style = ColumnHeaderRenderStyle.Even;
                // The shared static site is attached only if the sheet has none; accepting the
                // settings dialog sets it back to null.
                if (sheet.Site == null)
                {
                    sheet.Site = sheetSite;
                }
                this.sheet.SelectedCellChanged += new EventHandler<SheetCellEventArgs>(DetailFormatForm_sheet_SelectedCellChanged);
                // The template sheet itself is placed in the form's panel, so edits there change
                // the sheet that is printed.
                this.detailFormatForm.pnlDetailFormatSheet.Controls.Add(sheet);
            }
            detailFormatForm.lvwPrintingCell.Items.Clear();
            ListViewItem lvwItem;
            // The field list shows the first record's cells, name and value, in order, so list
            // index i matches printingDatas[0].Cells[i], which the list handlers rely on.
            foreach (ContinuousPrintingCell pg in printingDatas[0].Cells)
            {
                lvwItem = new ListViewItem(pg.Name);
                if (pg.Value != null)
                {
                    lvwItem.SubItems.Add(pg.Value.ToString());
                }
                else
                {
                    lvwItem.SubItems.Add(string.Empty);
                }
                detailFormatForm.lvwPrintingCell.Items.Add(lvwItem);
            }
            // The grid's detail row fields are grown or shrunk to DetailCountPerData: with 5
            // fields a value of 3 removes indexes 4 and 3, and a value of 7 adds 2.
            int overFlow = this.Sheet.Grids[0].NodeRowHeaderFields.Count;
            int newNumber = Convert.ToInt32(printingSettingsForm.txtDetailCountPerData.Text);

            if (newNumber > overFlow)
            {
                RowHeaderField rowHeaderField;
                for (int i = 0; i < (newNumber - overFlow); i++)
                {
                    rowHeaderField = new RowHeaderField();
                    this.Sheet.Grids[0].NodeRowHeaderFields.Add(rowHeaderField);
                }
            }
            else
            {
                for (int i = (overFlow - 1); i > (newNumber - 1); i--)
                {
                    this.Sheet.Grids[0].NodeRowHeaderFields.RemoveAt(i);
                }
            }
            // The layout row is sized to hold the grid header plus all detail rows at the first
            // row's height, plus 2: header 40 and 5 rows of 25 give 167.
            this.Sheet.GridLayoutPanelRowHeaderFields[0].Height = this.Sheet.Grids[0].Header.Height +
                this.Sheet.Grids[0].NodeRowHeaderFields[0].Height * Convert.ToInt32(printingSettingsForm.txtDetailCountPerData.Text) + 2;
            sheet.PerformLayout();
            // Tags of all page header and footer cells are cleared before the dialog is shown.
            for (int i = 0; i < this.Sheet.PageHeaderCells.Count; i++)
            {
                if (this.Sheet.PageHeaderCells[i].Tag != null)
                {
                    this.Sheet.PageHeaderCells[i].Tag = null;
                }
            }
            for (int i = 0; i < this.Sheet.PageFooterCells.Count; i++)
            {
                if (this.Sheet.PageFooterCells[i].Tag != null)
                {
                    this.Sheet.PageFooterCells[i].Tag = null;
                }
            }
            detailFormatForm.ShowDialog();
        }

        /// <summary>
        /// 打印设置窗体的增加自定义纸张大小按钮单击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingSettingsForm_btnAddNewCustomPaperSize_Click(object sender, EventArgs e)
        {
            // The custom paper form is created on first use and again after it was disposed, which
            // the modify handler does.
            if (this.customPaperSizeForm == null)
            {
                CustomPaperSizeForm_Initialize();
            }
            else if (this.customPaperSizeForm.IsDisposed)
            {
                CustomPaperSizeForm_Initialize();
            }
            // The accept button may still carry the add or modify handler from an earlier use of
            // the same form; removing a handler that is not attached does nothing, so after these
            // lines exactly the add handler runs.
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_AddNew_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_Modify_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click += new EventHandler(CustomPaperSizeForm_AddNew_btnAccept_Click);
            customPaperSizeForm.ShowDialog();
        }

        /// <summary>
        /// 打印设置窗体的删除自定义纸张大小按钮单击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingSettingsForm_btnDeleteCustomPaperSize_Click(object sender, EventArgs e)
        {
            // Nothing is deleted without a selection; a message asks the user to pick sizes first.
            if (printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要删除的自定义纸张", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataRow dataRow;
            if (MessageBox.Show("确定删除这 " + printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count.ToString() + " 个自定义纸张吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Each selected item's Tag row is marked deleted and the item is removed, which
                // shrinks SelectedItems until it is empty; deleted rows are skipped when the combo
                // and size list are next rebuilt.
                while (printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count > 0)
                {
                    dataRow = (DataRow)printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
                    dataRow.Delete();
                    printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Remove();
                }
            }
        }

        /// <summary>
        /// 打印设置窗体的修改自定义纸张大小按钮单击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingSettingsForm_btnModifyCustomPaperSize_Click(object sender, EventArgs e)
        {
            if (printingSettingsForm.lvwCustomPaperSize.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要修改的自定义纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (this.customPaperSizeForm == null)
            {
                CustomPaperSizeForm_Initialize();
            }
            else if (this.customPaperSizeForm.IsDisposed)
            {
                CustomPaperSizeForm_Initialize();
            }
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_AddNew_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click -= new EventHandler(CustomPaperSizeForm_Modify_btnAccept_Click);
            customPaperSizeForm.btnAccept.Click += new EventHandler(CustomPaperSizeForm_Modify_btnAccept_Click);
            // The form is filled from the first selected row, with the millimetre strings kept in
            // the table.
            DataRow dataRow = (DataRow)printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
            customPaperSizeForm.txtCustomPaperName.Text = dataRow["CustomPaperName"].ToString();
            customPaperSizeForm.txtPaperHeight.Text = dataRow["CustomPaperHeight"].ToString();
            customPaperSizeForm.txtPaperWidth.Text = dataRow["CustomPaperWidth"].ToString();
            customPaperSizeForm.ShowDialog();
        }

        /// <summary>
        /// 打印设置窗体的清单自定义纸张大小对话框双击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingSettingsForm_lvwCustomPaperSize_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a size behaves like the modify button.
            PrintingSettingsForm_btnModifyCustomPaperSize_Click(sender, e);
        }
        #endregion 打印设置窗体的事件处理方法

        #region 自定义纸张窗体的事件处理方法
        private void CustomPaperSizeForm_Initialize()
        {
            // A fresh form with empty name, width and height boxes.
            customPaperSizeForm = new CustomPaperSizeForm();
            customPaperSizeForm.txtCustomPaperName.Text = "";
            customPaperSizeForm.txtPaperWidth.Text = "";
            customPaperSizeForm.txtPaperHeight.Text = "";
        }

        private void CustomPaperSizeForm_AddNew_btnAccept_Click(object sender, EventArgs e)
        {
            // Name must be non-blank and both sizes numeric; the first failing box gets the focus.
            if (string.IsNullOrEmpty(customPaperSizeForm.txtCustomPaperName.Text.Trim()))
            {
                MessageBox.Show("请输入自定义纸张名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                customPaperSizeForm.txtCustomPaperName.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(customPaperSizeForm.txtPaperWidth.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                customPaperSizeForm.txtPaperWidth.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(customPaperSizeForm.txtPaperHeight.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                customPaperSizeForm.txtPaperHeight.Focus();
                return;
            }
            using (DataView dataView = new DataView())
            {
                dataView.Table = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize];
                // The duplicate check uses a DataView filter with single quotes doubled, so a name
                // like A'4 becomes CustomPaperName='A''4'. The view shows current rows by default,
                // so the name of a deleted row can be reused.
                dataView.RowFilter = "CustomPaperName='" + customPaperSizeForm.txtCustomPaperName.Text.Trim().Replace("'", "''") + "'";
                if (dataView.Count > 0)
                {
                    MessageBox.Show("自定义纸张：" + customPaperSizeForm.txtCustomPaperName.Text.Trim() + " 已经存在，请重新指定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    customPaperSizeForm.txtCustomPaperName.Focus();
                    return;
                }
            }
            DataRow dataRowCustomPaperSize = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].NewRow();
            dataRowCustomPaperSize["CustomPaperName"] = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            // Width and height are stored as the trimmed millimetre text typed by the user.
            dataRowCustomPaperSize["CustomPaperWidth"] = customPaperSizeForm.txtPaperWidth.Text.Trim();
            dataRowCustomPaperSize["CustomPaperHeight"] = customPaperSizeForm.txtPaperHeight.Text.Trim();
            dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize].Rows.Add(dataRowCustomPaperSize);
            ListViewItem listItem = new ListViewItem();
            listItem.Tag = dataRowCustomPaperSize;
            listItem.Text = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            listItem.SubItems.Add(customPaperSizeForm.txtPaperWidth.Text.Trim());
            listItem.SubItems.Add(customPaperSizeForm.txtPaperHeight.Text.Trim());
            printingSettingsForm.lvwCustomPaperSize.Items.Add(listItem);
            string name = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            // The in-memory PaperSize uses hundredths of an inch, like the sizes built in
            // SetContinuousPrintingSettingsInstance.
            int width = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperWidth.Text.Trim()));
            int height = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperHeight.Text.Trim()));
            PaperSize paperSize = new PaperSize(name, width, height);
            printingSettings.CustomPaperSizes.Add(paperSize);
            printingSettingsForm.cmbCustomPaperSize.Items.Add(paperSize.PaperName);
            // Fields are cleared and the form stays open, so several sizes can be added in one
            // visit.
            customPaperSizeForm.txtCustomPaperName.Clear();
            customPaperSizeForm.txtPaperHeight.Clear();
            customPaperSizeForm.txtPaperWidth.Clear();
            customPaperSizeForm.txtCustomPaperName.Focus();
        }

        private void CustomPaperSizeForm_Modify_btnAccept_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(customPaperSizeForm.txtCustomPaperName.Text.Trim()))
            {
                MessageBox.Show("请输入自定义纸张名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                customPaperSizeForm.txtCustomPaperName.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(customPaperSizeForm.txtPaperWidth.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                customPaperSizeForm.txtPaperWidth.Focus();
                return;
            }
            else if (!Microsoft.VisualBasic.Information.IsNumeric(customPaperSizeForm.txtPaperHeight.Text))
            {
                MessageBox.Show("请输入有效的数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                customPaperSizeForm.txtPaperHeight.Focus();
                return;
            }
            // The duplicate check runs only when the name changed, so saving a size under its own
            // name passes.
            if (customPaperSizeForm.txtCustomPaperName.Text.Trim() != printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Text)
            {
                using (DataView dataView = new DataView())
                {
                    dataView.Table = this.dataSetCustomPaperSizes.Tables[DataTableCustomPaperSize.TableCustomPaperSize];
                    dataView.RowFilter = "CustomPaperName='" + customPaperSizeForm.txtCustomPaperName.Text.Trim().Replace("'", "''") + "'";
                    if (dataView.Count > 0)
                    {
                        MessageBox.Show("自定义纸张：" + customPaperSizeForm.txtCustomPaperName.Text.Trim() + " 已经存在，请重新指定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        customPaperSizeForm.txtCustomPaperName.Focus();
                        return;
                    }
                }
            }
            DataRow dataRowCustomPaperSize = (DataRow)printingSettingsForm.lvwCustomPaperSize.SelectedItems[0].Tag;
            // PaperSize objects are matched by the row's old name, read before the row is edited
            // below, and updated in place with sizes in hundredths of an inch.
            for (int i = 0; i < printingSettings.CustomPaperSizes.Count; i++)
            {
                if (printingSettings.CustomPaperSizes[i].PaperName == dataRowCustomPaperSize["CustomPaperName"].ToString())
                {
                    printingSettings.CustomPaperSizes[i].PaperName = customPaperSizeForm.txtCustomPaperName.Text.Trim();
                    printingSettings.CustomPaperSizes[i].Width = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperWidth.Text.Trim()));
                    printingSettings.CustomPaperSizes[i].Height = Fundamental.MillimeterToCentiinch(Convert.ToDecimal(customPaperSizeForm.txtPaperHeight.Text.Trim()));
                }
            }
            dataRowCustomPaperSize.BeginEdit();
            dataRowCustomPaperSize["CustomPaperName"] = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            dataRowCustomPaperSize["CustomPaperWidth"] = customPaperSizeForm.txtPaperWidth.Text.Trim();
            dataRowCustomPaperSize["CustomPaperHeight"] = customPaperSizeForm.txtPaperHeight.Text.Trim();
            dataRowCustomPaperSize.EndEdit();
            ListViewItem listViewItem = printingSettingsForm.lvwCustomPaperSize.SelectedItems[0];
            listViewItem.Text = customPaperSizeForm.txtCustomPaperName.Text.Trim();
            listViewItem.SubItems[1].Text = customPaperSizeForm.txtPaperWidth.Text.Trim();
            listViewItem.SubItems[2].Text = customPaperSizeForm.txtPaperHeight.Text.Trim();
            // The combo is rebuilt from CustomPaperSizes so a renamed size shows its new name.
            printingSettingsForm.cmbCustomPaperSize.Items.Clear();
            foreach (PaperSize paperSize in printingSettings.CustomPaperSizes)
            {
                printingSettingsForm.cmbCustomPaperSize.Items.Add(paperSize.PaperName);
            }
            // Unlike adding, modifying closes and disposes the form; the next add or modify
            // creates a new one.
            customPaperSizeForm.Close();
            customPaperSizeForm.Dispose();
        }
        #endregion 自定义纸张窗体的事件处理方法
        #endregion 公用方法

        #region 私有方法
        private static int GetNextSheetIndex(DbConnectionInfo cnnInfo)
        {
            // Largest sheet index in the database plus one: with 12 stored, the new sheet gets 13.
            return DataAccessSheet.GetMaxIndex(cnnInfo) + 1;
        }
        #endregion 私有方法

        #region 直接访问的属性
        /// <summary>
        /// 获取新的一个打印节点
        /// </summary>
        public Node GetNewPrintingNode
        {
            get
            {
                // Each read of this property creates a new node through the first grid's view.
                return this.sheet.Grids[0].View.NewNode();
            }
        }
        #endregion

        /// <summary>
        /// 打印设置窗体的梯形报表数据字体按钮单击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingSettingsForm_btnContinuousPrintingGridDataFont_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current font; on OK the chosen font replaces
            // printingSettings.GridDataFont at once and the box shows it as name,size,style. It
            // reaches the DataSet only when Accept is clicked.
            fDlgGridData.ShowEffects = false;
            fDlgGridData.Font = printingSettings.GridDataFont;
            if (fDlgGridData.ShowDialog() == DialogResult.OK)
            {
                printingSettings.GridDataFont = fDlgGridData.Font;
                printingSettingsForm.txtContinuousPrintingGridDataFont.Text =
                    printingSettings.GridDataFont.Name + "," + printingSettings.GridDataFont.Size + "," +
                fontStyleArray[(int)printingSettings.GridDataFont.Style];
            }
        }

        /// <summary>
        /// 打印设置窗体的梯形报表标题字体按钮单击事件处理方法
        /// </summary>
        /// <remarks>
        /// 此方法为委托的处理方法
        /// </remarks>
        private void PrintingSettingsForm_btnContinuousPrintingGridHeaderFont_Click(object sender, EventArgs e)
        {
            // Same flow for the grid header font: the choice is held in printingSettings until
            // Accept writes it to the row.
            fDlgGridHeader.ShowEffects = false;
            fDlgGridHeader.Font = printingSettings.GridHeaderFont;
            if (fDlgGridHeader.ShowDialog() == DialogResult.OK)
            {
                printingSettings.GridHeaderFont = fDlgGridHeader.Font;
                printingSettingsForm.txtContinuousPrintingGridHeaderFont.Text =
                    printingSettings.GridHeaderFont.Name + "," + printingSettings.GridHeaderFont.Size + "," +
                    fontStyleArray[(int)printingSettings.GridHeaderFont.Style];
            }
        }

        private void DetailFormatForm_lvwPrintingCell_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a field first looks for a page header, then page footer cell with
            // the same name, ignoring case, and selects and scrolls to it. Otherwise it creates a
            // cell named after the field, with the first record's value as text, in the selected
            // region of the active zone: page header when PageHeaderActive, else page footer. A
            // region that already holds a cell is refused with a message.
            if (this.detailFormatForm.lvwPrintingCell.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (Cell cellForTitle in sheet.PageHeaderCells)
            {
                if (string.Compare(cellForTitle.Name, this.printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Name, true) == 0)
                {
                    sheet.SetSelectedRegion(SheetZone.PageHeader, cellForTitle);
                    sheet.SetHotRegion(SheetZone.PageHeader, cellForTitle);
                    sheet.EnsureVisible(SheetZone.PageHeader, cellForTitle);
                    return;
                }
            }
            foreach (Cell cellForTitle in sheet.PageFooterCells)
            {
                if (string.Compare(cellForTitle.Name, this.printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Name, true) == 0)
                {
                    sheet.SetSelectedRegion(SheetZone.PageFooter, cellForTitle);
                    sheet.SetHotRegion(SheetZone.PageFooter, cellForTitle);
                    sheet.EnsureVisible(SheetZone.PageFooter, cellForTitle);
                    return;
                }
            }

            if (sheet.PageHeaderActive)
            {
                if (sheet.PageHeaderSelectedCells.Count == 0)
                {
                    Cell cellCash;
                    // The new cell takes the header's selected region and is added to
                    // PageHeaderCells, so PrintPage fills it from each record by name.
                    cellCash = sheet.NewCell(SheetZone.PageHeader, sheet.PageHeaderSelectedRegion);
                    cellCash.Name = printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Name;
                    cellCash.Text = printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Value.ToString();
                    sheet.PageHeaderCells.Add(cellCash);
                    return;
                }
                MessageBox.Show("选定区域内已经存在名为：" + sheet.PageHeaderSelectedCells[0].Name + " 的单元格，请选择其它区域！",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (sheet.PageFooterSelectedCells.Count == 0)
            {
                Cell cellPrice;
                // Same creation in the page footer when the header is not the active zone.
                cellPrice = sheet.NewCell(SheetZone.PageFooter, this.sheet.PageFooterSelectedRegion);
                cellPrice.Name = printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Name;
                cellPrice.Text = printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Value.ToString();
                sheet.PageFooterCells.Add(cellPrice);
                return;
            }
            MessageBox.Show("选定区域内已经存在名为：" + sheet.PageFooterSelectedCells[0].Name + " 的单元格，请选择其它区域！",
                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void DetailFormatForm_lvwPrintingCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a field only moves the sheet's selection to an existing cell of that name;
            // nothing is created here.
            if (this.detailFormatForm.lvwPrintingCell.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (Cell cellForTitle in sheet.PageHeaderCells)
            {
                if (string.Compare(cellForTitle.Name, this.printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Name, true) == 0)
                {
                    sheet.SetSelectedRegion(SheetZone.PageHeader, cellForTitle);
                    sheet.SetHotRegion(SheetZone.PageHeader, cellForTitle);
                    sheet.EnsureVisible(SheetZone.PageHeader, cellForTitle);
                    return;
                }
            }
            foreach (Cell cellForTitle in sheet.PageFooterCells)
            {
                if (string.Compare(cellForTitle.Name, this.printingDatas[0].Cells[detailFormatForm.lvwPrintingCell.SelectedItems[0].Index].Name, true) == 0)
                {
                    sheet.SetSelectedRegion(SheetZone.PageFooter, cellForTitle);
                    sheet.SetHotRegion(SheetZone.PageFooter, cellForTitle);
                    sheet.EnsureVisible(SheetZone.PageFooter, cellForTitle);
                    return;
                }
            }
        }

        //格式报表所在sheet改变的SelectedCellChanged事件处理函数
        private void DetailFormatForm_sheet_SelectedCellChanged(object sender, SheetCellEventArgs e)
        {
            // Syncs the other way: selecting a header or footer cell in the sheet selects the list
            // entry with the same name. This comparison is case-sensitive, while the list handlers
            // compare ignoring case.
            Cell cell = null;
            if (e.Zone == CellZone.PageHeader)
            {
                cell = sheet.PageHeaderSelectedCell;
            }
            if (e.Zone == CellZone.PageFooter)
            {
                cell = sheet.PageFooterSelectedCell;
            }
            if (cell != null)
            {
                foreach (ListViewItem lvwItem in this.detailFormatForm.lvwPrintingCell.Items)
                {
                    if (lvwItem.Text == cell.Name)
                    {
                        lvwItem.Selected = true;
                        return;
                    }
                }
            }
        }

        #region IDisposable 成员
        /// <summary>
        /// Set once disposal has run; later calls skip the release step.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize tells the runtime no finalization is needed for this instance after
            // an explicit Dispose.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the DataSets, forms, settings, drawing objects, print document, font dialogs
        /// and the sheet objects this instance references. A second call does nothing because
        /// disposed is checked first; calling with false only sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.dataSetCustomPaperSizes != null)
                    {
                        this.dataSetCustomPaperSizes.Dispose();
                    }
                    if (this.dataSetPrintingSettings != null)
                    {
                        this.dataSetPrintingSettings.Dispose();
                    }
                    if (this.detailFormatForm != null)
                    {
                        this.detailFormatForm.Dispose();
                    }
                    if (this.customPaperSizeForm != null)
                    {
                        this.customPaperSizeForm.Dispose();
                    }
                    if (this.printingSettingsForm != null)
                    {
                        this.printingSettingsForm.Dispose();
                    }
                    if (this.printingForm != null)
                    {
                        this.printingForm.Dispose();
                    }
                    if (this.printingSettings != null)
                    {
                        this.printingSettings.Dispose();
                    }
                    this.penBorder.Dispose();
                    this.penDoubleBorder.Dispose();
                    this.solidBrushContent.Dispose();
                    if (this.printDocument != null)
                    {
                        this.printDocument.Dispose();
                    }
                    if (this.columnHeaderField != null)
                    {
                        this.columnHeaderField.Dispose();
                    }
                    if (this.columnHeader != null)
                    {
                        this.columnHeader.Dispose();
                    }
                    if (this.rowHeaderField != null)
                    {
                        this.rowHeaderField.Dispose();
                    }
                    this.fDlgGridHeader.Dispose();
                    this.fDlgGridData.Dispose();
                    if (this.grid != null)
                    {
                        this.grid.Dispose();
                    }
                    if (this.sheet != null)
                    {
                        this.sheet.Dispose();
                    }
                }
            }
            this.disposed = true;
        }
        #endregion

    }
}
