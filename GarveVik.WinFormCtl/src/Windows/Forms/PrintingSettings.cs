using System.Drawing.Printing;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 打印设置基类：打印机、纸张、方向、页边距与缩放，对应 PrintingSettings 数据表的公共字段。
    /// Standard-, Continuous- and GridPrintingSettings add their own options to it.
    /// </summary>
    public class PrintingSettings
    {
        private string printingSettingsName;

        private string printerName;

        private bool usingDefaultPrinter;

        private bool landscape;

        private bool horizonalScaleToOnePage;

        private bool verticalScaleToOnePage;

        private bool usingPrinterPaperSize;

        private PaperSize printerPaperSize;

        private PaperSize customPaperSize;

        private CustomPaperSizeCollection customPaperSizes;

        private Margins margins;

        /// <summary>
        /// Starts with the printer's own paper, the default printer and 50 hundredths of an inch
        /// (the 12.68 mm the settings form shows) on every side. The paper sizes stay null until
        /// the stored settings pick one.
        /// </summary>
        public PrintingSettings()
        {
            this.usingDefaultPrinter = true;
            this.usingPrinterPaperSize = true;
            this.margins = new Margins(50, 50, 50, 50);
            this.customPaperSizes = new CustomPaperSizeCollection();
        }

        /// <summary>
        /// 打印设置名称
        /// </summary>
        public string PrintingSettingsName
        {
            get
            {
                return this.printingSettingsName;
            }
            set
            {
                this.printingSettingsName = value;
            }
        }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName
        {
            get
            {
                return this.printerName;
            }
            set
            {
                this.printerName = value;
            }
        }

        /// <summary>
        /// 是否使用默认打印机
        /// </summary>
        public bool UsingDefaultPrinter
        {
            get
            {
                return this.usingDefaultPrinter;
            }
            set
            {
                this.usingDefaultPrinter = value;
            }
        }

        /// <summary>
        /// 是否横向打印
        /// </summary>
        public bool Landscape
        {
            get
            {
                return this.landscape;
            }
            set
            {
                this.landscape = value;
            }
        }

        /// <summary>
        /// 是否水平缩放到一页（名称沿用数据表的旧字段 HorizonalScaleToOnePage）
        /// </summary>
        public bool HorizonalScaleToOnePage
        {
            get
            {
                return this.horizonalScaleToOnePage;
            }
            set
            {
                this.horizonalScaleToOnePage = value;
            }
        }

        /// <summary>
        /// 是否垂直缩放到一页
        /// </summary>
        public bool VerticalScaleToOnePage
        {
            get
            {
                return this.verticalScaleToOnePage;
            }
            set
            {
                this.verticalScaleToOnePage = value;
            }
        }

        /// <summary>
        /// true: 按打印机纸张（PrinterPaperSize）打印；false: 按自定义纸张（CustomPaperSize）打印
        /// </summary>
        public bool UsingPrinterPaperSize
        {
            get
            {
                return this.usingPrinterPaperSize;
            }
            set
            {
                this.usingPrinterPaperSize = value;
            }
        }

        /// <summary>
        /// 打印机纸张；null until a stored paper name matches one of the printer's papers.
        /// </summary>
        public PaperSize PrinterPaperSize
        {
            get
            {
                return this.printerPaperSize;
            }
            set
            {
                this.printerPaperSize = value;
            }
        }

        /// <summary>
        /// 自定义纸张；normally one of CustomPaperSizes.
        /// </summary>
        public PaperSize CustomPaperSize
        {
            get
            {
                return this.customPaperSize;
            }
            set
            {
                this.customPaperSize = value;
            }
        }

        /// <summary>
        /// 全部自定义纸张尺寸（单位：百分之一英寸）
        /// </summary>
        public CustomPaperSizeCollection CustomPaperSizes
        {
            get
            {
                return this.customPaperSizes;
            }
        }

        /// <summary>
        /// 页边距（单位：百分之一英寸）
        /// </summary>
        public Margins Margins
        {
            get
            {
                return this.margins;
            }
            set
            {
                this.margins = value;
            }
        }
    }
}
