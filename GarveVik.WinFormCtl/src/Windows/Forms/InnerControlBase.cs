/*
 * Base control for the grid's inner controls. It carries a blocking flag down the control tree and
 * lets subclasses redefine focus. Assigning MessageBlocked copies the value into each direct child
 * that implements IMessageBlock. A child that is another InnerControlBase repeats the same walk,
 * so one assignment reaches nested levels.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// 表格内部控件(单元格矩阵、视图、表头、布局面板)的页面消息处理功能基类
	/// </summary>
	public class InnerControlBase : Control, IMessageBlock
	{
		private bool messageBlocked = false;

		/// <summary>
		/// 设置该控件及所有从IMessageBlock继承的子控件的页面消息处理功能的开关
		/// </summary>
		[Browsable(false)]
		public bool MessageBlocked
		{
			get
			{
				return this.messageBlocked;
			}
			set
			{
				// A child that already holds the value is not visited, and neither is its subtree.
				if (this.messageBlocked != value)
				{
					this.messageBlocked = value;
					foreach (Control childrenControl in this.Controls)
					{
						IMessageBlock messageBlock = childrenControl as IMessageBlock;
						if (messageBlock != null)
						{
							messageBlock.MessageBlocked = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// 控件是否有输入焦点;子类可按其内部编辑控件重写
		/// </summary>
		[Browsable(false)]
		public new virtual bool Focused
		{
			get
			{
				return base.Focused;
			}
		}
	}
}
