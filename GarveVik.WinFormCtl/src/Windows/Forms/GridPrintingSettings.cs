/*
 * Carries the grid-printing options as plain fields behind get and set properties that store
 * whatever they receive, with no range checks and no change notifications. The constructor first
 * runs the PrintingSettings constructor and then writes the defaults. Any field it leaves
 * unassigned keeps its C# default, so FixPageRows, PrintRowSpacing, PrintGridStructure and
 * PrintZero start false, and PageRows and GridDataRowSpacing start at 0. PageNumberHeight is the
 * one option without a setter. Each of the five areas keeps its font as a face name, a point size
 * and a FontStyle, beside a separate row-height field.
 */
using System.Drawing;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 表格（Grid）打印设置：在 PrintingSettings 之上加入每页行数、行间距、空白列、零值、页码，
    /// 以及报表标题、页面标题、表头、数据、页面注脚五个区域的行高和字体。属性与
    /// GridPrintingSettings 数据表（DataTableGridPrintingSettings）的字段一一对应。
    /// Heights and spacing are in hundredths of an inch, as the page layout uses them.
    /// </summary>
    public class GridPrintingSettings : PrintingSettings
    {
        /// <summary>
        /// Starts false, so a new object does not fix the rows per page; PageRows is stored apart
        /// from it and is not cleared when this is turned off.
        /// </summary>
        private bool fixPageRows;

        /// <summary>
        /// The constructor never assigns it, so it is 0 until set; the setter takes any int,
        /// including 0 or a negative count.
        /// </summary>
        private int pageRows;

        private bool printRowSpacing;

        /// <summary>
        /// Starts at 0 and is independent of PrintRowSpacing: turning that flag on does not give
        /// this a value.
        /// </summary>
        private float gridDataRowSpacing;

        /// <summary>
        /// Of the six print flags, this one and PrintPageNumber are the only ones the constructor
        /// turns on.
        /// </summary>
        private bool printBlankColumn;

        private bool printGridStructure;

        private bool printZero;

        private bool printPageNumber;

        /// <summary>
        /// An index rather than an enum; the setter also takes values outside 0 to 2 without
        /// complaint.
        /// </summary>
        private int pageNumberLocation;

        /// <summary>
        /// Has no setter, so after the constructor writes 18 nothing in this class changes it.
        /// </summary>
        private float pageNumberHeight;

        /// <summary>
        /// The five row heights are floats written by the constructor and stored unchecked by their
        /// setters, so 0 or negative heights pass through.
        /// </summary>
        private float reportHeaderRowHeight;

        private float pageHeaderRowHeight;

        private float gridHeaderRowHeight;

        private float gridDataRowHeight;

        private float pageFooterRowHeight;

        /// <summary>
        /// Each area's font is held as three fields, face, size and style, not as a Font object, so
        /// this class creates no GDI+ font and has nothing to dispose.
        /// </summary>
        private string reportHeaderFontFace;

        /// <summary>
        /// A float size keeps half sizes such as 10.5 points exactly.
        /// </summary>
        private float reportHeaderFontSize;

        /// <summary>
        /// FontStyle is a flags enum, so one field can hold Bold and Italic together; Regular is
        /// its zero value.
        /// </summary>
        private FontStyle reportHeaderFontStyle;

        private string pageHeaderFontFace;

        private float pageHeaderFontSize;

        private FontStyle pageHeaderFontStyle;

        private string gridHeaderFontFace;

        private float gridHeaderFontSize;

        private FontStyle gridHeaderFontStyle;

        private string gridDataFontFace;

        private float gridDataFontSize;

        private FontStyle gridDataFontStyle;

        private string pageFooterFontFace;

        private float pageFooterFontSize;

        private FontStyle pageFooterFontStyle;

        /// <summary>
        /// The defaults are what the settings form shows before anything is saved: page numbers
        /// centred at the bottom, blank columns printed, 宋体 9 for every area except the bold 16
        /// point report title, and row heights of 20 hundredths of an inch (30 for the title).
        /// The page number height is fixed at 18, as in StandardPrintingSettings.
        /// </summary>
        public GridPrintingSettings()
            : base()
        {
            this.printPageNumber = true;
            this.pageNumberLocation = 0;
            this.pageNumberHeight = 18;
            this.printBlankColumn = true;

            // A 16-point font is 16/72 inch, about 22 hundredths of an inch, which fits the 30
            // given to the title row; the 9-point fonts, about 12.5 hundredths, fit the 20 given
            // to the other rows.
            this.reportHeaderRowHeight = 30;
            this.pageHeaderRowHeight = 20;
            this.gridHeaderRowHeight = 20;
            this.gridDataRowHeight = 20;
            // Data rows get 20, the same as the grid-header row, so a header row and a data row
            // take equal height by default.
            this.pageFooterRowHeight = 20;

            // Only the face name is stored; nothing here checks that a font of that name is
            // installed.
            this.reportHeaderFontFace = "宋体";
            this.reportHeaderFontSize = 16;
            // Bold is set only for the report title; the other four areas get Regular.
            this.reportHeaderFontStyle = FontStyle.Bold;
            this.pageHeaderFontFace = "宋体";
            this.pageHeaderFontSize = 9;
            this.pageHeaderFontStyle = FontStyle.Regular;
            this.gridHeaderFontFace = "宋体";
            this.gridHeaderFontSize = 9;
            this.gridHeaderFontStyle = FontStyle.Regular;
            this.gridDataFontFace = "宋体";
            this.gridDataFontSize = 9;
            this.gridDataFontStyle = FontStyle.Regular;
            this.pageFooterFontFace = "宋体";
            this.pageFooterFontSize = 9;
            this.pageFooterFontStyle = FontStyle.Regular;
        }

        /// <summary>
        /// 是否固定每页的数据行数（PageRows）
        /// </summary>
        public bool FixPageRows
        {
            get
            {
                return this.fixPageRows;
            }
            set
            {
                this.fixPageRows = value;
            }
        }

        /// <summary>
        /// 固定的每页数据行数；the layout still prints no more rows than fit on the page.
        /// </summary>
        public int PageRows
        {
            get
            {
                return this.pageRows;
            }
            set
            {
                // Kept even while FixPageRows is false, since the setters do not depend on each
                // other.
                this.pageRows = value;
            }
        }

        /// <summary>
        /// 是否在数据行之间留出行间距（GridDataRowSpacing）
        /// </summary>
        public bool PrintRowSpacing
        {
            get
            {
                return this.printRowSpacing;
            }
            set
            {
                this.printRowSpacing = value;
            }
        }

        /// <summary>
        /// 数据行间距（数据表字段 RowSpacing）
        /// </summary>
        public float GridDataRowSpacing
        {
            get
            {
                return this.gridDataRowSpacing;
            }
            set
            {
                // Any float is stored, negative values and NaN included.
                this.gridDataRowSpacing = value;
            }
        }

        /// <summary>
        /// 是否打印空白列（全部为空或为 0 的列）
        /// </summary>
        public bool PrintBlankColumn
        {
            get
            {
                return this.printBlankColumn;
            }
            set
            {
                // Turning this off does not touch PrintZero; the two flags are stored separately.
                this.printBlankColumn = value;
            }
        }

        /// <summary>
        /// 是否打印表格结构（网格线）
        /// </summary>
        public bool PrintGridStructure
        {
            get
            {
                return this.printGridStructure;
            }
            set
            {
                this.printGridStructure = value;
            }
        }

        /// <summary>
        /// 是否打印数据为 0 的项
        /// </summary>
        public bool PrintZero
        {
            get
            {
                return this.printZero;
            }
            set
            {
                this.printZero = value;
            }
        }

        /// <summary>
        /// 是否打印页码
        /// </summary>
        public bool PrintPageNumber
        {
            get
            {
                return this.printPageNumber;
            }
            set
            {
                this.printPageNumber = value;
            }
        }

        /// <summary>
        /// 页码位置：0 居中，1 左侧，2 右侧（设置窗体中下拉列表的序号）
        /// </summary>
        public int PageNumberLocation
        {
            get
            {
                return this.pageNumberLocation;
            }
            set
            {
                // Values outside 0 to 2 are kept as well; this class gives them no meaning.
                this.pageNumberLocation = value;
            }
        }

        /// <summary>
        /// 页码行的高度，reserved at the bottom of every page when page numbers are printed.
        /// </summary>
        public float PageNumberHeight
        {
            get
            {
                // Read-only: callers can read the reserved height but not change it.
                return this.pageNumberHeight;
            }
        }

        /// <summary>
        /// 报表标题行高
        /// </summary>
        public float ReportHeaderRowHeight
        {
            get
            {
                return this.reportHeaderRowHeight;
            }
            set
            {
                // Changing the title height leaves the title font size as it was; the two are set
                // separately.
                this.reportHeaderRowHeight = value;
            }
        }

        /// <summary>
        /// 页面标题行高
        /// </summary>
        public float PageHeaderRowHeight
        {
            get
            {
                return this.pageHeaderRowHeight;
            }
            set
            {
                this.pageHeaderRowHeight = value;
            }
        }

        /// <summary>
        /// 数据表头行高（表格没有绑定表头行时使用）
        /// </summary>
        public float GridHeaderRowHeight
        {
            get
            {
                return this.gridHeaderRowHeight;
            }
            set
            {
                this.gridHeaderRowHeight = value;
            }
        }

        /// <summary>
        /// 数据行高
        /// </summary>
        public float GridDataRowHeight
        {
            get
            {
                return this.gridDataRowHeight;
            }
            set
            {
                // A new data-row height is stored without comparing it to GridDataRowSpacing or
                // the header heights.
                this.gridDataRowHeight = value;
            }
        }

        /// <summary>
        /// 页面注脚行高
        /// </summary>
        public float PageFooterRowHeight
        {
            get
            {
                return this.pageFooterRowHeight;
            }
            set
            {
                this.pageFooterRowHeight = value;
            }
        }

        /// <summary>
        /// 报表标题字体名称
        /// </summary>
        public string ReportHeaderFontFace
        {
            get
            {
                return this.reportHeaderFontFace;
            }
            set
            {
                // A null or empty face name is stored as given, like every other string setter
                // here.
                this.reportHeaderFontFace = value;
            }
        }

        /// <summary>
        /// 报表标题字体大小（磅）
        /// </summary>
        public float ReportHeaderFontSize
        {
            get
            {
                return this.reportHeaderFontSize;
            }
            set
            {
                this.reportHeaderFontSize = value;
            }
        }

        /// <summary>
        /// 报表标题字体样式
        /// </summary>
        public FontStyle ReportHeaderFontStyle
        {
            get
            {
                return this.reportHeaderFontStyle;
            }
            set
            {
                this.reportHeaderFontStyle = value;
            }
        }

        /// <summary>
        /// 页面标题字体名称
        /// </summary>
        public string PageHeaderFontFace
        {
            get
            {
                return this.pageHeaderFontFace;
            }
            set
            {
                this.pageHeaderFontFace = value;
            }
        }

        /// <summary>
        /// 页面标题字体大小（磅）
        /// </summary>
        public float PageHeaderFontSize
        {
            get
            {
                return this.pageHeaderFontSize;
            }
            set
            {
                // Sizes are not bounded: 0 or a negative point size is stored unchanged.
                this.pageHeaderFontSize = value;
            }
        }

        /// <summary>
        /// 页面标题字体样式
        /// </summary>
        public FontStyle PageHeaderFontStyle
        {
            get
            {
                return this.pageHeaderFontStyle;
            }
            set
            {
                this.pageHeaderFontStyle = value;
            }
        }

        /// <summary>
        /// 数据表头字体名称
        /// </summary>
        public string GridHeaderFontFace
        {
            get
            {
                return this.gridHeaderFontFace;
            }
            set
            {
                this.gridHeaderFontFace = value;
            }
        }

        /// <summary>
        /// 数据表头字体大小（磅）
        /// </summary>
        public float GridHeaderFontSize
        {
            get
            {
                return this.gridHeaderFontSize;
            }
            set
            {
                this.gridHeaderFontSize = value;
            }
        }

        /// <summary>
        /// 数据表头字体样式
        /// </summary>
        public FontStyle GridHeaderFontStyle
        {
            get
            {
                return this.gridHeaderFontStyle;
            }
            set
            {
                // Setting Regular, the zero value, clears every style flag at once.
                this.gridHeaderFontStyle = value;
            }
        }

        /// <summary>
        /// 数据字体名称
        /// </summary>
        public string GridDataFontFace
        {
            get
            {
                return this.gridDataFontFace;
            }
            set
            {
                this.gridDataFontFace = value;
            }
        }

        /// <summary>
        /// 数据字体大小（磅）
        /// </summary>
        public float GridDataFontSize
        {
            get
            {
                return this.gridDataFontSize;
            }
            set
            {
                this.gridDataFontSize = value;
            }
        }

        /// <summary>
        /// 数据字体样式
        /// </summary>
        public FontStyle GridDataFontStyle
        {
            get
            {
                return this.gridDataFontStyle;
            }
            set
            {
                this.gridDataFontStyle = value;
            }
        }

        /// <summary>
        /// 页面注脚字体名称
        /// </summary>
        public string PageFooterFontFace
        {
            get
            {
                return this.pageFooterFontFace;
            }
            set
            {
                this.pageFooterFontFace = value;
            }
        }

        /// <summary>
        /// 页面注脚字体大小（磅）
        /// </summary>
        public float PageFooterFontSize
        {
            get
            {
                return this.pageFooterFontSize;
            }
            set
            {
                this.pageFooterFontSize = value;
            }
        }

        /// <summary>
        /// 页面注脚字体样式
        /// </summary>
        public FontStyle PageFooterFontStyle
        {
            get
            {
                return this.pageFooterFontStyle;
            }
            set
            {
                // The last of the fifteen font properties: five areas, each with a face, a size
                // and a style.
                this.pageFooterFontStyle = value;
            }
        }
    }
}
