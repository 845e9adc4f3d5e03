/*
 * Fills the cell-format dialog from the current selection and then shows it modally. DoFormatCells
 * lets BeforeFormatCell subscribers cancel the request or restrict editing, collects the cells and
 * cell styles in the selected region, and builds the dialog only when none exists or the old one
 * was disposed. It then runs a fixed series of getters. Each getter reduces one property across
 * the selection by comparing every item with the first, and shows either the shared value or an
 * indeterminate state (index -1, empty text or CheckState.Indeterminate) when any item differs.
 * Later getters read the cmbBindedControlType.SelectedIndex that an earlier getter set, so the
 * call order matters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms {
	public partial class CellMatrix : InnerControlBase {
		/// <summary>
		/// The event can cancel this outright. Otherwise the dialog is always shown modally, even
		/// when a NullReferenceException stops the fill part way, because the catch only reports
		/// the exception and falls through to ShowDialog.
		/// </summary>
		private void DoFormatCells() {
			// Set only when the form is created in this call, so event handlers are hooked once
			// per form instance; hooking again on every reuse would attach each handler a second
			// time and run it twice.
			bool createCellFormInstance = false;
			// Starts from this type's own defaults. Only a BeforeFormatCell subscriber can change
			// the five edit permissions, and each getter below that takes this object reads them.
			CellMatrixEditableCellProperty parentEditableCellProperty = new CellMatrixEditableCellProperty();
			if(BeforeFormatCell != null) {
				CellMatrixCancelFormatEventArgs e = new CellMatrixCancelFormatEventArgs();
				e.cellMatrix = this;
				// Subscribers receive args whose cellMatrix points back here, and they can set
				// Cancel or adjust EditableCellProperty before anything is read or shown.
				BeforeFormatCell(this, e);
				if(e.Cancel) {
					// Returning here leaves the dialog untouched and unshown, because nothing else
					// in this method has run yet.
					return;
				}
				// Only these five flags are copied out of the args; the args object itself is not
				// kept past this block.
				parentEditableCellProperty.AllowEditDataBind = e.EditableCellProperty.AllowEditDataBind;
				parentEditableCellProperty.AllowEditDataType = e.EditableCellProperty.AllowEditDataType;
				parentEditableCellProperty.AllowEditFormatType = e.EditableCellProperty.AllowEditFormatType;
				parentEditableCellProperty.AllowEditMerge = e.EditableCellProperty.AllowEditMerge;
				parentEditableCellProperty.AllowEditName = e.EditableCellProperty.AllowEditName;
			}
			// Cells and styles are gathered separately. DoFormatCellsGetAutoWrap falls back to the
			// styles when the cell list is empty, and DoFormatCellsGetBackColor reads only the
			// styles.
			ReadOnlyCellCollection cellsTemp = GetCellsInSelectedRegion();
			ReadOnlyCellStyleCollection cellStylesTemp = GetCellStylesInSelectedRegion();
			try {
				// A form closed after ShowDialog is hidden rather than disposed, so it can be
				// reused. Because of that reuse, any control a getter does not set keeps whatever
				// it showed the last time the dialog was open.
				if(cellForm == null) { // 每个 CellMatrix 只用一个窗口，不用每次重新生成一个。
					createCellFormInstance = true;
					InitializeCellMatrixForm();
				} else {
					if(cellForm.IsDisposed) { // 每个 CellMatrix 只用一个窗口，不用每次重新生成一个。
						createCellFormInstance = true;
						InitializeCellMatrixForm();
					}
				}

				// 初始化单元线，初始化（边框）的可用性
				if(selectedRegionTopLeftColumnIndex == selectedRegionBottomRightColumnIndex
					 && selectedRegionTopLeftRowIndex == selectedRegionBottomRightRowIndex) { // 只选择一个单元（SingleColumnSingleRow）
					// The region shape decides which inner-border controls make sense: a single
					// row has no horizontal middle line, and a single column has no vertical one.
					cellBorderPanel.CellStructure = CellSelection.SingleColumnSingleRow;
					// (内部边框)不可用
					cellForm.chkHMiddleLine.Enabled = false;
					cellForm.chkVMiddleLine.Enabled = false;
					// A single cell has no inner edges, so both middle-line boxes and the
					// inner-border button are turned off.
					cellForm.btnInnerBorder.Enabled = false;
				} else if(selectedRegionTopLeftColumnIndex == selectedRegionBottomRightColumnIndex
									&& selectedRegionTopLeftRowIndex != selectedRegionBottomRightRowIndex) { // 选择连续的单列多行区域（SingleColumnMultiRow）
					cellBorderPanel.CellStructure = CellSelection.SingleColumnMultiRow;
					// 内部垂直线不可用
					cellForm.chkVMiddleLine.Enabled = false;
					// 水平内部线可用
					cellForm.chkHMiddleLine.Enabled = true;
				} else if(selectedRegionTopLeftColumnIndex != selectedRegionBottomRightColumnIndex
									&& selectedRegionTopLeftRowIndex == selectedRegionBottomRightRowIndex) { // 选择连续的单行多列区域（SingleRowMultiColumn）
					// For instance, rows 4 to 4 with columns 2 to 6 lands here: the rows are equal
					// and the columns differ.
					cellBorderPanel.CellStructure = CellSelection.SingleRowMultiColumn;
					// 内部水平线不可用
					cellForm.chkHMiddleLine.Enabled = false;
					// 垂直内部线可用
					cellForm.chkVMiddleLine.Enabled = true;
				} else { // 选择连续的多行多列区域（MultiColumnMultiRow）
					// Only a region at least two cells high and two cells wide enables every
					// inner-border control.
					cellBorderPanel.CellStructure = CellSelection.MultiColumnMultiRow;
					// 内部水平线可用
					cellForm.chkHMiddleLine.Enabled = true;
					// 内部垂直线可用
					cellForm.chkVMiddleLine.Enabled = true;
					// 内部边框可用
					cellForm.btnInnerBorder.Enabled = true;
				}
				// 如果只有一个单元被选中
				if(cellsTemp.Count == 1 && cellsTemp[0].Range.LeftColumnIndex == selectedRegionTopLeftColumnIndex
					 && cellsTemp[0].Range.RightColumnIndex == selectedRegionBottomRightColumnIndex && cellsTemp[0].Range.TopRowIndex == selectedRegionTopLeftRowIndex
					 && cellsTemp[0].Range.BottomRowIndex == selectedRegionBottomRightRowIndex) {
					// 内部水平线，垂直线，边框不可用
					cellForm.chkHMiddleLine.Enabled = false;
					// The surrounding check catches a selection that is exactly one merged cell.
					// For example, a cell merged over rows 1–3 and columns 0–1, selected alone,
					// reaches the MultiColumnMultiRow branch above but has no inner edges, so its
					// inner controls are turned back off.
					cellForm.chkVMiddleLine.Enabled = false;
					cellForm.btnInnerBorder.Enabled = false;
				}
				// 绑定相关
				if(parentEditableCellProperty.AllowEditDataBind) {
					// These enable states are set before the getters run.
					// DoFormatCellsGetBindedControlType and
					// DoFormatCellsGetBindedControlTypeGridTextBoxStyle turn their controls off
					// again when AllowEditDataBind is false.
					cellForm.cmbCellType.Enabled = true;
					cellForm.cmbBindedControlType.Enabled = true;
					cellForm.txtBindText.Enabled = true;
					cellForm.panelBindedControlProperty.Enabled = true;
					cellForm.chkEnabled.Enabled = true;
					cellForm.chkVisible.Enabled = true;
				} else {
					cellForm.cmbCellType.Enabled = false;
					cellForm.cmbBindedControlType.Enabled = false;
					cellForm.txtBindText.Enabled = false;
					cellForm.panelBindedControlProperty.Enabled = false;
					cellForm.chkEnabled.Enabled = false;
					cellForm.chkVisible.Enabled = false;
				}
				// 得到启用，显示
				DoFormatCellsGetEnabled(cellsTemp);
				DoFormatCellsGetVisible(cellsTemp);
				// 得到类别
				DoFormatCellsGetType(cellsTemp, parentEditableCellProperty);
				#region 得到绑定的控制元件类别
				// Sets cmbBindedControlType.SelectedIndex. Every
				// DoFormatCellsGetBindedControlType* getter after this one reads that index to
				// decide whether to run at all (index >= 0) and which property panel applies (0,
				// 1, 2, 4 or 7).
				DoFormatCellsGetBindedControlType(cellsTemp, parentEditableCellProperty);
				// 得到不足补0
				DoFormatCellsGetBindedControlTypeFillUpVacanciesByZero(cellsTemp);
				// 得到CheckBoxStyle
				DoFormatCellsGetBindedControlTypeCheckBoxStyle(cellsTemp);
				// 得到ComboBoxStyle
				DoFormatCellsGetBindedControlTypeComboBoxStyle(cellsTemp);
				// 得到GridTextBoxStyle
				DoFormatCellsGetBindedControlTypeGridTextBoxStyle(cellsTemp, parentEditableCellProperty);
				// 得到题名
				DoFormatCellsGetBindedControlTypeDataBindCaption(cellsTemp);
				// 得到题名文字的水平位置
				DoFormatCellsGetBindedControlTypeDataBindCaptionHAlignment(cellsTemp);
				// 得到题名文字的垂直位置
				DoFormatCellsGetBindedControlTypeDataBindCaptionVAlignment(cellsTemp);
				// 得到题名文字区段占全部可用区域的百分比
				DoFormatCellsGetBindedControlTypeDataBindCaptionWidthPercentage(cellsTemp);
				// 得到 TabStop
				DoFormatCellsGetBindedControlTypeTabStop(cellsTemp);
				// 得到 TabIndex
				DoFormatCellsGetBindedControlTypeTabIndex(cellsTemp);
				#endregion 得到绑定的控制元件类别
				// 得到名称
				DoFormatCellsGetName(cellsTemp, cellStylesTemp, parentEditableCellProperty);
				// 得到数据类别 (第一个chkCollectable是否可见)
				bool dataTypeIndeterminate = DoFormatCellsGetControlDataType(cellsTemp, parentEditableCellProperty);
				#region 得到格式化类别
				// 得到格式化类别 cmbFormatType
				DoFormatCellsGetFormatType(cellsTemp, cellStylesTemp, parentEditableCellProperty);
				// 得到水平对齐HAlignment
				DoFormatCellsGetHorizontalAlignment(cellsTemp, cellStylesTemp);
				// 得到垂直对齐VAlignment
				DoFormatCellsGetVerticalAlignment(cellsTemp, cellStylesTemp);
				// 得到是否合并
				DoFormatCellsGetMerge(cellsTemp, parentEditableCellProperty);
				// 得到自动换行集合
				DoFormatCellsGetAutoWrap(cellsTemp, cellStylesTemp);
				// 得到缩放字体
				DoFormatCellsGetScaleFont(cellsTemp, cellStylesTemp);
				// 得到显示0
				DoFormatCellsGetShowZero(cellsTemp);
				#endregion 得到格式化类别
				// 得到清单型编辑属性(第一个chkCollectable是否可见)
				DoFormatCellsGetCollectable(dataTypeIndeterminate, cellsTemp);
				#region 得到所选单元格的字型、颜色、底色
				// The font getter takes both collections, while the two color getters after it
				// take only the styles.
				DoFormatCellsGetFont(cellsTemp, cellStylesTemp);
				DoFormatCellsGetFontColor(cellStylesTemp);
				DoFormatCellsGetBackColor(cellStylesTemp);
				#endregion 得到所选单元格的字型、颜色、底色
				// 得到边框集合
				DoFormatCellsGetBordersCoherence();
			} catch(NullReferenceException nullReferenceException) {
				// The exception is only reported. Execution continues to hook handlers and show
				// the dialog with whatever the getters had filled in before the failure.
				MessageBox.Show(nullReferenceException.Message + "\n" + nullReferenceException.StackTrace,
												"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// Only a newly created form gets handlers here; a reused form keeps the handlers
			// hooked when it was created.
			if(createCellFormInstance) {
				// 绑定 CellMatrixForm 事件处理方法
				HookCellFormEventHandler();
			}
			// Set before ShowDialog because ShowDialog blocks until the dialog closes, so code
			// that runs while the dialog is open can read this flag.
			cellFormIsVisible = true;
			cellForm.ShowDialog();
		}

		/// <summary>
		/// Uses the cells when any are selected, otherwise the styles; with no cells and no styles
		/// the result is Unchecked. For example, AutoWrap values true, true, false give
		/// Indeterminate as soon as the third value differs.
		/// </summary>
		private void DoFormatCellsGetAutoWrap(ReadOnlyCellCollection cellsTemp, ReadOnlyCellStyleCollection cellStylesTemp) {
			bool isIndeterminate = false;
			// 如果没有一个单元被选中
			if(cellsTemp.Count == 0) {
				// 如果样式数量大于 0
				if(cellStylesTemp.Count > 0) {
					// 记录第一个样式的是否换行属性
					bool chkAutoWrapChecked = cellStylesTemp[0].Format.AutoWrap;
					// Starts at 1 because index 0 is the reference, so a single style can never be
					// indeterminate.
					for(int i = 1; i < cellStylesTemp.Count; i++) {
						// 如果发现后面的任一单元是否换行属性不是与第一个单元的相同，则它们的共同属性是不确定的。
						if(cellStylesTemp[i].Format.AutoWrap != chkAutoWrapChecked) {
							cellForm.chkAutoWarp.CheckState = CheckState.Indeterminate;
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						if(chkAutoWrapChecked)
							cellForm.chkAutoWarp.CheckState = CheckState.Checked;
						else
							cellForm.chkAutoWarp.CheckState = CheckState.Unchecked;
					}
				}
					// 如果样式数量等于 0
				else {
					// Unchecked is shown when there is neither a cell nor a style to read.
					cellForm.chkAutoWarp.CheckState = CheckState.Unchecked;
					return;
				}
			}
				// 如果只有一个以上单元被选中
			else {
				// 记录第一个被选中的单元是否换行属性
				bool chkAutoWrapChecked = cellsTemp[0].Format.AutoWrap;
				// Once any cell is selected, the styles are ignored for this property, even if
				// they differ from the cells.
				for(int i = 1; i < cellsTemp.Count; i++) {
					// 如果发现后面的任一单元是否换行属性不是与第一个单元的相同，则它们的共同属性是不确定的。
					if(cellsTemp[i].Format.AutoWrap != chkAutoWrapChecked) {
						cellForm.chkAutoWarp.CheckState = CheckState.Indeterminate;
						isIndeterminate = true;
						break;
					}
				}
				if(!isIndeterminate) {
					if(chkAutoWrapChecked)
						cellForm.chkAutoWarp.CheckState = CheckState.Checked;
					else
						cellForm.chkAutoWarp.CheckState = CheckState.Unchecked;
				}
			}
		}

		/// <summary>
		/// Reads the background only from the styles. A uniform color shows as the text box's own
		/// background with empty text. Mixed colors show CellMatrix.INDETERMINATE_COLOR_TEXT on the
		/// Window color, and no styles gives empty text on the Window color.
		/// </summary>
		private void DoFormatCellsGetBackColor(ReadOnlyCellStyleCollection cellStylesTemp) {
			bool isIndeterminate = false;
			if(cellStylesTemp.Count == 0) {
				cellForm.txtBackColor.Text = String.Empty;
				cellForm.txtBackColor.BackColor = Color.FromKnownColor(KnownColor.Window);
				return;
			}
			// 记录第一个样式的底色
			Color backColor = cellStylesTemp[0].Format.BackColor;
			// Color equality compares the ARGB value together with the name and known-color state,
			// so two colors with the same ARGB that were created differently count as different
			// here.
			for(int i = 1; i < cellStylesTemp.Count; i++) {
				// 如果发现后面的任一单元格底色不是与第一个单元的相同，则它们的共同底色是不确定的。
				if(cellStylesTemp[i].Format.BackColor != backColor) {
					cellForm.txtBackColor.Text = CellMatrix.INDETERMINATE_COLOR_TEXT;
					cellForm.txtBackColor.BackColor = Color.FromKnownColor(KnownColor.Window);
					isIndeterminate = true;
					break;
				}
			}
			if(!isIndeterminate) {
				cellForm.txtBackColor.Text = String.Empty;
				cellForm.txtBackColor.BackColor = backColor;
			}
		}

		/// <summary>
		/// A uniform type is cast straight to an index, so the combo box items must stay in the
		/// same order as the values of CellBindedControlType. Mixed types give -1, which leaves the
		/// box blank.
		/// </summary>
		private void DoFormatCellsGetBindedControlType(ReadOnlyCellCollection cellsTemp, CellMatrixEditableCellProperty editableCellProperty) {
			bool isIndeterminate = false;
			// 如果没有被选到单元格就直接全部重置为预设值
			if(cellsTemp.Count == 0) {
				// Index 7 is one of the indexes
				// DoFormatCellsGetBindedControlTypeFillUpVacanciesByZero handles, so an empty
				// selection reaches that getter's defaults.
				cellForm.cmbBindedControlType.SelectedIndex = 7;
			}
				// 如果选择到单元格
			else {
				// 如果不包含空的单元格
				if(!this.SelectedRegionContainsEmptyCells()) {
					// 记录第一个被选中的单元格绑定的控制元件类别
					CellBindedControlType dataBindControlType = cellsTemp[0].DataBindControlType;
					for(int i = 1; i < cellsTemp.Count; i++) {
						// 如果发现后面的任一单元格并不是与第一个单元格的类别相同，则它们的类别共同属性是不确定的。
						if(cellsTemp[i].DataBindControlType != dataBindControlType) {
							cellForm.cmbBindedControlType.SelectedIndex = -1;
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						cellForm.cmbBindedControlType.SelectedIndex = (int)(dataBindControlType);
					}
				} else {
					// Empty cells in the region make the common type unknown even when the
					// selected cells agree. The box stays blank, and every later
					// DoFormatCellsGetBindedControlType* getter skips its work.
					cellForm.cmbBindedControlType.SelectedIndex = -1;
				}
			}
			// 如果该属性不可编辑，则停用之。
			if(!editableCellProperty.AllowEditDataBind) {
				// Repeats the disable done in DoFormatCells, so the box stays off when editing is
				// not allowed even if this getter runs on its own.
				cellForm.cmbBindedControlType.Enabled = false;
			}
		}

		/// <summary>
		/// Runs only when the bound type is index 0 and the panel's first control is a
		/// CheckBoxPropertyControl with the field set. cmbChecked uses 0 for true and 1 for false,
		/// so an empty selection defaults to false.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeCheckBoxStyle(ReadOnlyCellCollection cellsTemp) {
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果绑定的控制元件类别为选项键
				if(cellForm.cmbBindedControlType.SelectedIndex == 0) {
					// 如果没有任何被选到的CheckBox
					if(cellsTemp.Count == 0) {
						if(cellForm.panelBindedControlProperty.Controls.Count > 0
							 && cellForm.panelBindedControlProperty.Controls[0] is CheckBoxPropertyControl
							 && checkBoxPropertyControl != null) {
							checkBoxPropertyControl.cmbChecked.SelectedIndex = 1;
						}
					}
						// 如果有被选到的CheckBox
					else {
						// The comparison runs before the panel check, so mixed values are detected
						// even though they are written only when the panel holds the matching
						// control.
						bool isIndeterminate = false;
						// 记录第一个被选中的单元格其预设 Checked 属性是否为 True
						bool checked_ = cellsTemp[0].Checked;
						for(int i = 1; i < cellsTemp.Count; i++) {
							// 如果发现后面的任一单元格并不是与第一个单元格的 Checked 属性相同，则它们的 Checked 共同属性是不确定的。
							if(cellsTemp[i].Checked != checked_) {
								isIndeterminate = true;
								break;
							}
						}
						if(cellForm.panelBindedControlProperty.Controls.Count > 0
							 && cellForm.panelBindedControlProperty.Controls[0] is CheckBoxPropertyControl
							 && checkBoxPropertyControl != null) {
							if(isIndeterminate) {
								checkBoxPropertyControl.cmbChecked.SelectedIndex = -1;
							} else {
								// For example, three cells that all have Checked false give index
								// 1.
								checkBoxPropertyControl.cmbChecked.SelectedIndex = (checked_ ? 0 : 1);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs only for bound type index 1. The shared ComboBoxStyle is cast to an index, which
		/// matches the list only if its items follow the enum order (Simple, DropDown,
		/// DropDownList). An empty selection picks index 1.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeComboBoxStyle(ReadOnlyCellCollection cellsTemp) {
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果绑定的控制元件类别为下拉框
				if(cellForm.cmbBindedControlType.SelectedIndex == 1) {
					// 如果没有任何被选到的ComboBox
					if(cellsTemp.Count == 0) {
						if(cellForm.panelBindedControlProperty.Controls.Count > 0
							 && cellForm.panelBindedControlProperty.Controls[0] is ComboBoxPropertyControl
							 && comboBoxPropertyControl != null) {
							comboBoxPropertyControl.cmbStyle.SelectedIndex = 1;
						}
					}
						// 如果有被选到的ComboBox
					else {
						bool isIndeterminate = false;
						// 记录第一个被选中的单元格其预设 DataBindControlComboBoxStyle 属性
						ComboBoxStyle dataBindControlComboBoxStyle = cellsTemp[0].DataBindControlComboBoxStyle;
						for(int i = 1; i < cellsTemp.Count; i++) {
							// 如果发现后面的任一单元格并不是与第一个单元格的样式相同，则它们的 DataBindControlComboBoxStyle 共同属性是不确定的。
							if(cellsTemp[i].DataBindControlComboBoxStyle != dataBindControlComboBoxStyle) {
								isIndeterminate = true;
								break;
							}
						}
						if(cellForm.panelBindedControlProperty.Controls.Count > 0
							 && cellForm.panelBindedControlProperty.Controls[0] is ComboBoxPropertyControl
							 && comboBoxPropertyControl != null) {
							if(isIndeterminate) {
								comboBoxPropertyControl.cmbStyle.SelectedIndex = -1;
							} else {
								// For example, cells that all use DropDownList give index 2.
								comboBoxPropertyControl.cmbStyle.SelectedIndex = (int)(dataBindControlComboBoxStyle);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// An empty selection and mixed captions both clear the text box, so the dialog cannot tell
		/// a mixed caption from a blank one.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeDataBindCaption(ReadOnlyCellCollection cellsTemp) {
			bool isIndeterminate = false;
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果没有任何被选到的单元格
				if(cellsTemp.Count == 0) {
					cellForm.txtBindText.Text = "";
				}
					// 如果有被选到的单元格
				else {
					// 记录第一个被选中的单元格其预设 DataBindCaption 属性
					string dataBindCaption = cellsTemp[0].DataBindCaption;
					for(int i = 1; i < cellsTemp.Count; i++) {
						// 如果发现后面的任一单元格并不是与第一个单元格的 DataBindCaption 属性相同，则它们的 DataBindCaption 共同属性是不确定的。
						if(cellsTemp[i].DataBindCaption != dataBindCaption) {
							cellForm.txtBindText.Text = "";
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						cellForm.txtBindText.Text = dataBindCaption;
					}
				}
			}
		}

		/// <summary>
		/// StringAlignment has Near, Center and Far as 0, 1 and 2, so the cast and the
		/// empty-selection default of 1 rely on the combo items being listed in that order.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeDataBindCaptionHAlignment(ReadOnlyCellCollection cellsTemp) {
			bool isIndeterminate = false;
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果没有任何被选到的单元格
				if(cellsTemp.Count == 0) {
					// 设定为靠中
					cellForm.cmbBindTextHAlignment.SelectedIndex = 1;
				}
					// 如果有被选到的单元格
				else {
					// 记录第一个被选中的单元格预设 Format.BindTextHAlign 属性为何
					System.Drawing.StringAlignment bindTextHAlign = cellsTemp[0].Format.BindTextHAlign;
					for(int i = 1; i < cellsTemp.Count; i++) {
						// 如果发现后面的任一单元格并不是与第一个单元格的绑定文字水平位置相同，则它们的 BindTextHAlign 共同属性是不确定的。
						if(cellsTemp[i].Format.BindTextHAlign != bindTextHAlign) {
							cellForm.cmbBindTextHAlignment.SelectedIndex = -1;
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						cellForm.cmbBindTextHAlignment.SelectedIndex = (int)(bindTextHAlign);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as the horizontal version: index 1 for no cells, -1 when the
		/// values are mixed, and otherwise the enum value cast to an index.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeDataBindCaptionVAlignment(ReadOnlyCellCollection cellsTemp) {
			bool isIndeterminate = false;
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果没有任何被选到的单元格
				if(cellsTemp.Count == 0) {
					cellForm.cmbBindTextVAlignment.SelectedIndex = 1;
				}
					// 如果有被选到的单元格
				else {
					// 记录第一个被选中的单元格预设 Format.BindTextVAlign 属性为何
					VerticalAlignment bindTextVAlign = cellsTemp[0].Format.BindTextVAlign;
					for(int i = 1; i < cellsTemp.Count; i++) {
						// 如果发现后面的任一单元格并不是与第一个单元格的绑定文字垂直位置相同，则它们的 BindTextVAlign 共同属性是不确定的。
						if(cellsTemp[i].Format.BindTextVAlign != bindTextVAlign) {
							cellForm.cmbBindTextVAlignment.SelectedIndex = -1;
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						cellForm.cmbBindTextVAlignment.SelectedIndex = (int)(bindTextVAlign);
					}
				}
			}
		}

		/// <summary>
		/// Writes to this control's gridTextBoxDataBindCaptionWidth field rather than to a control
		/// on cellForm. Mixed values show 0 rather than a blank.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeDataBindCaptionWidthPercentage(ReadOnlyCellCollection cellsTemp) {
			bool isIndeterminate = false;
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果没有任何被选到的单元格
				if(cellsTemp.Count == 0) {
					// 设定为 50%
					this.gridTextBoxDataBindCaptionWidth.Text = DATABINDCAPTION_WIDTH_PERCENTAGE_DEFAULT.ToString();
				}
					// 如果有被选到的单元格
				else {
					// 记录第一个被选中的单元格预设 DataBindCaptionWidthPercentage 属性为何
					decimal dataBindCaptionWidthPercentage = cellsTemp[0].DataBindCaptionWidthPercentage;
					for(int i = 1; i < cellsTemp.Count; i++) {
						// 如果发现后面的任一单元格并不是与第一个单元格的题名宽度百分比相同，则它们的 DataBindCaptionWidthPercentage 共同属性是不确定的。
						if(cellsTemp[i].DataBindCaptionWidthPercentage != dataBindCaptionWidthPercentage) {
							// 设定为 0%
							this.gridTextBoxDataBindCaptionWidth.Text = (0).ToString();
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						// The stored value is scaled by DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM
						// and then truncated by the int cast, so a product of 49.8 shows as 49.
						this.gridTextBoxDataBindCaptionWidth.Text
							= ((int)(dataBindCaptionWidthPercentage
								 * CellMatrix.DATABINDCAPTION_WIDTH_PERCENTAGE_MAXIMUM)).ToString();
					}
				}
			}
		}

		/// <summary>
		/// Handles bound types 7, 4 and 2. A TextBoxPropertyControl supplies both the max-length
		/// box and the zero-fill box, a GridTextBoxPropertyControl supplies only txtMaxLength, and
		/// any other panel leaves both null so nothing is written.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeFillUpVacanciesByZero(ReadOnlyCellCollection cellsTemp) {
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				if(cellForm.cmbBindedControlType.SelectedIndex == 7
					 || cellForm.cmbBindedControlType.SelectedIndex == 4
					 || cellForm.cmbBindedControlType.SelectedIndex == 2) {
					TextBox txtMaxLength = null;
					CheckBox chkFillUpVacanciesByZero = null;
					// 如果选择的是 TextBox
					if(cellForm.panelBindedControlProperty.Controls.Count > 0
						 && cellForm.panelBindedControlProperty.Controls[0] is TextBoxPropertyControl
						 && textBoxPropertyControl != null) {
						txtMaxLength = textBoxPropertyControl.txtMaxLength;
						chkFillUpVacanciesByZero = textBoxPropertyControl.chkFillUpVacanciesByZero;
					}
					// 如果选择的是 GridTextBox
					if(cellForm.panelBindedControlProperty.Controls.Count > 0
						 && cellForm.panelBindedControlProperty.Controls[0] is GridTextBoxPropertyControl
						 && gridTextBoxPropertyControl != null) {
						txtMaxLength = gridTextBoxPropertyControl.txtMaxLength;
					}
					// 如果没有任何被选到的单元格
					if(cellsTemp.Count == 0) {
						// 设定为最大 32767
						if(txtMaxLength != null) {
							txtMaxLength.Text = (32767).ToString();
						}
						// 设定 不足补0 属性为未被选取
						if(chkFillUpVacanciesByZero != null) {
							chkFillUpVacanciesByZero.Checked = false;
						}
					}
						// 如果有被选到的单元格
					else {
						bool dataTypeChkFillUpVacanciesByZeroIsIndeterminate = false;
						bool isIndeterminate = false;
						// 记录第一个被选中的单元格预设 TextMaxLength 属性为何
						int fillUpVacanciesByZero = cellsTemp[0].TextMaxLength;
						// The local named fillUpVacanciesByZero holds TextMaxLength; the zero-fill
						// flag itself is compared separately further down.
						for(int i = 1; i < cellsTemp.Count; i++) {
							if(cellsTemp[i].TextMaxLength != fillUpVacanciesByZero) {
								isIndeterminate = true;
								break;
							}
						}
						// A mixed max length shows an empty box rather than a number.
						if(txtMaxLength != null) {
							if(isIndeterminate) {
								txtMaxLength.Text = String.Empty;
							} else {
								txtMaxLength.Text = fillUpVacanciesByZero.ToString();
							}
						}

						// 记录第一个被选中的单元格预设 FillUpVacanciesByZero 属性为何
						bool firstFillUpVacanciesByZero = cellsTemp[0].FillUpVacanciesByZero;
						for(int i = 1; i < cellsTemp.Count; i++) {
							// 如果发现后面的任一单元格并不是与第一个单元格的不足补 0 属性相同，则它们的 FillUpVacanciesByZero 共同属性是不确定的。
							if(cellsTemp[i].FillUpVacanciesByZero != firstFillUpVacanciesByZero) {
								dataTypeChkFillUpVacanciesByZeroIsIndeterminate = true;
								break;
							}
						}
						if(chkFillUpVacanciesByZero != null) {
							if(dataTypeChkFillUpVacanciesByZeroIsIndeterminate) {
								chkFillUpVacanciesByZero.CheckState = CheckState.Indeterminate;
							} else {
								// Setting Checked also sets CheckState to Checked or Unchecked,
								// which clears an Indeterminate state left over from an earlier
								// showing of the reused form.
								chkFillUpVacanciesByZero.Checked = firstFillUpVacanciesByZero;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs only for bound type index 2. It compares style, drop-down grid width and max
		/// drop-down items in three independent passes, so one mixed property does not blank the
		/// others.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeGridTextBoxStyle(ReadOnlyCellCollection cellsTemp,
																																		CellMatrixEditableCellProperty editableCellProperty) {
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果绑定的控制元件类别为GridTextBox
				if(cellForm.cmbBindedControlType.SelectedIndex == 2) {
					// 如果没有任何被选到的GridTextBox
					if(cellsTemp.Count == 0) {
						if(cellForm.panelBindedControlProperty.Controls.Count > 0
							 && cellForm.panelBindedControlProperty.Controls[0] is GridTextBoxPropertyControl
							 && gridTextBoxPropertyControl != null) {
							// With no cells selected, the defaults are style index 0, an empty
							// width and 8 items.
							gridTextBoxPropertyControl.cmbStyle.SelectedIndex = 0;
							gridTextBoxPropertyControl.txtDropDownGridWidth.Text = String.Empty;
							gridTextBoxPropertyControl.txtMaxDropDownItems.Text = (8).ToString();
						}
					}
						// 如果有被选到的 GridTextBox
					else {
						bool maxDropDownItemsIsIndeterminate = false;
						bool dropDownGridWidthIsIndeterminate = false;
						bool styleIsIndeterminate = false;
						// 记录第一个被选中的单元格其预设属性
						GridTextBoxStyle dataBindControlGridTextBoxStyle = cellsTemp[0].DataBindControlGridTextBoxStyle;
						int dataBindControlGridTextBoxDropDownGridWidth = cellsTemp[0].DataBindControlGridTextBoxDropDownGridWidth;
						int maxDropDownItems = cellsTemp[0].MaxDropDownItems;
						// Each loop stops at its first mismatch. For example, widths 120, 120, 90
						// set dropDownGridWidthIsIndeterminate at i = 2, while the style and item
						// count may still be shown.
						for(int i = 1; i < cellsTemp.Count; i++) {
							// 如果发现后面的任一单元格并不是与第一个单元格的属性相同，则它们的属性是不确定的。
							if(cellsTemp[i].DataBindControlGridTextBoxStyle != dataBindControlGridTextBoxStyle) {
								styleIsIndeterminate = true;
								break;
							}
						}
						for(int i = 1; i < cellsTemp.Count; i++) {
							// 如果发现后面的任一单元格并不是与第一个单元格的属性相同，则它们的属性是不确定的。
							if(cellsTemp[i].DataBindControlGridTextBoxDropDownGridWidth != dataBindControlGridTextBoxDropDownGridWidth) {
								dropDownGridWidthIsIndeterminate = true;
								break;
							}
						}
						for(int i = 1; i < cellsTemp.Count; i++) {
							// 如果发现后面的任一单元格并不是与第一个单元格的属性相同，则它们的属性是不确定的。
							if(cellsTemp[i].MaxDropDownItems != maxDropDownItems) {
								maxDropDownItemsIsIndeterminate = true;
								break;
							}
						}
						if(cellForm.panelBindedControlProperty.Controls.Count > 0
							 && cellForm.panelBindedControlProperty.Controls[0] is GridTextBoxPropertyControl
							 && gridTextBoxPropertyControl != null) {
							if(styleIsIndeterminate) {
								gridTextBoxPropertyControl.cmbStyle.SelectedIndex = -1;
							} else {
								gridTextBoxPropertyControl.cmbStyle.SelectedIndex = (int)(dataBindControlGridTextBoxStyle);
							}
							if(dropDownGridWidthIsIndeterminate) {
								gridTextBoxPropertyControl.txtDropDownGridWidth.Text = String.Empty;
							} else {
								gridTextBoxPropertyControl.txtDropDownGridWidth.Text = dataBindControlGridTextBoxDropDownGridWidth.ToString();
							}
							if(maxDropDownItemsIsIndeterminate) {
								gridTextBoxPropertyControl.txtMaxDropDownItems.Text = String.Empty;
							} else {
								gridTextBoxPropertyControl.txtMaxDropDownItems.Text = maxDropDownItems.ToString();
							}
						}
					}
				}
			}
			// 如果该属性不可编辑，则停用之
			if(!editableCellProperty.AllowEditDataBind) {
				// The whole panel is disabled after it has been filled, so its values stay visible
				// but cannot be changed when AllowEditDataBind is false.
				cellForm.panelBindedControlProperty.Enabled = false;
			}
		}

		/// <summary>
		/// With no selection, the box proposes one past GetMaxTabIndex(), so a maximum of 5 shows
		/// 6. One cell shows its own TabIndex. Several cells clear the box without changing its
		/// Enabled state.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeTabIndex(ReadOnlyCellCollection cellsTemp) {
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				if(cellsTemp.Count == 0) {
					cellForm.txtTabIndex.Enabled = true;
					cellForm.txtTabIndex.Text = (GetMaxTabIndex() + 1).ToString();
				} else if(cellsTemp.Count == 1) {
					cellForm.txtTabIndex.Enabled = true;
					cellForm.txtTabIndex.Text = cellsTemp[0].TabIndex.ToString();
				} else {
					cellForm.txtTabIndex.Clear();
				}
			}
		}

		/// <summary>
		/// cmbTabStop uses 0 for true and 1 for false. No cells defaults to 0, and mixed values
		/// give -1.
		/// </summary>
		private void DoFormatCellsGetBindedControlTypeTabStop(ReadOnlyCellCollection cellsTemp) {
			bool isIndeterminate = false;
			// 如果绑定的控制元件类别已经有被选到的地方
			if(cellForm.cmbBindedControlType.SelectedIndex >= 0) {
				// 如果没有任何被选到的单元格
				if(cellsTemp.Count == 0) {
					// 设定为 True
					cellForm.cmbTabStop.SelectedIndex = 0;
				}
					// 如果有被选到的单元格
				else {
					// 记录第一个被选中的单元格预设 TabStop 属性是否为 True
					bool firstTabStop = cellsTemp[0].TabStop;
					for(int i = 1; i < cellsTemp.Count; i++) {
						// 如果发现后面的任一单元格并不是与第一个单元格的 TabStop 属性相同，则它们的 TabStop 共同属性是不确定的。
						if(cellsTemp[i].TabStop != firstTabStop) {
							cellForm.cmbTabStop.SelectedIndex = -1;
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						if(firstTabStop) {
							cellForm.cmbTabStop.SelectedIndex = 0;
						} else {
							cellForm.cmbTabStop.SelectedIndex = 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Works from the selectedRegion* bounds rather than the collected cells. Vertical lines
		/// are queried one column at a time across the row span, and horizontal lines one row at a
		/// time across the column span.
		/// </summary>
		private void DoFormatCellsGetBordersCoherence() {
			// 以选取区域的最上一列(selectedRegionTopLeftRowIndex)与第一行(selectedRegionTopLeftColumnIndex)交点
			// 为开始，判断“是”或“否”有左边线。
			CellLinesCoherence cellVerticalLinesCoherence
				= GetCellVerticalLinesCoherence(PositionType.West, selectedRegionTopLeftRowIndex, selectedRegionBottomRightRowIndex,
				selectedRegionTopLeftColumnIndex);
			// Each outer edge copies HasLine into both the check box and the preview, and copies
			// the indeterminate state, dash style, width and color into the preview only.
			cellForm.chkLeftBorder.Checked = cellVerticalLinesCoherence.HasLine;
			cellBorderPanel.DrawLeftBorder = cellVerticalLinesCoherence.HasLine;
			cellBorderPanel.LeftBorderIndeterminate = cellVerticalLinesCoherence.LineIndeterminate;
			cellBorderPanel.LeftBorderDashStyle = cellVerticalLinesCoherence.LineDashStyle;
			cellBorderPanel.LeftBorderWidth = cellVerticalLinesCoherence.LineWidth;
			cellBorderPanel.LeftBorderColor = cellVerticalLinesCoherence.LineColor;
			// 以选取区域的最上一列(selectedRegionTopLeftRowIndex)与最后一行(selectedRegionBottomRightColumnIndex)交点
			// 为开始，判断“是”或“否”有右边线。
			cellVerticalLinesCoherence
				= GetCellVerticalLinesCoherence(PositionType.East, selectedRegionTopLeftRowIndex,
				selectedRegionBottomRightRowIndex,
				selectedRegionBottomRightColumnIndex);
			cellForm.chkRightBorder.Checked = cellVerticalLinesCoherence.HasLine;
			cellBorderPanel.DrawRightBorder = cellVerticalLinesCoherence.HasLine;
			cellBorderPanel.RightBorderIndeterminate = cellVerticalLinesCoherence.LineIndeterminate;
			cellBorderPanel.RightBorderDashStyle = cellVerticalLinesCoherence.LineDashStyle;
			cellBorderPanel.RightBorderWidth = cellVerticalLinesCoherence.LineWidth;
			cellBorderPanel.RightBorderColor = cellVerticalLinesCoherence.LineColor;
			// 以选取区域的最上一列(selectedRegionTopLeftRowIndex)与第一行(selectedRegionTopLeftColumnIndex)交点
			// 为开始，判断“是”或“否”有上边线。
			CellLinesCoherence cellHorizontalLinesCoherence
				= GetCellHorizontalLinesCoherence(PositionType.North, selectedRegionTopLeftRowIndex, selectedRegionTopLeftColumnIndex,
				selectedRegionBottomRightColumnIndex);
			cellForm.chkTopBorder.Checked = cellHorizontalLinesCoherence.HasLine;
			cellBorderPanel.DrawTopBorder = cellHorizontalLinesCoherence.HasLine;
			cellBorderPanel.TopBorderIndeterminate = cellHorizontalLinesCoherence.LineIndeterminate;
			cellBorderPanel.TopBorderDashStyle = cellHorizontalLinesCoherence.LineDashStyle;
			cellBorderPanel.TopBorderWidth = cellHorizontalLinesCoherence.LineWidth;
			cellBorderPanel.TopBorderColor = cellHorizontalLinesCoherence.LineColor;
			// 以选取区域的最下一列(selectedRegionBottomRightRowIndex)与第一行(selectedRegionTopLeftColumnIndex)交点
			// 为开始，判断“是”或“否”有下边线。
			cellHorizontalLinesCoherence
				= GetCellHorizontalLinesCoherence(PositionType.South, selectedRegionBottomRightRowIndex,
				selectedRegionTopLeftColumnIndex,
				selectedRegionBottomRightColumnIndex);
			cellForm.chkBottomBorder.Checked = cellHorizontalLinesCoherence.HasLine;
			cellBorderPanel.DrawBottomBorder = cellHorizontalLinesCoherence.HasLine;
			cellBorderPanel.BottomBorderIndeterminate = cellHorizontalLinesCoherence.LineIndeterminate;
			cellBorderPanel.BottomBorderDashStyle = cellHorizontalLinesCoherence.LineDashStyle;
			cellBorderPanel.BottomBorderWidth = cellHorizontalLinesCoherence.LineWidth;
			cellBorderPanel.BottomBorderColor = cellHorizontalLinesCoherence.LineColor;
			// 判断中间边线
			CellLinesCoherence cellHorizontalLinesCoherenceTemp;
			CellLinesCoherence cellVerticalLinesCoherenceTemp;
			// With three or more rows there is more than one inner horizontal line. Rows 2 to 5,
			// for example, compare the South lines of rows 2, 3 and 4, while the South line of row
			// 5 is the bottom border.
			if(selectedRegionBottomRightRowIndex > (selectedRegionTopLeftRowIndex + 1)) {
				cellHorizontalLinesCoherence
					= GetCellHorizontalLinesCoherence(PositionType.South, selectedRegionTopLeftRowIndex, selectedRegionTopLeftColumnIndex,
					selectedRegionBottomRightColumnIndex);
				for(int i = (selectedRegionTopLeftRowIndex + 1); i < selectedRegionBottomRightRowIndex; i++) {
					cellHorizontalLinesCoherenceTemp
						= GetCellHorizontalLinesCoherence(PositionType.South, i, selectedRegionTopLeftColumnIndex,
						selectedRegionBottomRightColumnIndex);
					// Any difference in presence, color, dash style, width or indeterminate state
					// marks the middle line as checked and indeterminate and stops the loop.
					// Color, style and width keep whatever was last written to the preview.
					if(cellHorizontalLinesCoherenceTemp.HasLine != cellHorizontalLinesCoherence.HasLine
						 || cellHorizontalLinesCoherenceTemp.LineColor != cellHorizontalLinesCoherence.LineColor
						 || cellHorizontalLinesCoherenceTemp.LineDashStyle != cellHorizontalLinesCoherence.LineDashStyle
						 || cellHorizontalLinesCoherenceTemp.LineIndeterminate != cellHorizontalLinesCoherence.LineIndeterminate
						 || cellHorizontalLinesCoherenceTemp.LineWidth != cellHorizontalLinesCoherence.LineWidth) {
						cellForm.chkHMiddleLine.Checked = true;
						cellBorderPanel.DrawHorizontalMiddleLine = true;
						cellBorderPanel.HorizontalMiddleLineIndeterminate = true;
						break;
					} else {
						// The reference moves forward only after an exact match, so this has the
						// same effect as comparing every line with the first.
						cellHorizontalLinesCoherence = cellHorizontalLinesCoherenceTemp;
						cellForm.chkHMiddleLine.Checked = cellHorizontalLinesCoherence.HasLine;
						cellBorderPanel.DrawHorizontalMiddleLine = cellHorizontalLinesCoherence.HasLine;
						cellBorderPanel.HorizontalMiddleLineIndeterminate = cellHorizontalLinesCoherence.LineIndeterminate;
						cellBorderPanel.HorizontalMiddleLineColor = cellHorizontalLinesCoherence.LineColor;
						cellBorderPanel.HorizontalMiddleLineDashStyle = cellHorizontalLinesCoherence.LineDashStyle;
						cellBorderPanel.HorizontalMiddleLineWidth = cellHorizontalLinesCoherence.LineWidth;
					}
				}
			} else {
				// With one or two rows there is at most one inner line, the South line of the top
				// row. For a single row that line is the bottom border, so the middle line is
				// forced off, although its style is still copied into the preview.
				cellHorizontalLinesCoherence
					= GetCellHorizontalLinesCoherence(PositionType.South, selectedRegionTopLeftRowIndex,
					selectedRegionTopLeftColumnIndex, selectedRegionBottomRightColumnIndex);
				if(selectedRegionTopLeftRowIndex == selectedRegionBottomRightRowIndex) {
					cellBorderPanel.DrawHorizontalMiddleLine = false;
					cellForm.chkHMiddleLine.Checked = false;
				} else {
					cellBorderPanel.DrawHorizontalMiddleLine = cellHorizontalLinesCoherence.HasLine;
					cellForm.chkHMiddleLine.Checked = cellHorizontalLinesCoherence.HasLine;
				}
				cellBorderPanel.HorizontalMiddleLineIndeterminate = cellHorizontalLinesCoherence.LineIndeterminate;
				cellBorderPanel.HorizontalMiddleLineColor = cellHorizontalLinesCoherence.LineColor;
				cellBorderPanel.HorizontalMiddleLineDashStyle = cellHorizontalLinesCoherence.LineDashStyle;
				cellBorderPanel.HorizontalMiddleLineWidth = cellHorizontalLinesCoherence.LineWidth;
			}
			// Vertical middle lines follow the same scheme, using the East line of each column
			// from the leftmost up to the column before the rightmost.
			if(selectedRegionBottomRightColumnIndex > (selectedRegionTopLeftColumnIndex + 1)) {
				cellVerticalLinesCoherence
					= GetCellVerticalLinesCoherence(PositionType.East, selectedRegionTopLeftRowIndex, selectedRegionBottomRightRowIndex,
					selectedRegionTopLeftColumnIndex);
				// For example, columns 0 to 3 compare the East lines of columns 0, 1 and 2.
				for(int i = (selectedRegionTopLeftColumnIndex + 1); i < selectedRegionBottomRightColumnIndex; i++) {
					cellVerticalLinesCoherenceTemp
						= GetCellVerticalLinesCoherence(PositionType.East, selectedRegionTopLeftRowIndex,
						selectedRegionBottomRightRowIndex, i);
					if(cellVerticalLinesCoherenceTemp.HasLine != cellVerticalLinesCoherence.HasLine
						 || cellVerticalLinesCoherenceTemp.LineColor != cellVerticalLinesCoherence.LineColor
						 || cellVerticalLinesCoherenceTemp.LineDashStyle != cellVerticalLinesCoherence.LineDashStyle
						 || cellVerticalLinesCoherenceTemp.LineIndeterminate != cellVerticalLinesCoherence.LineIndeterminate
						 || cellVerticalLinesCoherenceTemp.LineWidth != cellVerticalLinesCoherence.LineWidth) {
						cellForm.chkVMiddleLine.Checked = true;
						cellBorderPanel.DrawVerticalMiddleLine = true;
						cellBorderPanel.VerticalMiddleLineIndeterminate = true;
						break;
					} else {
						cellVerticalLinesCoherence = cellVerticalLinesCoherenceTemp;
						cellForm.chkVMiddleLine.Checked = cellVerticalLinesCoherence.HasLine;
						cellBorderPanel.DrawVerticalMiddleLine = cellVerticalLinesCoherence.HasLine;
						cellBorderPanel.VerticalMiddleLineIndeterminate = cellVerticalLinesCoherence.LineIndeterminate;
						cellBorderPanel.VerticalMiddleLineColor = cellVerticalLinesCoherence.LineColor;
						cellBorderPanel.VerticalMiddleLineDashStyle = cellVerticalLinesCoherence.LineDashStyle;
						cellBorderPanel.VerticalMiddleLineWidth = cellVerticalLinesCoherence.LineWidth;
					}
				}
			} else {
				if(selectedRegionBottomRightColumnIndex <= (selectedRegionTopLeftColumnIndex + 1)) {
					// With one or two columns, the only inner vertical line is the East line of
					// the left column; a single column forces the middle line off.
					cellVerticalLinesCoherence
						= GetCellVerticalLinesCoherence(PositionType.East, selectedRegionTopLeftRowIndex,
						selectedRegionBottomRightRowIndex,
						selectedRegionTopLeftColumnIndex);
					if(selectedRegionTopLeftColumnIndex == selectedRegionBottomRightColumnIndex) {
						cellBorderPanel.DrawVerticalMiddleLine = false;
						cellForm.chkVMiddleLine.Checked = false;
					} else {
						cellBorderPanel.DrawVerticalMiddleLine = cellVerticalLinesCoherence.HasLine;
						cellForm.chkVMiddleLine.Checked = cellVerticalLinesCoherence.HasLine;
					}
					cellBorderPanel.VerticalMiddleLineIndeterminate = cellVerticalLinesCoherence.LineIndeterminate;
					cellBorderPanel.VerticalMiddleLineColor = cellVerticalLinesCoherence.LineColor;
					cellBorderPanel.VerticalMiddleLineDashStyle = cellVerticalLinesCoherence.LineDashStyle;
					cellBorderPanel.VerticalMiddleLineWidth = cellVerticalLinesCoherence.LineWidth;
				}
			}
		}

		/// <summary>
		/// When the data type is mixed, the box is hidden and set to Indeterminate. For cmbDataType
		/// indexes 2 and 3 it is shown and set from the cells. Any other data type index leaves the
		/// box as it was.
		/// </summary>
		private void DoFormatCellsGetCollectable(bool dataTypeIndeterminate, ReadOnlyCellCollection cellsTemp) {
			bool isIndeterminate = false;
			if(dataTypeIndeterminate) {
				cellForm.chkCollectable.Visible = false;
				cellForm.chkCollectable.CheckState = CheckState.Indeterminate;
			} else if(cellForm.cmbDataType.SelectedIndex == 3 || cellForm.cmbDataType.SelectedIndex == 2) {
				cellForm.chkCollectable.Visible = true;
				// Reset first so that an empty selection shows Unchecked instead of a value from
				// an earlier showing.
				cellForm.chkCollectable.CheckState = CheckState.Unchecked;
				if(cellsTemp.Count > 0) {
					// 记录第一个被选中的单元格预设 Collectible 属性
					bool firstCollectable = cellsTemp[0].Collectible;
					for(int i = 1; i < cellsTemp.Count; i++) {
						// 如果发现后面的任一单元格并不是与第一个单元格的 Collectible 属性相同，则它们的 Collectible 共同属性是不确定的。
						if(cellsTemp[i].Collectible != firstCollectable) {
							cellForm.chkCollectable.CheckState = CheckState.Indeterminate;
							isIndeterminate = true;
							break;
						}
					}
					if(!isIndeterminate) {
						if(firstCollectable) {
							cellForm.chkCollectable.CheckState = CheckState.Checked;
						} else {
							cellForm.chkCollectable.CheckState = CheckState.Unchecked;
						}
					}
				}
			}
		}
	}
}
