/*
 * Holds four independent values for a grid page being printed: a left, a center and a right value,
 * plus one value that takes a whole row. Each is a plain object property with no checks, so any
 * type or null may be stored.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 承载装满网格正在打印的页面的数据。
    /// </summary>
    public class GridPrintingPageData
    {
        /// <summary>
        /// All four fields start null, so a value that was never set reads back as null.
        /// </summary>
        private object leftValue;
        private object centerValue;
        private object rightValue;
        /// <summary>
        /// Kept apart from the three positional values, and nothing here stops both kinds from
        /// being set at once.
        /// </summary>
        private object fullRowValue;

        /// <summary>
        /// 设为本页面左边的数据。
        /// </summary>
        public object LeftValue
        {
            get
            {
                return (leftValue);
            }
            set
            {
                leftValue = value;
            }
        }

        /// <summary>
        /// 设为本页面中间的数据。
        /// </summary>
        public object CenterValue
        {
            get
            {
                return (centerValue);
            }
            set
            {
                centerValue = value;
            }
        }

        /// <summary>
        /// 设为本页面右边的数据。
        /// </summary>
        public object RightValue
        {
            get
            {
                return (rightValue);
            }
            set
            {
                rightValue = value;
            }
        }

        /// <summary>
        /// 设为本页面独占一行的数据。
        /// </summary>
        public object FullRowValue
        {
            get
            {
                return (fullRowValue);
            }
            set
            {
                fullRowValue = value;
            }
        }
    }
}
