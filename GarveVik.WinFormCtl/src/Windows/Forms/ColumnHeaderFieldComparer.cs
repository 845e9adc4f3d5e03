using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 实现列头属性 <see cref="ColumnHeaderField"/> 的比较器
    /// </summary>
    public class ColumnHeaderFieldComparer : System.Collections.IComparer
    {
        /// <summary>
        /// 创建一个列头属性比较器的新实例
        /// </summary>
        public ColumnHeaderFieldComparer() { }

        #region IComparer 成员

        /// <summary>
        /// 返回一个值，该值指示指定的列头属性对象的顺序
        /// </summary>
        /// <param name="x">第一个列头属性对象</param>
        /// <param name="y">第二个列头属性对象</param>
        /// <returns>
        /// <para>指示 x 和 y 的相对顺序的带符号数字。</para>
        /// <para>小于 0 x 小于 y；0 x 等于 y；大于 0 x 大于 y</para>
        /// </returns>
        public int Compare(object x, object y)
        {
            // Items that are not ColumnHeaderField become null after the cast and then throw on
            // the Sequence access, so only fields may be sorted with this comparer.
            ColumnHeaderField xField = x as ColumnHeaderField;
            ColumnHeaderField yField = y as ColumnHeaderField;

            // Fields are ordered by ascending Sequence; equal Sequence values compare as 0, and
            // ArrayList.Sort is not stable, so their relative order may change.
            if (xField.Sequence > yField.Sequence)
                return 1;
            else if (xField.Sequence < yField.Sequence)
                return -1;
            else
                return 0;
        }

        #endregion
    }
}
