/*
 * Holds report-printing options on top of PrintingSettings: page breaks around the report header
 * and footer, page numbering, and whether blank columns, zero values and the grid border are
 * printed. Each option is a plain field behind a property with no validation; only the constructor
 * sets anything beyond the language defaults.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class StandardPrintingSettings : PrintingSettings
    {
        private bool insertPageBreakAfterReportHeader;

        private bool insertPageBreakBeforeReportFooter;

        private bool printPageNumber;

        /// <summary>
        /// Defaults to 0; the setter stores any int, so no range is enforced here.
        /// </summary>
        private int pageNumberLocation;

        private bool printBlankColumn;

        private bool printZero;

        private bool printGridBorder;

        private float pageNumberHeight;

        public StandardPrintingSettings()
            : base()
        {
            // Page numbering starts on, while every other bool option keeps its default of false.
            this.printPageNumber = true;
            // This is the only assignment, so each instance keeps a page number height of 18.
            this.pageNumberHeight = 18;
        }

        public bool InsertPageBreakAfterReportHeader
        {
            get
            {
                return this.insertPageBreakAfterReportHeader;
            }
            set
            {
                this.insertPageBreakAfterReportHeader = value;
            }
        }

        public bool InsertPageBreakBeforeReportFooter
        {
            get
            {
                return this.insertPageBreakBeforeReportFooter;
            }
            set
            {
                this.insertPageBreakBeforeReportFooter = value;
            }
        }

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
        /// The setter accepts any int, negative values included, as stored.
        /// </summary>
        public int PageNumberLocation
        {
            get
            {
                return this.pageNumberLocation;
            }
            set
            {
                this.pageNumberLocation = value;
            }
        }

        /// <summary>
        /// Has no setter, so callers can read the height but cannot change it.
        /// </summary>
        public float PageNumberHeight
        {
            get
            {
                return this.pageNumberHeight;
            }
        }

        public bool PrintBlankColumn
        {
            get
            {
                return this.printBlankColumn;
            }
            set
            {
                this.printBlankColumn = value;
            }
        }

        public bool PrintGridBorder
        {
            get
            {
                return this.printGridBorder;
            }
            set
            {
                this.printGridBorder = value;
            }
        }

        /// <summary>
        /// A plain get and set; the default is false.
        /// </summary>
        public bool PrintZero
        {
            get
            {
                return printZero;
            }
            set
            {
                printZero = value;
            }
        }
    }
}
