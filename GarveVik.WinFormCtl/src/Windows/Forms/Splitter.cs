/*
 * A thin control whose visibility follows ShowDraggingLine; it is not selectable, so clicking it
 * never takes keyboard focus, and its background is the ControlText colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// 调整列宽或行高时显示的拖动线。表格把它放在自己的子控件之上,
	/// 由拖动事件设置其位置和 1 像素的宽度或高度,ShowDraggingLine 决定是否显示。
	/// </summary>
	public class Splitter : Control
	{
		private bool showDraggingLine;

		public Splitter()
		{
			this.SetStyle(ControlStyles.Selectable, false);
			this.BackColor = SystemColors.ControlText;
		}

		/// <summary>
		/// 获取或设置是否显示拖动线
		/// </summary>
		public bool ShowDraggingLine
		{
			get
			{
				return this.showDraggingLine;
			}
			set
			{
				this.showDraggingLine = value;
				this.Visible = value;
			}
		}
	}
}
