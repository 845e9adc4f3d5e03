/*
 * Sheet is a report-style control built from four cell-matrix zones (report header, page header,
 * page footer, report footer), a grid layout panel, a column header, a row header for each zone
 * and a corner piece. This part builds a sheet, releases what it owns, and exposes the zones
 * through properties on the sheet. A sheet is built blank, read from a database record chosen by
 * index, or read from a named file. Setters that change what is shown or how big things are call
 * DoLayout to reposition the children, and those that change saved settings also call
 * UpdateSheetProperty. The zone commands and the static DeleteSheet pick a child or a database
 * path and hand the work to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared.DataAccess;
using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared;


namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region Sheet
    public partial class Sheet : ControlBase
    {
        #region private

        /// <summary>
        /// Built once per instance from the process working directory at construction time, so
        /// changing the current directory later does not move it. The trailing separator lets a
        /// file name be appended directly.
        /// </summary>
        private string defaultCustomSettingsFolder = System.Environment.CurrentDirectory + "\\CustomSettings\\";

        /// <summary>
        /// Requested visibility of each part, matching the DefaultValue(true) attributes on the
        /// Show… properties. These keep what the caller asked for even when design mode forces a
        /// child to stay visible.
        /// </summary>
        private bool showColumnHeader = true;
        private bool showReportFooter = true;
        private bool showReportHeader = true;
        private bool showPageFooter = true;
        private bool showPageHeader = true;
        private bool showRowHeader = true;
        private bool showGridLine = true;

        /// <summary>
        /// Backing delegates for the events below; each stays null until the first handler is added
        /// through the public accessor.
        /// </summary>
        private EventHandler<SheetRowHeaderEventArgs> rowHeaderFieldRangeAdded;
        private EventHandler<SheetRowHeaderEventArgs> rowHeaderFieldRemoved;
        private EventHandler<SheetRowHeaderEventArgs> rowHeaderFieldHeightChanged;
        private EventHandler<SheetCellCancelEventArgs> validateSelectedRegionProtection;
        private EventHandler sheetSaved;

        #endregion

        /// <summary>
        /// Explicit add/remove accessors store subscribers in the private delegate fields, so code
        /// in this class can invoke those fields directly.
        /// </summary>
        public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldRangeAdded
        {
            add { rowHeaderFieldRangeAdded += value; }
            remove { rowHeaderFieldRangeAdded -= value; }
        }
        public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldRemoved
        {
            add { rowHeaderFieldRemoved += value; }
            remove { rowHeaderFieldRemoved -= value; }
        }
        public event EventHandler<SheetRowHeaderEventArgs> RowHeaderFieldHeightChanged
        {
            add { rowHeaderFieldHeightChanged += value; }
            remove { rowHeaderFieldHeightChanged -= value; }
        }
        public event EventHandler<SheetCellCancelEventArgs> ValidateSelectedRegionProtection
        {
            add { validateSelectedRegionProtection += value; }
            remove { validateSelectedRegionProtection -= value; }
        }
        public event EventHandler SheetSaved
        {
            add { sheetSaved += value; }
            remove { sheetSaved -= value; }
        }
        #region constructor
        /// <summary>
        /// Builds a sheet tied to a database record. InitializeComponent must run before
        /// SheetInitialize so the components container exists before the children are set up.
        /// AddNew only checks whether the index is free and decides whether SaveToDb may be used;
        /// Modify loads the stored sheet. Index is assigned last in both cases.
        /// </summary>
        public Sheet(SheetAction action, int index, GarveVik.WinFormCtl.Shared.DataAccess.IDbManager dbManager, GarveVik.WinFormCtl.Shared.DataAccess.DbConnectionInfo cnnInfo)
        {
            //此调用是Windows.Forms窗体设计器所要求的
            InitializeComponent();
            //添加初始化代码
            SheetInitialize();

            switch (action)
            {
                case SheetAction.AddNew:
                    // CheckIndex has three kinds of result: -1 means the index is free, -2 means
                    // the database schema check failed, and any other value is the next free
                    // index, reported to the user. For example, asking for index 5 when 5 is taken
                    // might return 6.
                    int returnValue = CheckIndex(index, dbManager, cnnInfo);
                    // Saving is allowed only when the requested index is unused. Either failure
                    // case leaves allowSaveToDb false for the life of this instance, and a warning
                    // is shown.
                    if (returnValue == -1)
                    {
                        allowSaveToDb = true;
                    }
                    else
                    {
                        allowSaveToDb = false;
                        // A schema failure has no useful index to report, so it gets its own
                        // message. The else branch puts returnValue into the text as the suggested
                        // index.
                        if (returnValue == -2)
                        {
                            MessageBox.Show("数据库结构检验不正确，SaveToDb的方法将被禁用！", "Sheet构造函数", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("指定的索引已存在，SaveToDb的方法将被禁用，请重新指定索引号,下一个可用的索引号为" + returnValue + "！", "Sheet构造函数", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    break;

                // ReadFromDb runs before Index is set and before saving is enabled. Saving is
                // switched on without checking whether the read found a record.
                case SheetAction.Modify:
                    ReadFromDb(dbManager, cnnInfo, index);
                    allowSaveToDb = true;
                    break;
            }

            //初始化属性
            this.Index = index;
        }
        /// <summary>
        /// Parameterless constructor for the designer and for code that fills the sheet itself; it
        /// runs the same two initialisation steps as the others and leaves allowSaveToDb at its
        /// field default.
        /// </summary>
        public Sheet() {
            //此调用是Windows.Forms窗体设计器所要求的
            InitializeComponent();
            //添加任何初始化代码
            SheetInitialize();
        }

        /// <summary>
        /// Builds a sheet tied to a file. Modify reads the file named by name; AddNew starts blank.
        /// In both cases Name is then set to the given string, which calls UpdateSheetProperty if
        /// it differs from the current name.
        /// </summary>
        public Sheet(SheetAction action, string name)
        {
            //此调用是Windows.Forms窗体设计器所要求的
            InitializeComponent();

            //添加初始化代码
            SheetInitialize();

            // Any SheetAction value other than these two falls through with no read.
            switch (action)
            {
                case SheetAction.Modify:
                    ReadFromFile(name);
                    break;

                case SheetAction.AddNew:
                    break;
            }

            //初始化属性
            this.Name =  name;
        }


        #endregion


        /// <summary>
        /// Releases the clipboard manager and both datasets on every call, whatever the value of
        /// disposing. The designer's components container is released only on an explicit dispose.
        /// base.Dispose runs last so the children are still there while the owned objects are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The clipboard manager may have been supplied from outside through
            // CellMatrixClipboardManager; whichever instance is current at this point is the one
            // disposed.
            if (clipboardManager != null)
                clipboardManager.Dispose();
            if (dataSetSheet != null)
                dataSetSheet.Dispose();
            if (dataSetGrid != null)
                dataSetGrid.Dispose();

            // components is created in InitializeComponent, so it is null only if disposal happens
            // before construction finished.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
            
        }

        #region Component Designer generated code
        /// <summary>
        ///修改此方法的内容而不能使用代码编辑器
        /// </summary>
        private void InitializeComponent()
        {
            
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region public properties

        /// <summary>
        /// Changing the ID calls UpdateSheetProperty; setting the same value again does nothing.
        /// </summary>
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                if (id != value)
                {
                    id = value;
                    UpdateSheetProperty();
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                    UpdateSheetProperty();
                }
            }
        }

        /// <summary>
        /// Plain stored value: setting it does not relayout, repaint or call UpdateSheetProperty.
        /// </summary>
        public string UseSheetType
        {
            get
            {
                return useSheetType;
            }
            set
            {
                useSheetType = value;
            }
        }

        /// <summary>
        /// Copies the colour to the four cell-matrix zones but not to the grid layout panel or the
        /// headers, then invalidates so the sheet repaints. An unchanged value is ignored.
        /// </summary>
        [DefaultValue(KnownColor.Control)]
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                if (backColor != value)
                {
                    backColor = value;
                    this.reportHeader.BackColor = value;
                    this.reportFooter.BackColor = value;
                    this.pageHeader.BackColor = value;
                    this.pageFooter.BackColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Invalidates on every set, even when the colour is unchanged, because there is no
        /// equality check.
        /// </summary>
        [DefaultValue(KnownColor.ControlDark)]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A border change re-runs layout rather than only repainting, since it can change the
        /// space the children get.
        /// </summary>
        [DefaultValue(BorderStyle.FixedSingle)]
        public BorderStyle BorderStyle
        {
            get
            {
                return borderStyle;
            }
            set
            {
                if (borderStyle != value)
                {
                    borderStyle = value;
                    DoLayout();
                }
            }
        }

        /// <summary>
        /// Returns the column header's live collection, so adding or removing fields through it
        /// acts on the header directly.
        /// </summary>
        public ColumnHeaderFieldCollection ColumnHeaderFields
        {
            get
            {
                return this.columnHeader.Fields;
            }
        }

        /// <summary>
        /// Pass-through to the column header; the sheet keeps no copy of this flag.
        /// </summary>
        public bool EnableColumnHeaderContextMenu
        {
            get
            {
                return this.columnHeader.EnableContextMenu;
            }
            set
            {
                this.columnHeader.EnableContextMenu = value;
            }
        }

        #region ReportFooter.....................
        /// <summary>
        /// The report footer properties below forward to the report footer matrix; the page header,
        /// page footer and report header groups follow the same pattern for their own matrices.
        /// </summary>
        [DefaultValue(CellMatrixStyle.BindedControlDisabled)]
        public CellMatrixStyle ReportFooterCellMatrixStyle
        {
            get
            {
                return reportFooter.CellMatrixStyle;
            }
            set
            {
                reportFooter.CellMatrixStyle = value;
            }
        }

        public CellStyleCollection ReportFooterCellStyles
        {
            get
            {
                return reportFooter.CellStyles;
            }
        }

        /// <summary>
        /// Live collection of the report footer's cells; edits through it change the footer
        /// directly.
        /// </summary>
        public CellCollection ReportFooterCells
        {
            get
            {
                return reportFooter.Cells;
            }
        }

        /// <summary>
        /// Tag and text of the footer's in-cell text box editor. Hidden from the designer because
        /// they only mean something while a cell is being edited at run time.
        /// </summary>
        [Browsable(false)]
        public object ReportFooterCellTextBoxTag
        {
            get
            {
                return reportFooter.CellTextBoxTag;
            }
            set
            {
                reportFooter.CellTextBoxTag = value;
            }
        }

        [Browsable(false)]
        public string ReportFooterCellTextBoxText
        {
            get
            {
                return reportFooter.CellTextBoxText;
            }
            set
            {
                reportFooter.CellTextBoxText = value;
            }
        }

        /// <summary>
        /// Read-only views of the footer's in-cell combo box and date picker values.
        /// </summary>
        [Browsable(false)]
        public object ReportFooterCellComboBoxSelectedItem
        {
            get { return reportFooter.CellComboBoxSelectedItem; }
        }

        [Browsable(false)]
        public DateTime ReportFooterCellDateTimePickerValue
        {
            get { return reportFooter.CellDateTimePickerValue; }
        }

        /// <summary>
        /// Protection is held by the footer matrix itself, so the header and page zones each keep
        /// their own flag.
        /// </summary>
        public bool ReportFooterProtected
        {
            get
            {
                return reportFooter.Protected;
            }
            set
            {
                reportFooter.Protected = value;
            }
        }

        /// <summary>
        /// Row header fields belong to the separate row header control beside the footer, not to
        /// the footer matrix.
        /// </summary>
        public RowHeaderFieldCollection ReportFooterRowHeaderFields
        {
            get
            {
                return this.reportFooterRowHeader.Fields;
            }
        }

        /// <summary>
        /// Getting or setting the selected cell goes straight to the footer matrix; the sheet keeps
        /// no selection of its own.
        /// </summary>
        [Browsable(false)]
        public Cell ReportFooterSelectedCell
        {
            get
            {
                return reportFooter.SelectedCell;
            }
            set
            {
                reportFooter.SelectedCell = value;
            }
        }

        /// <summary>
        /// Each read asks the footer to gather the cells, or their styles, in its current selected
        /// region, so the result reflects the selection at the moment of the call.
        /// </summary>
        [Browsable(false)]
        public ReadOnlyCellCollection ReportFooterSelectedCells
        {
            get
            {
                return reportFooter.GetCellsInSelectedRegion();
            }
        }

        [Browsable(false)]
        public ReadOnlyCellStyleCollection ReportFooterSelectedCellStyles
        {
            get
            {
                return reportFooter.GetCellStylesInSelectedRegion();
            }
        }

        /// <summary>
        /// Each read builds a new CellMatrixRegion from the footer's four selection indices, given
        /// as top-left column, top-left row, bottom-right column, bottom-right row. The result is a
        /// snapshot and does not follow later changes to the selection.
        /// </summary>
        [Browsable(false)]
        public CellMatrixRegion ReportFooterSelectedRegion
        {
            get
            {
                return new CellMatrixRegion(reportFooter.selectedRegionTopLeftColumnIndex, reportFooter.selectedRegionTopLeftRowIndex, reportFooter.selectedRegionBottomRightColumnIndex, reportFooter.selectedRegionBottomRightRowIndex);
            }
        }

        #endregion ReportFooter.....................

        #region PageFooter.....................
        
        /// <summary>
        /// Active flags for the page zones, forwarded to each matrix; this setter changes only the
        /// page footer's flag.
        /// </summary>
        [Browsable(false)]
        public bool PageFooterActive
        {
            get
            {
                return pageFooter.Active;
            }
            set
            {
                pageFooter.Active = value;
            }
        }

        #endregion PageFooter.....................

        #region PageHeader.....................

        [Browsable(false)]
        public bool PageHeaderActive
        {
            get
            {
                return pageHeader.Active;
            }
            set
            {
                pageHeader.Active = value;
            }
        }

        #endregion PageHeader.....................

        #region ReportFooter.....................

        /// <summary>
        /// Setting this flag touches only the report footer; ReportHeaderActive is left as it was.
        /// </summary>
        [Browsable(false)]
        public bool ReportFooterActive
        {
            get
            {
                return reportFooter.Active;
            }
            set
            {
                reportFooter.Active = value;

                // Notice: 客户端可以指定ReportHeader和ReportFooter中的某一个为激活状态，或者都不激活。
            }
        }

        #endregion ReportFooter.....................

        #region ReportHeader.....................

        /// <summary>
        /// Setting this flag touches only the report header; ReportFooterActive is left as it was.
        /// </summary>
        [Browsable(false)]
        public bool ReportHeaderActive
        {
            get
            {
                return reportHeader.Active;
            }
            set
            {
                reportHeader.Active = value;

                // Notice: 客户端可以指定ReportHeader和ReportFooter中的某一个为激活状态，或者都不激活。
            }
        }

        /// <summary>
        /// From here to ReportHeaderSelectedRegion the report header properties mirror the report
        /// footer ones above, forwarding to the report header matrix.
        /// </summary>
        [DefaultValue(CellMatrixStyle.BindedControlDisabled)]
        public CellMatrixStyle ReportHeaderCellMatrixStyle
        {
            get
            {
                return reportHeader.CellMatrixStyle;
            }
            set
            {
                reportHeader.CellMatrixStyle = value;
            }
        }

        public CellStyleCollection ReportHeaderCellStyles
        {
            get
            {
                return reportHeader.CellStyles;
            }
        }
        
        public CellCollection ReportHeaderCells
        {
            get
            {
                return reportHeader.Cells;
            }
        }

        [Browsable(false)]
        public object ReportHeaderCellComboBoxSelectedItem
        {
            get { return reportHeader.CellComboBoxSelectedItem; }
        }

        [Browsable(false)]
        public DateTime ReportHeaderCellDateTimePickerValue
        {
            get { return reportHeader.CellDateTimePickerValue; }
        }

        public bool ReportHeaderProtected
        {
            get
            {
                return reportHeader.Protected;
            }
            set
            {
                reportHeader.Protected = value;
            }
        }

        /// <summary>
        /// View style is exposed only for the report header; the other zones have no matching
        /// property here.
        /// </summary>
        [Browsable(false)]
        public CellMatrixViewStyle ReportHeaderViewStyle
        {
            get
            {
                return reportHeader.ViewStyle;
            }
            set
            {
                reportHeader.ViewStyle = value;
            }
        }        
        
        /// <summary>
        /// Text placed before the row captions in the report header's row header.
        /// </summary>
        public string ReportHeaderRowHeaderCaptionPrefix
        {
            get
            {
                return this.reportHeaderRowHeader.CaptionPrefix;
            }
            set
            {
                // Refresh runs only when the prefix actually changes, so the captions are redrawn
                // with the new text.
                if (this.reportHeaderRowHeader.CaptionPrefix != value)
                {
                    this.reportHeaderRowHeader.CaptionPrefix = value;
                    this.reportHeaderRowHeader.Refresh();
                }
            }
        }
        
        /// <summary>
        /// Live collection of the report header row header's fields.
        /// </summary>
        public RowHeaderFieldCollection ReportHeaderRowHeaderFields
        {
            get
            {
                return this.reportHeaderRowHeader.Fields;
            }
        }

        [Browsable(false)]
        public object ReportHeaderCellTextBoxTag
        {
            get
            {
                return reportHeader.CellTextBoxTag;
            }
            set
            {
                reportHeader.CellTextBoxTag = value;
            }
        }

        [Browsable(false)]
        public string ReportHeaderCellTextBoxText
        {
            get
            {
                return reportHeader.CellTextBoxText;
            }
            set
            {
                reportHeader.CellTextBoxText = value;
            }
        }

        [Browsable(false)]
        public Cell ReportHeaderSelectedCell
        {
            get
            {
                return reportHeader.SelectedCell;
            }
            set
            {
                reportHeader.SelectedCell = value;
            }
        }

        [Browsable(false)]
        public ReadOnlyCellCollection ReportHeaderSelectedCells
        {
            get
            {
                return reportHeader.GetCellsInSelectedRegion();
            }
        }

        [Browsable(false)]
        public ReadOnlyCellStyleCollection ReportHeaderSelectedCellStyles
        {
            get
            {
                return reportHeader.GetCellStylesInSelectedRegion();
            }
        }

        [Browsable(false)]
        public CellMatrixRegion ReportHeaderSelectedRegion
        {
            get
            {
                return new CellMatrixRegion(reportHeader.selectedRegionTopLeftColumnIndex, reportHeader.selectedRegionTopLeftRowIndex, reportHeader.selectedRegionBottomRightColumnIndex, reportHeader.selectedRegionBottomRightRowIndex);
            }
        }

        #endregion ReportHeader.....................

        /// <summary>
        /// Column and row field collections of the grid layout panel, handed out live.
        /// </summary>
        public LayoutPanelColumnFieldCollection GridLayoutPanelColumnFields
        {
            get
            {
                return this.gridLayoutPanel.ColumnFields;
            }
        }

        public LayoutPanelRowFieldCollection GridLayoutPanelRowFields
        {
            get
            {
                return this.gridLayoutPanel.RowFields;
            }
        }

        public RowHeaderFieldCollection GridLayoutPanelRowHeaderFields
        {
            get
            {
                return this.gridLayoutPanelRowHeader.Fields;
            }
        }

        /// <summary>
        /// Exposes the grid layout panel's Controls as its grid collection, so grids are added to
        /// or removed from the panel directly.
        /// </summary>
        public LayoutPanelGridCollection Grids
        {
            get
            {
                return this.gridLayoutPanel.Controls;
            }
        }
        
        /// <summary>
        /// The corner's width is read back as the shared row header width. Setting it keeps every
        /// row header the same width so the zones line up under the corner.
        /// </summary>
        public int RowHeaderWidth
        {
            get
            {
                return this.corner.Width;
            }
            set
            {
                if (this.corner.Width != value)
                {
                    // The corner's first field is made one pixel narrower than the header; for
                    // example, a width of 80 gives that field 79. With no fields the corner is
                    // left alone.
                    if (this.corner.Fields.Count > 0)
                    {
                        this.corner.Fields[0].Width = value - 1;
                    }

                    // All five row headers get the same width before one layout pass places them.
                    this.reportHeaderRowHeader.Width = value;
                    this.pageHeaderRowHeader.Width = value;
                    this.gridLayoutPanelRowHeader.Width = value;
                    this.pageFooterRowHeader.Width = value;
                    this.reportFooterRowHeader.Width = value;

                    DoLayout();
                }
            }
        }
        
        /// <summary>
        /// Hiding the column header also hides the corner above the row headers, since the two
        /// share the top strip.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowColumnHeader
        {
            get
            {
                return this.showColumnHeader;
            }
            set
            {
                if (this.showColumnHeader != value)
                {
                    this.showColumnHeader = value;
                    // In design mode the column header and corner stay visible whatever the value,
                    // so they can still be edited; showColumnHeader still records the requested
                    // value.
                    this.columnHeader.Visible = value || this.DesignMode;
                    this.corner.Visible = value || this.DesignMode;
                    DoLayout();
                    UpdateSheetProperty();
                }
            }
        }
        
        /// <summary>
        /// Each zone's Show… setter hides the zone and its row header together, records the value
        /// in rowHeaderVisibleArray, then relayouts and calls UpdateSheetProperty. An unchanged
        /// value does nothing.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowReportFooter
        {
            get
            {
                return this.showReportFooter;
            }
            set
            {
                if (this.showReportFooter != value)
                {
                    this.showReportFooter = value;
                    this.reportFooter.Visible = value;
                    this.reportFooterRowHeader.Visible = value;

                    // Slots in rowHeaderVisibleArray, as set by these setters: 0 report header, 1
                    // page header, 2 grid layout panel, 3 page footer, 4 report footer.
                    this.rowHeaderVisibleArray[4] = value;

                    DoLayout();
                    UpdateSheetProperty();
                }
            }
        }
        
        [DefaultValue(true)]
        public bool ShowReportHeader
        {
            get
            {
                return this.showReportHeader;
            }
            set
            {
                if (this.showReportHeader != value)
                {
                    this.showReportHeader = value;
                    this.reportHeader.Visible = value;
                    this.reportHeaderRowHeader.Visible = value;

                    // Slot 0 is the report header.
                    this.rowHeaderVisibleArray[0] = value;

                    DoLayout();
                    UpdateSheetProperty();
                }
            }
        }
        
        /// <summary>
        /// Pushes the flag to the four cell-matrix zones only. There is no equality check,
        /// relayout, repaint or UpdateSheetProperty call here.
        /// </summary>
        public bool ShowGridLine
        {
            get
            {
                return this.showGridLine;
            }
            set
            {
                this.showGridLine = value;
                this.reportHeader.ShowGridLine = value;
                this.reportFooter.ShowGridLine = value;
                this.pageHeader.ShowGridLine = value;
                this.pageFooter.ShowGridLine = value;
            }
        }
        
        /// <summary>
        /// Uses the same pattern as the other zones, with slot 2 for the grid layout panel.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowGridLayoutPanel
        {
            get
            {
                return this.showGridLayoutPanel;
            }
            set
            {
                if (this.showGridLayoutPanel != value)
                {
                    this.showGridLayoutPanel = value;
                    this.gridLayoutPanel.Visible = value;
                    this.gridLayoutPanelRowHeader.Visible = value;

                    // Slot 2 is the grid layout panel.
                    this.rowHeaderVisibleArray[2] = value;

                    DoLayout();
                    UpdateSheetProperty();
                }
            }
        }
        
        [DefaultValue(true)]
        public bool ShowPageFooter
        {
            get
            {
                return this.showPageFooter;
            }
            set
            {
                if (this.showPageFooter != value)
                {
                    this.showPageFooter = value;
                    this.pageFooter.Visible = value;
                    this.pageFooterRowHeader.Visible = value;

                    // Slot 3 is the page footer.
                    this.rowHeaderVisibleArray[3] = value;

                    DoLayout();
                    UpdateSheetProperty();
                }
            }
        }
        
        [DefaultValue(true)]
        public bool ShowPageHeader
        {
            get
            {
                return this.showPageHeader;
            }
            set
            {
                if (this.showPageHeader != value)
                {
                    this.showPageHeader = value;
                    this.pageHeader.Visible = value;
                    this.pageHeaderRowHeader.Visible = value;

                    // Slot 1 is the page header.
                    this.rowHeaderVisibleArray[1] = value;

                    DoLayout();
                    UpdateSheetProperty();
                }
            }
        }
        
        /// <summary>
        /// Shows or hides all five row headers and the corner in one step. rowHeaderVisibleArray is
        /// not changed here.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowRowHeader
        {
            get
            {
                return this.showRowHeader;
            }
            set
            {
                if (this.showRowHeader != value)
                {
                    this.showRowHeader = value;
                    // Each row header is set from this flag alone, so turning row headers back on
                    // makes all five visible even if a zone was hidden through its own Show…
                    // property. Design mode keeps them visible, as with the column header.
                    this.reportHeaderRowHeader.Visible = value || this.DesignMode;
                    this.pageHeaderRowHeader.Visible = value || this.DesignMode;
                    this.gridLayoutPanelRowHeader.Visible = value || this.DesignMode;
                    this.pageFooterRowHeader.Visible = value || this.DesignMode;
                    this.reportFooterRowHeader.Visible = value || this.DesignMode;
                    this.corner.Visible = value || this.DesignMode;
                    DoLayout();
                    UpdateSheetProperty();
                }
            }
        }

        /// <summary>
        /// Passes the designer site down to the children so each can take part in design-time
        /// services.
        /// </summary>
        public override ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                if (base.Site != value)
                {
                    base.Site = value;
                    // The four cell-matrix zones also get DoSiteChanged after their Site is set;
                    // the grid layout panel gets only the Site.
                    this.reportHeader.Site = value;
                    this.reportHeader.DoSiteChanged();
                    this.reportFooter.Site = value;
                    this.reportFooter.DoSiteChanged();
                    this.gridLayoutPanel.Site = value;
                    this.pageHeader.Site = value;
                    this.pageHeader.DoSiteChanged();
                    this.pageFooter.Site = value;
                    this.pageFooter.DoSiteChanged();
                }
            }
        }
        
        /// <summary>
        /// Changing the maximum width recomputes the column header width only when the header is in
        /// AdjustToMaximumWidth mode; in other modes the value is stored for later.
        /// </summary>
        public int ColumnHeaderMaximumWidth
        {
            get
            {
                return this.columnHeader.MaximumWidth;
            }
            set
            {
                if (this.columnHeader.MaximumWidth != value)
                {
                    this.columnHeader.MaximumWidth = value;
                    // An unchanged value skips the recomputation.
                    if (this.columnHeader.WidthAdjustStyle == ColumnHeaderWidthAdjustStyle.AdjustToMaximumWidth)
                    {
                        this.columnHeader.SetColumnHeaderWidth();
                    }
                }
            }
        }

        /// <summary>
        /// 复制粘贴剪贴板管理，暂时修改为可读写属性以方便二次开发，以便于数据分析系统的开发。
        /// </summary>
        /// <remarks>
        /// 剪贴板管理 clipboardManager 对象会被共享，允许二次开发时改写，方便类似于数据分析系统的开发开发。
        /// </remarks>
        [Browsable(false)]
        public CellMatrixClipboardManager CellMatrixClipboardManager
        {
            // The sheet disposes whatever manager is current when it is disposed, including one
            // assigned through this setter.
            get
            {
                return this.clipboardManager;
            }
            set
            {
                if (this.clipboardManager != value)
                {
                    // A null value is ignored, so the sheet always keeps a manager once one has
                    // been set.
                    if (value != null)
                    {
                        this.clipboardManager = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Stored on the sheet rather than on the column header; a change re-runs layout, which
        /// places the column fields.
        /// </summary>
        [DefaultValue(SizeAdjustStyle.Percentage)]
        public SizeAdjustStyle ColumnHeaderFieldWidthAdjustStyle
        {
            get
            {
                return this.columnHeaderFieldWidthAdjustStyle;
            }
            set
            {
                if (this.columnHeaderFieldWidthAdjustStyle != value)
                {
                    this.columnHeaderFieldWidthAdjustStyle = value;
                    this.DoLayout();
                }
            }
        }
        /// <summary>
        /// Pass-through to the column header, with no relayout.
        /// </summary>
        [DefaultValue(true)]
        public bool ColumnHeaderFieldWidthAdjustable
        {
            get
            {
                return this.columnHeader.FieldWidthAdjustable;
            }
            set
            {
                this.columnHeader.FieldWidthAdjustable = value;
            }
        }

        /// <summary>
        /// The corner's height is kept equal to the column header's so the top strip lines up, then
        /// layout runs once.
        /// </summary>
        public int ColumnHeaderHeight
        {
            get
            {
                return this.columnHeader.Height;
            }
            set
            {
                if (this.columnHeader.Height != value)
                {
                    this.columnHeader.Height = value;
                    // Set before DoLayout so the layout pass sees both heights.
                    this.corner.Height = value;
                    this.DoLayout();
                }
            }
        }

        /// <summary>
        /// Forwards to the column header. Switching to AdjustToMaximumWidth with no positive
        /// maximum first seeds one from the current fields.
        /// </summary>
        [DefaultValue(ColumnHeaderWidthAdjustStyle.FixToTotalFieldWidth)]
        public ColumnHeaderWidthAdjustStyle ColumnHeaderWidthAdjustStyle
        {
            get
            {
                return this.columnHeader.WidthAdjustStyle;
            }
            set
            {
                if (this.columnHeader.WidthAdjustStyle != value)
                {
                    // The maximum is seeded before the style is switched, so the header never runs
                    // in that mode with a maximum of zero or less.
                    if ((value == ColumnHeaderWidthAdjustStyle.AdjustToMaximumWidth) && (this.columnHeader.MaximumWidth <= 0))
                    {
                        // The total field width is cast to int, which truncates the fraction; for
                        // example, 120.5 + 80 gives 200. This writes the header directly, so the
                        // SetColumnHeaderWidth call in ColumnHeaderMaximumWidth does not run here.
                        this.columnHeader.MaximumWidth = (int)this.columnHeader.Fields.TotalFieldWidth();
                    }
                    this.columnHeader.WidthAdjustStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Affects only the report header's row header; the page header's row header is not
        /// changed.
        /// </summary>
        [DefaultValue(true)]
        public bool HeaderRowFieldHeightAdjustable
        {
            get
            {
                return this.reportHeaderRowHeader.FieldHeightAdjustable;
            }
            set
            {
                this.reportHeaderRowHeader.FieldHeightAdjustable = value;
            }
        }
        /// <summary>
        /// Affects only the report footer's row header; the page footer's row header is not
        /// changed.
        /// </summary>
        [DefaultValue(true)]
        public bool FooterRowFieldHeightAdjustable
        {
            get
            {
                return this.reportFooterRowHeader.FieldHeightAdjustable;
            }
            set
            {
                this.reportFooterRowHeader.FieldHeightAdjustable = value;
            }
        }

        #region PageFooter.....................

        /// <summary>
        /// From here the page footer properties mirror the report footer ones, forwarding to the
        /// page footer matrix.
        /// </summary>
        [DefaultValue(CellMatrixStyle.BindedControlDisabled)]
        public CellMatrixStyle PageFooterCellMatrixStyle
        {
            get
            {
                return pageFooter.CellMatrixStyle;
            }
            set
            {
                pageFooter.CellMatrixStyle = value;
            }
        }

        public CellStyleCollection PageFooterCellStyles
        {
            get
            {
                return pageFooter.CellStyles;
            }
        }

        public CellCollection PageFooterCells
        {
            get
            {
                return pageFooter.Cells;
            }
        }

        [Browsable(false)]
        public object PageFooterCellTextBoxTag
        {
            get
            {
                return pageFooter.CellTextBoxTag;
            }
            set
            {
                pageFooter.CellTextBoxTag = value;
            }
        }

        [Browsable(false)]
        public string PageFooterCellTextBoxText
        {
            get
            {
                return pageFooter.CellTextBoxText;
            }
            set
            {
                pageFooter.CellTextBoxText = value;
            }
        }

        [Browsable(false)]
        public object PageFooterCellComboBoxSelectedItem
        {
            get { return pageFooter.CellComboBoxSelectedItem; }
        }

        [Browsable(false)]
        public DateTime PageFooterCellDateTimePickerValue
        {
            get { return pageFooter.CellDateTimePickerValue; }
        }

        /// <summary>
        /// Page footer protection is independent of the other zones' flags.
        /// </summary>
        public bool PageFooterProtected
        {
            get
            {
                return pageFooter.Protected;
            }
            set
            {
                pageFooter.Protected = value;
            }
        }

        /// <summary>
        /// Fields of the row header beside the page footer.
        /// </summary>
        public RowHeaderFieldCollection PageFooterRowHeaderFields
        {
            get
            {
                return this.pageFooterRowHeader.Fields;
            }
        }

        [Browsable(false)]
        public Cell PageFooterSelectedCell
        {
            get
            {
                return pageFooter.SelectedCell;
            }
            set
            {
                pageFooter.SelectedCell = value;
            }
        }

        [Browsable(false)]
        public ReadOnlyCellCollection PageFooterSelectedCells
        {
            get
            {
                return pageFooter.GetCellsInSelectedRegion();
            }
        }

        [Browsable(false)]
        public ReadOnlyCellStyleCollection PageFooterSelectedCellStyles
        {
            get
            {
                return pageFooter.GetCellStylesInSelectedRegion();
            }
        }

        /// <summary>
        /// Like the other zones, each read builds a new region snapshot from the page footer's
        /// selection indices.
        /// </summary>
        [Browsable(false)]
        public CellMatrixRegion PageFooterSelectedRegion
        {
            get
            {
                return new CellMatrixRegion(pageFooter.selectedRegionTopLeftColumnIndex, pageFooter.selectedRegionTopLeftRowIndex, pageFooter.selectedRegionBottomRightColumnIndex, pageFooter.selectedRegionBottomRightRowIndex);
            }
        }

        #endregion PageFooter.....................

        #region PageHeader.....................
        
        /// <summary>
        /// The page header properties below mirror the page footer ones, forwarding to the page
        /// header matrix.
        /// </summary>
        public CellCollection PageHeaderCells
        {
            get
            {
                return pageHeader.Cells;
            }
        }

        [Browsable(false)]
        public object PageHeaderCellTextBoxTag
        {
            get
            {
                return pageHeader.CellTextBoxTag;
            }
            set
            {
                pageHeader.CellTextBoxTag = value;
            }
        }

        [Browsable(false)]
        public string PageHeaderCellTextBoxText
        {
            get
            {
                return pageHeader.CellTextBoxText;
            }
            set
            {
                pageHeader.CellTextBoxText = value;
            }
        }

        [Browsable(false)]
        public object PageHeaderCellComboBoxSelectedItem
        {
            get { return pageHeader.CellComboBoxSelectedItem; }
        }

        [Browsable(false)]
        public DateTime PageHeaderCellDateTimePickerValue
        {
            get { return pageHeader.CellDateTimePickerValue; }
        }

        /// <summary>
        /// The default matches the other zones' matrix style.
        /// </summary>
        [DefaultValue(CellMatrixStyle.BindedControlDisabled)]
        public CellMatrixStyle PageHeaderCellMatrixStyle
        {
            get
            {
                return pageHeader.CellMatrixStyle;
            }
            set
            {
                pageHeader.CellMatrixStyle = value;
            }
        }

        public CellStyleCollection PageHeaderCellStyles
        {
            get
            {
                return pageHeader.CellStyles;
            }
        }

        public bool PageHeaderProtected
        {
            get
            {
                return pageHeader.Protected;
            }
            set
            {
                pageHeader.Protected = value;
            }
        }

        public RowHeaderFieldCollection PageHeaderRowHeaderFields
        {
            get
            {
                return this.pageHeaderRowHeader.Fields;
            }
        }

        [Browsable(false)]
        public Cell PageHeaderSelectedCell
        {
            get
            {
                return pageHeader.SelectedCell;
            }
            set
            {
                pageHeader.SelectedCell = value;
            }
        }

        [Browsable(false)]
        public ReadOnlyCellCollection PageHeaderSelectedCells
        {
            get
            {
                return pageHeader.GetCellsInSelectedRegion();
            }
        }

        [Browsable(false)]
        public ReadOnlyCellStyleCollection PageHeaderSelectedCellStyles
        {
            get
            {
                return pageHeader.GetCellStylesInSelectedRegion();
            }
        }

        [Browsable(false)]
        public CellMatrixRegion PageHeaderSelectedRegion
        {
            get
            {
                return new CellMatrixRegion(pageHeader.selectedRegionTopLeftColumnIndex, pageHeader.selectedRegionTopLeftRowIndex, pageHeader.selectedRegionBottomRightColumnIndex, pageHeader.selectedRegionBottomRightRowIndex);
            }
        }

        #endregion PageHeader.....................
        #endregion

        #region internal properties
        /// <summary>
        /// Changing the index calls UpdateSheetProperty; the database constructor assigns it after
        /// loading or checking.
        /// </summary>
        internal int Index
        {
            get
            {
                return index;
            }
            set
            {
                if (index != value)
                {
                    index = value;
                    UpdateSheetProperty();
                }
            }
        }

        /// <summary>
        /// The sheet owns both datasets and disposes them in Dispose, so callers must not keep
        /// using them after the sheet is disposed.
        /// </summary>
        internal System.Data.DataSet DataSetSheet
        {
            get { return dataSetSheet; }
        }

        internal System.Data.DataSet DataSetGrid
        {
            get { return dataSetGrid; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Runs the column header's Append menu action as though it had been clicked, with the
        /// sheet as sender.
        /// </summary>
        public void AppendColumnHeaderField()
        {
            this.columnHeader.PerformContextMenuAppendClick(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// The zone commands use separate if statements, so exactly one branch runs for each of the
        /// four zone values. Any other zone value, such as the grid area, does nothing.
        /// </summary>
        public void AppendRowHeaderField(SheetZone zone)
        {
            if (zone == SheetZone.ReportHeader)
            {
                this.reportHeaderRowHeader.PerformContextMenuAppendClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.ReportFooter)
            {
                this.reportFooterRowHeader.PerformContextMenuAppendClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageHeader)
            {
                this.pageHeaderRowHeader.PerformContextMenuAppendClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageFooter)
            {
                this.pageFooterRowHeader.PerformContextMenuAppendClick(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Clears the cells in the chosen zone's current selected region.
        /// </summary>
        public void ClearCells(SheetZone zone)
        {
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.ClearCellsInSelectedRegion();
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.ClearCellsInSelectedRegion();
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.ClearCellsInSelectedRegion();
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.ClearCellsInSelectedRegion();
            }
        }
        
        /// <summary>
        /// Copy and cut run through each matrix's own methods, which work on that zone's selection.
        /// </summary>
        public void CopyCells(SheetZone zone)
        {
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.CopyCells();
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.CopyCells();
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.CopyCells();
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.CopyCells();
            }
        }
        
        /// <summary>
        /// The matrix creates or returns a cell for its selected region, and that cell becomes the
        /// zone's selected cell.
        /// </summary>
        public void CreateCellInSelectedRegion(SheetZone zone)
        {
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.SelectedCell = reportHeader.CreateAndGetCellInSelectedRegion();
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.SelectedCell = reportFooter.CreateAndGetCellInSelectedRegion();
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.SelectedCell = pageHeader.CreateAndGetCellInSelectedRegion();
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.SelectedCell = pageFooter.CreateAndGetCellInSelectedRegion();
            }
        }

        /// <summary>
        /// Cut works on the selection of the chosen zone only.
        /// </summary>
        public void CutCells(SheetZone zone)
        {
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.CutCells();
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.CutCells();
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.CutCells();
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.CutCells();
            }
        }
        
        /// <summary>
        /// Deletes a stored sheet by index without building a control. Returns false if the
        /// connection info is null, if the schema check fails, if no sheet has that index, or if
        /// the delete call fails. The user is warned in the middle two cases.
        /// </summary>
        public static bool DeleteSheet(int index, GarveVik.WinFormCtl.Shared.DataAccess.IDbManager dbManager, GarveVik.WinFormCtl.Shared.DataAccess.DbConnectionInfo cnnInfo)
        {
            // A null connection returns false at once with no message.
            if (cnnInfo == null)
            {
                return false;
            }
            // -2 is the schema-failure code, so starting with it makes a failed ValidateSchema
            // fall into the first warning branch.
            int tmp = -2;

            // An unexpected database type only triggers a warning; execution goes on to the schema
            // check.
            if ((cnnInfo.DatabaseType != DatabaseType.Unknow) && (cnnInfo.DatabaseType != DatabaseType.Oracle) && (cnnInfo.DatabaseType != DatabaseType.SqlServer))
            {
                MessageBox.Show("数据库连接信息中的数据库类型不正确，请重新设置！", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The index is checked only after the expected DataSet layout has been validated
            // against the database through dbManager.
            if (GarveVik.WinFormCtl.Windows.Forms.Fundamental.ValidateSchema(DataAccessSheet.GetDataSet(), dbManager))
            {
                tmp = DataAccessSheet.CheckIndex(index, cnnInfo);
            }
            // -2 means schema failure and -1 means no sheet with this index; any other value means
            // it exists and the delete goes ahead.
            if (tmp == -2)
            {
                MessageBox.Show("数据库结构检验不正确！", "Sheet.DeleteSheet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (tmp == -1)
            {
                MessageBox.Show("索引号为" + index + "的Sheet不存在！", "Sheet.DeleteSheet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The result of the data-access delete is returned unchanged as true or false.
            if (DataAccessSheet.Delete(index, dbManager, cnnInfo)) return true;
            return false;
        }

        /// <summary>
        /// Runs the column header's Delete menu action as though it had been clicked; which field
        /// it removes is decided by the column header.
        /// </summary>
        public void DeleteColumnHeaderField()
        {
            this.columnHeader.PerformContextMenuDeleteClick();
        }

        #endregion
    }
    #endregion
}
