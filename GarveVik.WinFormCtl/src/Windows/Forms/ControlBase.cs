/*
 * A UserControl base that does its own painting and mouse handling, and carries a MessageBlocked
 * switch that it passes down to its child controls.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// UserControl的页面消息处理功能基类
	/// </summary>
	public class ControlBase : UserControl, IMessageBlock
	{
		private bool messageBlocked = false;

		public ControlBase()
		{
			this.SetStyle(
				ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.UserMouse | 
				ControlStyles.StandardClick | 
				ControlStyles.StandardDoubleClick, 
				true);
		}

		/// <summary>
		/// 设置该容器及所有从IMessageBlock继承的子容器的页面消息处理功能的开关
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
				// Only a change is propagated; each direct child implementing IMessageBlock gets
				// the same value, and a ControlBase child passes it on in turn, so controls added
				// later are not updated.
				if (this.messageBlocked!=value)
				{
					this.messageBlocked = value;
					IMessageBlock messageBlock;
					foreach(Control childrenControl in this.Controls)
					{
						messageBlock = (childrenControl as IMessageBlock);
						if (messageBlock != null)
						{
							messageBlock.MessageBlocked = value;
						}
					}
				}
			}
		}
	}
}
