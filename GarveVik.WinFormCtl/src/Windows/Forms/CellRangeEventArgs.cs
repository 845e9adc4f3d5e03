/*
 * Event data carrying two CellRange values, the range before a change and the range after it, read
 * through Previous and Current.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	#region CellRangeEventArgs Class

	public class CellRangeEventArgs  : EventArgs			
	{
		/// <summary>
		/// These are internal so code in the assembly can set them, while public callers can only
		/// read them.
		/// </summary>
		internal CellRange previousRange; 
		internal CellRange currentRange;

		public CellRangeEventArgs(CellRange previous, CellRange current)
		{
            previousRange = previous;
            currentRange = current;
		}

		public CellRange Previous
		{
			get
			{
				return previousRange;
			}
		}

		public CellRange Current
		{
			get
			{
				return currentRange;
			}
		}
	}


	#endregion
}
