/*
 * Holds a finished print layout: column widths and row heights, page and grid areas, a list of
 * Page objects each cut into Span slices, and per Span the header and footer cell matrices plus
 * the PageGrid pieces with their columns, rows and node range. The constructor creates every
 * collection once and exposes each one through a get-only property, so layout code fills or clears
 * them in place. GridInfos and BlankColumnInfos record, per grid position, how far filling has got
 * and which columns stay blank. Every collection wraps an ArrayList whose indexer returns null, or
 * ignores the write, outside the valid range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 已排好版面的页面设置模版
    /// </summary>
    public class QueriedPageSettings
    {


        /// <summary>
        /// 构造函数
        /// </summary>
        public QueriedPageSettings()
        {
            // Every collection is created here and never replaced, because the matching properties
            // have no setters. A new instance therefore always has empty, non-null collections
            // with Count 0. The scalar settings keep their defaults: margins, page counts and
            // page-number height are 0, and PrintPageNumber is false.
            this.columnFields = new ColumnFieldCollection();

            // The grid column and row fields are kept apart from the general ColumnFields list, so
            // a width stored in one list is not reflected in the other.
            this.gridColumnFields = new ColumnFieldCollection();
            this.gridRowFields = new RowFieldCollection();

            // Pages starts empty, so Pages[0] returns null until a Page is added. It does not
            // throw.
            this.pages = new PageCollection();

            // The page header and footer row lists are separate from the report header and footer
            // lists. Each one is summed on its own by FieldTop, FieldHeight or TotalHeight.
            this.pageHeaderRowFields = new RowFieldCollection();
            this.pageFooterRowFields = new RowFieldCollection();

            this.reportHeaderRowFields = new RowFieldCollection();
            this.reportFooterRowFields = new RowFieldCollection();

            // GridInfos starts empty. Lookups by column and row return null until entries are
            // added for those positions.
            this.gridInfos = new GridInfoCollection();

            // BlankColumnInfos starts empty as well. It has no two-index lookup, so callers
            // enumerate it or use a position to find an entry.
            this.blankColumnInfos = new BlankColumnInfoCollection();
        }

        #region 公共属性、 字段

        /// <summary>
        /// 页眉表头区所含行域集合
        /// </summary>
        internal RowFieldCollection PageHeaderRowFields
        {
            // The getter returns the same instance on every call. Anything added through it stays
            // in this object, and Clear empties the one shared list.
            get
            {
                return pageHeaderRowFields;
            }
        }

        /// <summary>
        /// 页脚区所含行域集合
        /// </summary>
        internal RowFieldCollection PageFooterRowFields
        {
            get
            {
                return pageFooterRowFields;
            }
        }

        /// <summary>
        /// 报表头所含行域集合
        /// </summary>
        internal RowFieldCollection ReportHeaderRowFields
        {
            get
            {
                return reportHeaderRowFields;
            }
        }

        /// <summary>
        /// 报表尾所含行域集合
        /// </summary>
        internal RowFieldCollection ReportFooterRowFields
        {
            get
            {
                return reportFooterRowFields;
            }
        }

        /// <summary>
        /// 页码打印位置
        /// </summary>
        internal int PageNumberLocation
        {
            // The value is stored as given, with no range check. Which positions the numbers stand
            // for is not decided in this class.
            get
            {
                return pageNumberLocation;
            }
            set
            {
                pageNumberLocation = value;
            }
        }

        /// <summary>
        /// 页码区高度
        /// </summary>
        internal float PageNumberHeight
        {
            // The height is stored without validation. Zero and negative values are accepted and
            // start at 0.
            get
            {
                return pageNumberHeight;
            }
            set
            {
                pageNumberHeight = value;
            }
        }

        /// <summary>
        /// 是否打印页码
        /// </summary>
        internal bool PrintPageNumber
        {
            // Starts false. Nothing in this class ties it to PageNumberLocation or
            // PageNumberHeight; those keep their values whether or not this is set.
            get
            {
                return printPageNumber;
            }
            set
            {
                printPageNumber = value;
            }
        }

        #region 以下属性保留备用

        /// <summary>
        /// 左页边距
        /// </summary>
        internal float LeftMargin
        {
            // The margin is stored as given. Nothing here adds it to FieldLeft or to the Page
            // offsets, so any such adjustment happens where the layout is built.
            get
            {
                return this.leftMargin;
            }
            set
            {
                this.leftMargin = value;
            }
        }

        /// <summary>
        /// 上页边距
        /// </summary>
        internal float TopMargin
        {
            // Like LeftMargin, the top margin is a plain float with default 0 and no range check.
            get
            {
                return this.topMargin;
            }
            set
            {
                this.topMargin = value;
            }
        }

        /// <summary>
        /// 可显示列域集合
        /// </summary>
        internal ColumnFieldCollection ColumnFields
        {
            // Same get-only pattern as the row lists: the returned collection is the one created
            // in the constructor.
            get
            {
                return this.columnFields;
            }
        }

        /// <summary>
        /// 表格列域集合
        /// </summary>
        internal ColumnFieldCollection GridColumnFields
        {
            // The collection is shared by reference. Setting a ColumnField's Width through it
            // changes the results of FieldLeft and TotalFieldWidth for every caller.
            get
            {
                return this.gridColumnFields;
            }
        }

        /// <summary>
        /// 表格行域集合
        /// </summary>
        internal RowFieldCollection GridRowFields
        {
            // Shared like GridColumnFields; heights changed on its items show up in FieldTop and
            // TotalHeight at once.
            get
            {
                return this.gridRowFields;
            }
        }

        /// <summary>
        /// 页面垂直跨度	页面垂直方向所有范例中表格的最大垂直页面数
        /// </summary>
        internal int VerticalPages
        {
            // Starts at 0. The setter does not check the value against Pages.Count or the Span
            // counts, so keeping them consistent is up to the caller.
            get
            {
                return this.verticalPages;
            }
            set
            {
                this.verticalPages = value;
            }
        }

        /// <summary>
        /// 页面水平跨度 	页面水平方向所有范例中表格的最大水平页面数
        /// </summary>
        internal int HorizontalPages
        {
            // Independent of VerticalPages and of Pages.Count. A value of 0 is accepted, and the
            // class never uses it in any computation.
            get
            {
                return this.horizontalPages;
            }
            set
            {
                this.horizontalPages = value;
            }
        }

        /// <summary>
        /// 页面覆盖矩阵
        /// </summary>
        internal PageCollection Pages
        {
            // Pages holds Page objects in insertion order. Index i in this list is simply the i-th
            // added page; the class does not map it to any row or column of pages.
            get
            {
                return this.pages;
            }
        }

        /// <summary>
        /// 每个页面空白出来的列信息，页面垂直对齐( 200909 )
        /// </summary>
        internal BlankColumnInfoCollection BlankColumnInfos
        {
            // The get-only property always returns the same collection, so entries added or
            // removed through it persist for the life of the settings object.
            get 
            {
                return blankColumnInfos; 
            }
        }

        /// <summary>
        /// 表格分片信息, 包括每个单元格在当前页面中完成程度以及填充节点的最大索引
        /// </summary>
        internal GridInfoCollection GridInfos
        {
            // Entries are matched by GridColumnIndex and GridRowIndex through the collection's
            // two-index indexer, not by their position in the list.
            get 
            { 
                return gridInfos; 
            }
        }

        #endregion

        #endregion


        #region 公共类型
        /// <summary> 
		/// 表件中的列
		/// </summary>
		internal class ColumnField
        {


            /// <summary>
            /// A new column starts with Width 0, Text set to the empty string rather than null, and
            /// alignment StringAlignment.Near, the enum's zero value.
            /// </summary>
            internal ColumnField()
            {
            }


            /// <summary>
            /// 列宽
            /// </summary>
            internal float Width
            {
                get
                {
                    return this.width;
                }
                set
                {
                    // Width is stored without a check. A negative width reduces the sums returned
                    // by FieldLeft, FieldWidth and TotalFieldWidth; for example, widths 1 and -0.5
                    // give a total of 0.5.
                    this.width = value;
                }
            }

            /// <summary>
            /// 文本内容
            /// </summary>
            internal string Text
            {
                get
                {
                    return this.text;
                }
                set
                {
                    // The setter accepts null, so Text is only guaranteed non-null until someone
                    // assigns it.
                    this.text = value;
                }
            }

            /// <summary>
            /// 文本水平对齐方式
            /// </summary>
            internal StringAlignment TextHorizontalAlignment
            {
                get
                {
                    return this.textHorizontalAlignment;
                }
                set
                {
                    // Holds a System.Drawing.StringAlignment value: Near, Center or Far.
                    this.textHorizontalAlignment = value;
                }
            }

            private float width;
            private StringAlignment textHorizontalAlignment;
            private string text = string.Empty;
        }

        /// <summary>
        /// A typed list of ColumnField that also computes horizontal positions. Order matters: a
        /// column's left edge is the sum of the widths of all columns stored before it.
        /// </summary>
        internal class ColumnFieldCollection : IList<ColumnField>
        {
            internal ColumnFieldCollection()
            {
                // The untyped ArrayList only ever receives ColumnField items (or null), because
                // every public way in is typed. That keeps the cast in the indexer from failing.
                this.list = new ArrayList();
            }

            /// <summary>
            /// 增加一个列域
            /// </summary>
            /// <param name="item">列域</param>
            public void Add(ColumnField item)
            {
                // Duplicates and null are both accepted. A null entry makes FieldLeft, FieldWidth
                // and TotalFieldWidth throw when they reach it.
                list.Add(item);
            }

            /// <summary>
            /// 索引器
            /// </summary>
            /// <param name="index">列域索引</param>
            /// <returns>指定的列域</returns>
            /// <remarks>索引index必须大于或等于零, 且小于<see cref="Count"/>, 否则返回null值</remarks>
            public ColumnField this[int index]
            {
                get
                {
                    // The bounds test turns an out-of-range read into null instead of the
                    // ArgumentOutOfRangeException that ArrayList would throw.
                    if (index >= 0 && index < list.Count)
                    {
                        return (ColumnField)list[index];
                    }
                    else
                    {
                        // Callers must check for null. For example, with 3 columns, this[3] and
                        // this[-1] both return null.
                        return null;
                    }
                }
                set
                {
                    // An out-of-range write is dropped without any error, so assigning this[Count]
                    // does not append an item. Use Add or Insert for that.
                    if (index >= 0 && index < list.Count)
                    {
                        list[index] = value;
                    }
                }
            }

            /// <summary>
            /// Returns the left edge of column index as the sum of the widths of columns 0 to
            /// index-1. For widths 1.0, 2.0 and 0.5, FieldLeft(0)=0, FieldLeft(2)=3.0 and
            /// FieldLeft(3)=3.5. Index must not exceed Count: past the end this[i] returns null and
            /// reading Width throws NullReferenceException.
            /// </summary>
            public float FieldLeft(int index)
            {
                float left = 0f;
                // A zero or negative index skips the loop and yields 0.
                for (int i = 0; i < index; i++)
                {
                    left += this[i].Width;
                }
                return left;
            }

            /// <summary>
            /// Sums the widths from leftIndex to rightIndex, both inclusive, skipping any index
            /// outside the list. With widths 1.0, 2.0 and 0.5: FieldWidth(1,2)=2.5,
            /// FieldWidth(-1,5)=3.5, and FieldWidth(2,1)=0 because the loop never runs when the
            /// range is reversed.
            /// </summary>
            public float FieldWidth(int leftIndex, int rightIndex)
            {
                float width = 0f;
                for (int i = leftIndex; i <= rightIndex; i++)
                {
                    // This guard is why FieldWidth tolerates out-of-range bounds while FieldLeft
                    // does not.
                    if (i >= 0 && i < this.Count)
                    {
                        width += this[i].Width;
                    }
                }
                return width;
            }

            /// <summary>
            /// 设置单元格宽度集合下所有单元格域的总宽度
            /// </summary>
            /// <returns></returns>
            public float TotalFieldWidth()
            {
                // Gives the same number as FieldLeft(Count) and FieldWidth(0, Count-1). It walks
                // the ArrayList count directly, so an empty collection returns 0.
                float totalWidth = 0f;
                for (int i = 0; i < list.Count; i++)
                {
                    totalWidth += this[i].Width;
                }
                return totalWidth;
            }

            #region IList<ColumnField> 成员

            /// <summary>
            /// 将某个列域从集合中移除
            /// </summary>
            /// <param name="item">列域</param>
            public void Remove(ColumnField item)
            {
                // ArrayList.Remove drops only the first match and does nothing when the item is
                // absent. ColumnField does not override Equals, so matching is by reference.
                list.Remove(item);
            }

            /// <summary>
            /// 获得某个列域在集合中的索引
            /// </summary>
            /// <param name="item">列域</param>
            /// <returns></returns>
            public int IndexOf(ColumnField item)
            {
                // Returns -1 when the item is not present. Matching is by reference, so an
                // equal-looking but distinct ColumnField is not found.
                return list.IndexOf(item);
            }

            /// <summary>
            /// 插入一个列域
            /// </summary>
            /// <param name="index">列域插入的集合中的索引</param>
            /// <param name="item">列域</param>
            public void Insert(int index, ColumnField item)
            {
                // Unlike the indexer setter, the index goes straight to ArrayList. It must be
                // between 0 and Count, otherwise ArgumentOutOfRangeException is thrown.
                list.Insert(index, item);
            }

            /// <summary>
            /// 将某处的列域移除
            /// </summary>
            /// <param name="index">要移除的列域在集合中的索引</param>
            public void RemoveAt(int index)
            {
                // Also not range-guarded: an invalid index throws. Later items shift down by one,
                // which changes FieldLeft for every column after it.
                list.RemoveAt(index);
            }

            #endregion

            #region ICollection<ColumnField> 成员

            /// <summary>
            /// 清除集合中所有成员
            /// </summary>
            public void Clear()
            {
                // Clear keeps the same collection instance, so references handed out by the owning
                // property stay valid and see an empty list.
                list.Clear();
            }

            /// <summary>
            /// 判断某个列域是否包含在集合内
            /// </summary>
            /// <param name="item">列域</param>
            /// <returns></returns>
            public bool Contains(ColumnField item)
            {
                // Like IndexOf, this tests by reference.
                return list.Contains(item);
            }

            void ICollection<ColumnField>.CopyTo(ColumnField[] array, int arrayIndex)
            {
            }


            /// <summary>
            /// 集合中列域的个数
            /// </summary>
            public int Count
            {
                get
                {
                    return list.Count;
                }
            }

            /// <summary>
            /// 该集合是否只读
            /// </summary>
            public bool IsReadOnly
            {
                // A freshly created ArrayList is not read-only, and nothing here wraps it, so this
                // is false.
                get { return list.IsReadOnly; }
            }

            #endregion

            bool ICollection<ColumnField>.Remove(ColumnField item)
            {
                return false;
            }


            #region IEnumerable<ColumnField> 成员
            /// <summary>
            /// 返回集合的遍历营几器
            /// </summary>
            /// <returns></returns>
            public IEnumerator<ColumnField> GetEnumerator()
            {
                // An iterator built with yield: items are read lazily. Adding or removing while
                // enumerating makes the ArrayList enumerator throw InvalidOperationException on
                // the next step.
                foreach (ColumnField item in list)
                {
                    yield return item;
                }
            }

            #endregion

            #region IEnumerable 成员

            IEnumerator IEnumerable.GetEnumerator()
            {
                // The non-generic path reuses the typed enumerator, so both ways of iterating see
                // the same order.
                return GetEnumerator();
            }

            #endregion

            private ArrayList list;
        }

        /// <summary>
        /// A list of column groups, each group being its own ColumnFieldCollection. PageGrid uses
        /// it for its fixed and dynamic columns. It has no width helpers, so positions are computed
        /// per group.
        /// </summary>
        internal class ColumnCollection : IList<ColumnFieldCollection>
        {
            internal ColumnCollection()
            {
                // Only ColumnFieldCollection instances reach the list through the typed members.
                this.list = new ArrayList();
            }

            /// <summary>
            /// 增加一个列域集合
            /// </summary>
            /// <param name="item">列域集合</param>
            public void Add(ColumnFieldCollection item)
            {
                list.Add(item);
            }

            /// <summary>
            /// 索引器
            /// </summary>
            /// <param name="index">列域集合索引</param>
            /// <returns>指定的列域集合</returns>
            /// <remarks>索引index必须大于或等于零, 且小于<see cref="Count"/>, 否则返回null值</remarks>
            public ColumnFieldCollection this[int index]
            {
                get
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // The "as" cast returns null both for a stored null and for a foreign
                        // object, so the getter never throws.
                        return list[index] as ColumnFieldCollection;
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // An out-of-range write is dropped silently, the same as in the other
                        // collections.
                        list[index] = value;
                    }
                }
            }

            #region IList<ColumnFieldCollection> 成员

            /// <summary>
            /// 将某个列域集合从集合中移除
            /// </summary>
            /// <param name="item">列域集合</param>
            public void Remove(ColumnFieldCollection item)
            {
                // The inner group is matched by reference, so only the exact instance that was
                // added can be removed.
                list.Remove(item);
            }

            /// <summary>
            /// 获得某个列域集合在集合中的索引
            /// </summary>
            /// <param name="item">列域</param>
            /// <returns></returns>
            public int IndexOf(ColumnFieldCollection item)
            {
                return list.IndexOf(item);
            }

            /// <summary>
            /// 插入一个列域集合
            /// </summary>
            /// <param name="index">列域集合插入的集合中的索引</param>
            /// <param name="item">列域集合</param>
            public void Insert(int index, ColumnFieldCollection item)
            {
                // Inserting a group between existing ones shifts the position of every later
                // group.
                list.Insert(index, item);
            }

            /// <summary>
            /// 将某处的列域集合移除
            /// </summary>
            /// <param name="index">要移除的列域集合在集合中的索引</param>
            public void RemoveAt(int index)
            {
                // An index outside 0 to Count-1 throws, as with ArrayList.
                list.RemoveAt(index);
            }

            #endregion

            #region ICollection<ColumnFieldCollection> 成员

            /// <summary>
            /// 清除集合中所有成员
            /// </summary>
            public void Clear()
            {
                list.Clear();
            }

            /// <summary>
            /// 判断某个列域集合是否包含在集合内
            /// </summary>
            /// <param name="item">列域集合</param>
            /// <returns></returns>
            public bool Contains(ColumnFieldCollection item)
            {
                return list.Contains(item);
            }

            void ICollection<ColumnFieldCollection>.CopyTo(ColumnFieldCollection[] array, int arrayIndex)
            {
            }


            /// <summary>
            /// 集合中列域集合的个数
            /// </summary>
            public int Count
            {
                get
                {
                    return list.Count;
                }
            }

            /// <summary>
            /// 该集合是否只读
            /// </summary>
            public bool IsReadOnly
            {
                get { return list.IsReadOnly; }
            }

            #endregion

            bool ICollection<ColumnFieldCollection>.Remove(ColumnFieldCollection item)
            {
                return false;
            }


            #region IEnumerable<ColumnFieldCollection> 成员
            /// <summary>
            /// 返回集合的遍历营几器
            /// </summary>
            /// <returns></returns>
            public IEnumerator<ColumnFieldCollection> GetEnumerator()
            {
                // Yields the groups in stored order, lazily.
                foreach (ColumnFieldCollection item in list)
                {
                    yield return item;
                }
            }

            #endregion

            #region IEnumerable 成员

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            private ArrayList list;
        }

        /// <summary>
		/// 表件中的行段
		/// </summary>
		internal class RowField
        {


            /// <summary>
            /// A row has only a height, which starts at 0.
            /// </summary>
            internal RowField()
            {
            }


            /// <summary>
            /// 行高
            /// </summary>
            internal float Height
            {
                get
                {
                    return this.height;
                }
                set
                {
                    // Stored without a check. Negative heights reduce the running sums in
                    // RowFieldCollection.
                    this.height = value;
                }
            }

            private float height;
        }

        /// <summary>
        /// A typed list of RowField with helpers that turn row heights into vertical offsets. Rows
        /// are summed in stored order, so row i starts where rows 0 to i-1 end.
        /// </summary>
        internal class RowFieldCollection : IList<RowField>
        {
            internal RowFieldCollection()
            {
                // Only RowField items or null enter the list through the typed Add, Insert and
                // indexer.
                this.list = new ArrayList();
            }

            /// <summary>
            /// 增加一个行域
            /// </summary>
            /// <param name="item">行域</param>
            public void Add(RowField item)
            {
                // Accepts duplicates and null. A null row later throws in FieldTop, FieldHeight or
                // TotalHeight.
                list.Add(item);
            }

            /// <summary>
            /// 索引器
            /// </summary>
            /// <param name="index">行域索引</param>
            /// <returns>指定的行域</returns>
            /// <remarks>索引index必须大于或等于零, 且小于<see cref="Count"/>, 否则返回null值</remarks>
            public RowField this[int index]
            {
                get
                {
                    // Out-of-range reads yield null rather than throwing.
                    if (index >= 0 && index < list.Count)
                    {
                        return (RowField)list[index];
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    // Writes outside 0 to Count-1 are ignored, so this cannot append.
                    if (index >= 0 && index < list.Count)
                    {
                        list[index] = value;
                    }
                }
            }
            /// <summary>
            /// 指定行的顶端 
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public float FieldTop(int index)
            {
                // Adds the heights of rows 0 to index-1. For heights 0.25, 0.25 and 0.5,
                // FieldTop(0)=0, FieldTop(2)=0.5 and FieldTop(3)=1.0. An index above Count makes
                // this[i] return null, and reading Height then throws.
                float top = 0f;
                for (int i = 0; i < index; i++)
                {
                    top += this[i].Height;
                }
                return top;
            }

            /// <summary>
            /// Adds the heights from topIndex to bottomIndex, both inclusive, skipping indices
            /// outside the list. With heights 0.25, 0.25 and 0.5: FieldHeight(1,2)=0.75,
            /// FieldHeight(0,9)=1.0, and FieldHeight(2,1)=0.
            /// </summary>
            public float FieldHeight(int topIndex, int bottomIndex)
            {
                float height = 0f;
                for (int i = topIndex; i <= bottomIndex; i++)
                {
                    if (i >= 0 && i < this.Count)
                    {
                        height += this[i].Height;
                    }
                }
                return height;
            }

            /// <summary>
            /// Goes through the enumerator rather than the indexer. The result equals
            /// FieldTop(Count), and an empty list gives 0.
            /// </summary>
            public float TotalHeight()
            {
                float totalHeight = 0f;
                foreach (RowField item in this)
                {
                    totalHeight += item.Height;
                }
                return totalHeight;
            }

            #region IList<RowField> 成员

            /// <summary>
            /// 将某个行域从集合中移除
            /// </summary>
            /// <param name="item">行域</param>
            public void Remove(RowField item)
            {
                // Removes only the first reference match. Rows after it move up, so their FieldTop
                // values change.
                list.Remove(item);
            }

            /// <summary>
            /// 获得某个行域在集合中的索引
            /// </summary>
            /// <param name="item">行域</param>
            /// <returns></returns>
            public int IndexOf(RowField item)
            {
                return list.IndexOf(item);
            }

            /// <summary>
            /// 插入一个行域
            /// </summary>
            /// <param name="index">行域插入的集合中的索引</param>
            /// <param name="item">行域</param>
            public void Insert(int index, RowField item)
            {
                // Throws ArgumentOutOfRangeException outside 0 to Count, unlike the forgiving
                // indexer.
                list.Insert(index, item);
            }

            /// <summary>
            /// 将某处的行域移除
            /// </summary>
            /// <param name="index">要移除的行域在集合中的索引</param>
            public void RemoveAt(int index)
            {
                // RemoveAt also passes straight to ArrayList and throws on an invalid index.
                list.RemoveAt(index);
            }

            #endregion

            #region ICollection<RowField> 成员

            /// <summary>
            /// 清除集合中所有成员
            /// </summary>
            public void Clear()
            {
                list.Clear();
            }

            /// <summary>
            /// 判断某个行域是否包含在集合内
            /// </summary>
            /// <param name="item">行域</param>
            /// <returns></returns>
            public bool Contains(RowField item)
            {
                return list.Contains(item);
            }

            void ICollection<RowField>.CopyTo(RowField[] array, int arrayIndex)
            {
            }


            /// <summary>
            /// 集合中行域的个数
            /// </summary>
            public int Count
            {
                get
                {
                    return list.Count;
                }
            }

            /// <summary>
            /// 该集合是否只读
            /// </summary>
            public bool IsReadOnly
            {
                get { return list.IsReadOnly; }
            }

            #endregion

            bool ICollection<RowField>.Remove(RowField item)
            {
                return false;
            }


            #region IEnumerable<RowField> 成员
            /// <summary>
            /// 返回集合的遍历营几器
            /// </summary>
            /// <returns></returns>
            public IEnumerator<RowField> GetEnumerator()
            {
                // Lazy iteration. TotalHeight relies on it, so changing the list inside that loop
                // would throw.
                foreach (RowField item in list)
                {
                    yield return item;
                }
            }

            #endregion

            #region IEnumerable 成员

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            private ArrayList list;
        }

        /// <summary>
        /// 覆盖页面设置
        /// </summary>
        internal class Page
        {
            /// <summary>
            /// A new page starts with an empty span list, a page number that is not null, and
            /// offsets and SpanHeight at 0.
            /// </summary>
            internal Page()
            {
                this.spans = new SpanCollection();
                this.pageNumber = "";
            }

            /// <summary>
            /// 水平向页面偏移的距离
            /// </summary>
            internal float HorizontalOffset
            {
                // Stored as given, with no link to ColumnFields or FieldLeft.
                get
                {
                    return this.horizontalOffset;
                }
                set
                {
                    this.horizontalOffset = value;
                }
            }

            /// <summary>
            /// 跨度高度
            /// </summary>
            internal float SpanHeight
            {
                // A single height value for the page. The class does not compute it from the Spans
                // or their Top values.
                get
                {
                    return this.spanHeight;
                }
                set
                {
                    this.spanHeight = value;
                }
            }

            /// <summary>
            /// Get-only: the Span list is created once per Page and filled in place.
            /// </summary>
            internal SpanCollection Spans
            {
                get
                {
                    return this.spans;
                }
            }

            /// <summary>
            /// 页码
            /// </summary>
            internal string PageNumber
            {
                get
                {
                    return this.pageNumber;
                }
                set
                {
                    // Accepts any string, including null, and nothing here formats it.
                    this.pageNumber = value;
                }
            }

            /// <summary>
            /// 竖向切片(若表格大于一页时为某一页)
            /// </summary>
            internal class Span
            {
                /// <summary>
                /// 垂直向页面原点偏移的距离
                /// </summary>
                internal float Top
                {
                    // The slice's vertical offset. It starts at 0, and the class does not derive
                    // it from the contents of the slice.
                    get
                    {
                        return this.top;
                    }
                    set
                    {
                        this.top = value;
                    }
                }

                /// <summary>
                /// Each slice gets its own report header, page header, page footer and report
                /// footer matrices, plus an empty grid list. None of them is shared with other
                /// Spans unless a setter assigns one.
                /// </summary>
                internal Span()
                {
                    this.reportHeader = new PageCellMatrix();
                    this.pageHeader = new PageCellMatrix();
                    this.pageFooter = new PageCellMatrix();
                    this.reportFooter = new PageCellMatrix();

                    this.pageGrids = new PageGridCollection();
                }

                /// <summary>
                /// 同页脚单元格矩阵设置
                /// </summary>
                internal PageCellMatrix PageFooter
                {
                    get
                    {
                        return this.pageFooter;
                    }
                    // Unlike PageGrids, the four area matrices have setters. Assigning replaces
                    // the whole PageCellMatrix object, so references taken earlier keep pointing
                    // at the old one.
                    set
                    {
                        this.pageFooter = value;
                    }
                }

                /// <summary>
                /// 同页眉表头单元格矩阵设置
                /// </summary>
                internal PageCellMatrix PageHeader
                {
                    get
                    {
                        return this.pageHeader;
                    }
                    // Several Spans may be given the same PageCellMatrix instance. A change made
                    // through one Span is then seen by all of them.
                    set
                    {
                        this.pageHeader = value;
                    }
                }

                /// <summary>
                /// 同报表尾单元格矩阵
                /// </summary>
                internal PageCellMatrix ReportFooter
                {
                    get
                    {
                        return this.reportFooter;
                    }
                    // The setter stores any value, null included.
                    set
                    {
                        this.reportFooter = value;
                    }
                }

                /// <summary>
                /// 同报表头单元格矩阵
                /// </summary>
                internal PageCellMatrix ReportHeader
                {
                    get
                    {
                        return this.reportHeader;
                    }
                    // Same replace-by-reference rule as the other area matrices.
                    set
                    {
                        this.reportHeader = value;
                    }
                }

                /// <summary>
                /// Get-only: the grid list of a slice is always the one created in its constructor.
                /// </summary>
                internal PageGridCollection PageGrids
                {
                    get
                    {
                        return this.pageGrids;
                    }
                }
                /// <summary>
                /// 单元格矩阵页面设置
                /// </summary>
                internal class PageCellMatrix
                {
                    /// <summary>
                    /// Each area matrix gets its own CellMatrix. Top starts at 0 and Visible starts
                    /// false, so an area stays hidden until set.
                    /// </summary>
                    internal PageCellMatrix()
                    {
                        this.bindedCellMatrix = new CellMatrix();
                    }

                    internal CellMatrix CellMatrix
                    {
                        get
                        {
                            return this.bindedCellMatrix;
                        }
                        // Replaces the bound CellMatrix by reference; the class makes no copy.
                        set
                        {
                            this.bindedCellMatrix = value;
                        }
                    }

                    /// <summary>
                    /// 离页面1的Y坐标
                    /// </summary>
                    internal float Top
                    {
                        get
                        {
                            return this.top;
                        }
                        // Stored as given, with no check against the Span's own Top.
                        set
                        {
                            this.top = value;
                        }
                    }

                    /// <summary>
                    /// 是否可见
                    /// </summary>
                    internal bool Visible
                    {
                        get
                        {
                            return this.visible;
                        }
                        set
                        {
                            // Visible starts false. Code that builds the layout has to switch it
                            // on for each area that should show.
                            this.visible = value;
                        }
                    }

                    private bool visible;
                    private float top;
                    private CellMatrix bindedCellMatrix;
                }

                /// <summary>
                /// 表格页面设置 
                /// </summary>
                internal class PageGrid
                {


                    /// <summary>
                    /// Every PageGrid owns separate column lists, cell matrices, a header row list,
                    /// one RowField for node rows and a node list. Numeric positions and the node
                    /// range start at 0, and Visible starts false.
                    /// </summary>
                    internal PageGrid()
                    {
                        this.indexColumnFields = new ColumnFieldCollection();
                        this.treeColumnFields = new ColumnFieldCollection();
                        this.fixedColumns = new ColumnCollection();
                        this.dynamicColumns = new ColumnCollection();

                        this.bindedHeaderRowFields = new RowFieldCollection();
                        this.indexCellMatrix = new CellMatrix();
                        this.treeCellMatrix = new CellMatrix();
                        this.fixedCellMatrixs = new CellMatrixCollection();
                        this.dynamicCellMatrixs = new CellMatrixCollection();

                        // One RowField is created here and exposed without a setter, so its Height
                        // is changed in place rather than by swapping the object.
                        this.viewNodeRowField = new RowField();
                        this.nodes = new ReadOnlyNodeCollection();

                        // Each PageGrid creates its own 9-point regular Font, a GDI+ object.
                        // Setting Font replaces the reference.
                        this.font = new Font("宋体", 9, FontStyle.Regular);
                    }

                    /// <summary>
                    /// 该表格下每个节点缩进值
                    /// </summary>
                    internal float NodeIndent
                    {
                        get
                        {
                            return this.nodeIndent;
                        }
                        set
                        {
                            // Stored as a float with no check; 0 means no indentation amount is
                            // set.
                            this.nodeIndent = value;
                        }
                    }

                    internal Font Font
                    {
                        get
                        {
                            return this.font;
                        }
                        set
                        {
                            // The setter accepts any Font instance, null included.
                            this.font = value;
                        }
                    }

                    /// <summary>
                    /// 该表是否可见
                    /// </summary>
                    internal bool Visible
                    {
                        get
                        {
                            return this.visible;
                        }
                        set
                        {
                            // A grid starts hidden until this is set to true.
                            this.visible = value;
                        }
                    }

                    /// <summary>
                    /// 离当前页的页面1的顶部距离, 单位为英寸
                    /// </summary>
                    internal float Top
                    {
                        get
                        {
                            return this.top;
                        }
                        set
                        {
                            // Stored as given. The class never computes it from FieldTop or the
                            // Span's Top.
                            this.top = value;
                        }
                    }

                    /// <summary>
                    /// 离当前页的页面1的左边距离, 单位为英寸
                    /// </summary>
                    internal float Left
                    {
                        get
                        {
                            return this.left;
                        }
                        set
                        {
                            // Stored as given, independent of the IndexColumnFields,
                            // TreeColumnFields and FixedColumns widths.
                            this.left = value;
                        }
                    }

                    /// <summary>
                    /// 在页面中的表格宽度英寸数
                    /// </summary>
                    internal float GridWidth
                    {
                        get
                        {
                            return this.gridWidth;
                        }
                        set
                        {
                            // GridWidth is not recomputed when column widths change; it is only
                            // what was last assigned.
                            this.gridWidth = value;
                        }
                    }
                    /// <summary>
                    /// 在页面中的表格高度英寸数                     
                    /// </summary>
                    internal float GridHeight
                    {
                        get
                        {
                            return this.gridHeight;
                        }
                        set
                        {
                            // Likewise, GridHeight keeps its assigned value even when the row
                            // lists change.
                            this.gridHeight = value;
                        }
                    }

                    /// <summary>
                    /// 表格在其所在范例中顶端行的位置(从0开始计数)
                    /// </summary>
                    internal int RowIndex
                    {
                        get
                        {
                            return this.rowIndex;
                        }
                        set
                        {
                            // RowIndex and ColumnIndex are the keys PageGridCollection's two-index
                            // indexer matches on. Changing them after adding the grid changes
                            // which lookup finds it.
                            this.rowIndex = value;
                        }
                    }
                    /// <summary>
                    /// 表格在其所在范例中最左端列的位置(从0开始计数)
                    /// </summary>
                    internal int ColumnIndex
                    {
                        get
                        {
                            return this.columnIndex;
                        }
                        set
                        {
                            // Starts at 0, so a fresh PageGrid matches a lookup at column 0, row
                            // 0.
                            this.columnIndex = value;
                        }
                    }

                    /// <summary>
                    /// 起始节点索引
                    /// </summary>
                    internal int BeginningNodeIndex
                    {
                        get
                        {
                            return this.beginningNodeIndex;
                        }
                        set
                        {
                            // Not checked against EndingNodeIndex or the size of Nodes.
                            this.beginningNodeIndex = value;
                        }
                    }

                    /// <summary>
                    /// 终止节点索引
                    /// </summary>
                    internal int EndingNodeIndex
                    {
                        get
                        {
                            return this.endingNodeIndex;
                        }
                        set
                        {
                            // The class does not require EndingNodeIndex to be at or above
                            // BeginningNodeIndex.
                            this.endingNodeIndex = value;
                        }
                    }

                    /// <summary>
                    /// 可显示节点数
                    /// </summary>
                    internal int ViewNodesCount
                    {
                        get
                        {
                            return this.viewNodesCount;
                        }
                        set
                        {
                            // Kept separately and not derived from BeginningNodeIndex,
                            // EndingNodeIndex or Nodes.
                            this.viewNodesCount = value;
                        }
                    }
                    


                    /// <summary>
                    /// 被绑定的表头行域
                    /// </summary>
                    internal RowFieldCollection BindedHeaderRowFields
                    {
                        get
                        {
                            // Get-only: the header row list is created in the constructor and
                            // filled in place.
                            return this.bindedHeaderRowFields;
                        }
                    }

                    /// <summary>
                    /// 可显示节点行域
                    /// </summary>
                    internal RowField ViewNodeRowField
                    {
                        get
                        {
                            // The same RowField instance is returned on every call.
                            return this.viewNodeRowField;
                        }
                    }

                    /// <summary>
                    /// 序号固定列列域集合
                    /// </summary>
                    internal ColumnFieldCollection IndexColumnFields
                    {
                        get
                        {
                            // A flat ColumnFieldCollection, so the FieldLeft and FieldWidth
                            // helpers apply to it directly.
                            return this.indexColumnFields;
                        }
                    }

                    /// <summary>
                    /// 树形固定列列域集合
                    /// </summary>
                    internal ColumnFieldCollection TreeColumnFields
                    {
                        get
                        {
                            // Also flat, with the same running-width helpers available.
                            return this.treeColumnFields;
                        }
                    }
                    /// <summary>
                    /// 其它固定列列域集合单列数据集合
                    /// </summary>
                    internal ColumnCollection FixedColumns
                    {
                        get
                        {
                            // A ColumnCollection, so each entry is its own ColumnFieldCollection.
                            // Offsets are summed within one group; the collection has no total
                            // across groups.
                            return this.fixedColumns;
                        }
                    }


                    /// <summary>
                    /// 其它固定列列域集合
                    /// </summary>
                    internal ColumnCollection DynamicColumns
                    {
                        get
                        {
                            // Structured like FixedColumns and owned by this grid alone.
                            return this.dynamicColumns;
                        }
                    }

                    /// <summary>
                    /// 序号列单元格矩阵
                    /// </summary>
                    internal CellMatrix IndexCellMatrix
                    {
                        get
                        {
                            return this.indexCellMatrix;
                        }
                        set
                        {
                            // The setter swaps the matrix by reference and accepts null.
                            this.indexCellMatrix = value;
                        }
                    }

                    /// <summary>
                    /// 树形列单元格矩阵
                    /// </summary>
                    internal CellMatrix TreeCellMatrix
                    {
                        get
                        {
                            return this.treeCellMatrix;
                        }
                        set
                        {
                            // Same by-reference replacement as IndexCellMatrix.
                            this.treeCellMatrix = value;
                        }
                    }

                    /// <summary>
                    /// 固定列单元格矩阵集合
                    /// </summary>
                    internal CellMatrixCollection FixedCellMatrixs
                    {
                        get
                        {
                            // Get-only and created per grid. Entries are added to it in place.
                            return this.fixedCellMatrixs;
                        }
                    }

                    /// <summary>
                    /// 非固定列单元格矩阵集合
                    /// </summary>
                    internal CellMatrixCollection DynamicCellMatrixs
                    {
                        get
                        {
                            // Separate from FixedCellMatrixs and likewise get-only.
                            return this.dynamicCellMatrixs;
                        }
                    }

                    /// <summary>
                    /// 属于当前表格的节点集合
                    /// </summary>
                    internal ReadOnlyNodeCollection Nodes
                    {
                        get
                        {
                            // Created empty in the constructor and never replaced.
                            return this.nodes;
                        }
                    }

                    private float nodeIndent;
                    private Font font;
                    private bool visible;
                    private int rowIndex;
                    private int columnIndex;
                    private float gridWidth;
                    private float gridHeight;
                    private int beginningNodeIndex;
                    private int endingNodeIndex;
                    private int viewNodesCount;
                    private float left;
                    private float top;
                    private ColumnFieldCollection indexColumnFields;
                    private ColumnFieldCollection treeColumnFields;
                    private ColumnCollection fixedColumns;
                    private ColumnCollection dynamicColumns;
                    private CellMatrix indexCellMatrix;
                    private CellMatrix treeCellMatrix;
                    private CellMatrixCollection fixedCellMatrixs;
                    private CellMatrixCollection dynamicCellMatrixs;
                    private RowFieldCollection bindedHeaderRowFields;
                    private RowField viewNodeRowField;
                    private ReadOnlyNodeCollection nodes;
                }

                /// <summary>
                /// A typed list of PageGrid with two lookups: by position in the list, or by
                /// ColumnIndex and RowIndex.
                /// </summary>
                internal class PageGridCollection : IList<PageGrid>
                {
                    internal PageGridCollection()
                    {
                        // Only PageGrid items or null enter through the typed members.
                        this.list = new ArrayList();
                    }

                    /// <summary>
                    /// 增加一个表格
                    /// </summary>
                    /// <param name="item">表格</param>
                    public void Add(PageGrid item)
                    {
                        // Duplicates are allowed. Two grids with the same ColumnIndex and RowIndex
                        // can coexist, and the two-index lookup returns only the first.
                        list.Add(item);
                    }

                    /// <summary>
                    /// 索引器
                    /// </summary>
                    /// <param name="index">表格索引</param>
                    /// <returns>指定的表格</returns>
                    /// <remarks>索引index必须大于或等于零, 且小于<see cref="Count"/>, 否则返回null值</remarks>
                    public PageGrid this[int index]
                    {
                        get
                        {
                            if (index >= 0 && index < list.Count)
                            {
                                // The "as" cast returns null for a stored null or any foreign
                                // object.
                                return list[index] as PageGrid;
                            }
                            else
                            {
                                return null;
                            }
                        }
                        set
                        {
                            if (index >= 0 && index < list.Count)
                            {
                                // A write outside 0 to Count-1 is dropped silently.
                                list[index] = value;
                            }
                        }
                    }

                    /// <summary>
                    /// The column index comes first, then the row, which is the reverse of how rows
                    /// and columns are often written. The search is linear, returns the first grid
                    /// whose ColumnIndex and RowIndex both match, and returns null if none does. It
                    /// has no setter.
                    /// </summary>
                    public PageGrid this[int columnIndex, int rowIndex]
                    {
                        get
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                // If a null grid was added, reading ColumnIndex on it throws here.
                                if (this[i].ColumnIndex == columnIndex && this[i].RowIndex == rowIndex)
                                {
                                    return this[i];
                                }
                            }
                            return null;
                        }
                    }

                    #region IList<PageGrid> 成员

                    /// <summary>
                    /// 将某个表格从集合中移除
                    /// </summary>
                    /// <param name="item">表格</param>
                    public void Remove(PageGrid item)
                    {
                        // Reference match; only the first occurrence is removed.
                        list.Remove(item);
                    }

                    /// <summary>
                    /// 获得某个表格在集合中的索引
                    /// </summary>
                    /// <param name="item">表格</param>
                    /// <returns></returns>
                    public int IndexOf(PageGrid item)
                    {
                        return list.IndexOf(item);
                    }

                    /// <summary>
                    /// 插入一个表格
                    /// </summary>
                    /// <param name="index">表格插入的集合中的索引</param>
                    /// <param name="item">表格</param>
                    public void Insert(int index, PageGrid item)
                    {
                        // Throws outside 0 to Count. Insertion order decides which of two grids
                        // with equal indices the lookup returns.
                        list.Insert(index, item);
                    }

                    /// <summary>
                    /// 将某处的表格移除
                    /// </summary>
                    /// <param name="index">要移除的表格在集合中的索引</param>
                    public void RemoveAt(int index)
                    {
                        // An invalid index throws.
                        list.RemoveAt(index);
                    }

                    #endregion

                    #region ICollection<PageGrid> 成员

                    /// <summary>
                    /// 清除集合中所有成员
                    /// </summary>
                    public void Clear()
                    {
                        list.Clear();
                    }

                    /// <summary>
                    /// 判断某个表格是否包含在集合内
                    /// </summary>
                    /// <param name="item">表格</param>
                    /// <returns></returns>
                    public bool Contains(PageGrid item)
                    {
                        return list.Contains(item);
                    }

                    void ICollection<PageGrid>.CopyTo(PageGrid[] array, int arrayIndex)
                    {
                    }


                    /// <summary>
                    /// 集合中表格的个数
                    /// </summary>
                    public int Count
                    {
                        get
                        {
                            return list.Count;
                        }
                    }

                    /// <summary>
                    /// 该集合是否只读
                    /// </summary>
                    public bool IsReadOnly
                    {
                        get { return list.IsReadOnly; }
                    }

                    #endregion

                    bool ICollection<PageGrid>.Remove(PageGrid item)
                    {
                        return false;
                    }


                    #region IEnumerable<PageGrid> 成员
                    /// <summary>
                    /// 返回集合的遍历营几器
                    /// </summary>
                    /// <returns></returns>
                    public IEnumerator<PageGrid> GetEnumerator()
                    {
                        // Lazy iteration in list order.
                        foreach (PageGrid item in list)
                        {
                            yield return item;
                        }
                    }

                    #endregion

                    #region IEnumerable 成员

                    IEnumerator IEnumerable.GetEnumerator()
                    {
                        return GetEnumerator();
                    }


                    #endregion

                    private ArrayList list;
                }


                private float top;
                private PageCellMatrix reportHeader;
                private PageCellMatrix reportFooter;
                private PageCellMatrix pageHeader;
                private PageCellMatrix pageFooter;
                private PageGridCollection pageGrids;

            }

            /// <summary>
            /// A typed list of Span in the order added. Reads outside the range return null and
            /// writes outside it are ignored.
            /// </summary>
            internal class SpanCollection : IList<Span>
            {
                internal SpanCollection()
                {
                    // Only Span items or null enter through the typed members.
                    this.list = new ArrayList();
                }

                /// <summary>
                /// 增加切片
                /// </summary>
                /// <param name="item">切片</param>
                public void Add(Span item)
                {
                    // Accepts duplicates. The same Span instance added twice is iterated twice.
                    list.Add(item);
                }

                /// <summary>
                /// 索引器
                /// </summary>
                /// <param name="index"></param>
                /// <returns></returns>
                public Span this[int index]
                {
                    get
                    {
                        if (index >= 0 && index < list.Count)
                        {
                            // The "as" cast gives null rather than throwing.
                            return list[index] as Span;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    set
                    {
                        if (index >= 0 && index < list.Count)
                        {
                            // An out-of-range write does nothing.
                            list[index] = value;
                        }
                    }
                }

                #region IList<Span> 成员

                /// <summary>
                /// 将切片从集合中移除
                /// </summary>
                /// <param name="item">切片</param>
                public void Remove(Span item)
                {
                    // Removes the first reference match, or does nothing if the Span is absent.
                    list.Remove(item);
                }

                /// <summary>
                /// 获得切片在集合中的索引
                /// </summary>
                /// <param name="item">切片</param>
                /// <returns></returns>
                public int IndexOf(Span item)
                {
                    return list.IndexOf(item);
                }

                /// <summary>
                /// 插入一个切片
                /// </summary>
                /// <param name="index">切片插入的集合中的索引</param>
                /// <param name="item">切片</param>
                public void Insert(int index, Span item)
                {
                    // Throws for indices outside 0 to Count.
                    list.Insert(index, item);
                }

                /// <summary>
                /// 将某处的切片移除
                /// </summary>
                /// <param name="index">要移除的切片在集合中的索引</param>
                public void RemoveAt(int index)
                {
                    // Throws on an invalid index.
                    list.RemoveAt(index);
                }

                #endregion

                #region ICollection<Span> 成员

                /// <summary>
                /// 清除集合中所有成员
                /// </summary>
                public void Clear()
                {
                    list.Clear();
                }

                /// <summary>
                /// 判断某个切片是否包含在集合内
                /// </summary>
                /// <param name="item">切片</param>
                /// <returns></returns>
                public bool Contains(Span item)
                {
                    return list.Contains(item);
                }

                void ICollection<Span>.CopyTo(Span[] array, int arrayIndex)
                {
                }

                /// <summary>
                /// 集合中切片的个数
                /// </summary>
                public int Count
                {
                    get
                    {
                        return list.Count;
                    }
                }

                /// <summary>
                /// 该集合是否只读
                /// </summary>
                public bool IsReadOnly
                {
                    get { return list.IsReadOnly; }
                }

                #endregion

                bool ICollection<Span>.Remove(Span item)
                {
                    return false;
                }


                #region IEnumerable<Span> 成员
                /// <summary>
                /// 返回集合的遍历营几器
                /// </summary>
                /// <returns></returns>
                public IEnumerator<Span> GetEnumerator()
                {
                    // Lazy iteration; changing the list during the loop throws.
                    foreach (Span item in list)
                    {
                        yield return item;
                    }
                }

                #endregion

                #region IEnumerable 成员

                IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                #endregion

                private ArrayList list;
            }

            /// <summary>
            /// These three are plain per-page values. pageNumber starts non-null because the
            /// constructor assigns it.
            /// </summary>
            private string pageNumber;
            private float horizontalOffset;
            private float spanHeight;

            private SpanCollection spans;
        }

        /// <summary>
        /// A typed list of Page in the order added, using the same out-of-range rules as the other
        /// collections.
        /// </summary>
        internal class PageCollection : IList<Page>
        {
            internal PageCollection()
            {
                // Only Page items or null enter through the typed members.
                this.list = new ArrayList();
            }

            /// <summary>
            /// 增加一个页
            /// </summary>
            /// <param name="item">页</param>
            public void Add(Page item)
            {
                // Duplicates and null are accepted. The list keeps insertion order.
                list.Add(item);
            }

            /// <summary>
            /// 索引器
            /// </summary>
            /// <param name="index">页索引</param>
            /// <returns>指定的页</returns>
            /// <remarks>索引index必须大于或等于零, 且小于<see cref="Count"/>, 否则返回null值</remarks>
            public Page this[int index]
            {
                get
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // The "as" cast returns null for a stored null or a foreign object.
                        return list[index] as Page;
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // A write past the end is ignored, so Add is the only way to grow the
                        // list.
                        list[index] = value;
                    }
                }
            }

            #region IList<Page> 成员

            /// <summary>
            /// 将某个页从集合中移除
            /// </summary>
            /// <param name="item">页</param>
            public void Remove(Page item)
            {
                // Matches by reference, first occurrence only.
                list.Remove(item);
            }

            /// <summary>
            /// 获得某个页在集合中的索引
            /// </summary>
            /// <param name="item">页</param>
            /// <returns></returns>
            public int IndexOf(Page item)
            {
                return list.IndexOf(item);
            }

            /// <summary>
            /// 插入一个页
            /// </summary>
            /// <param name="index">页插入的集合中的索引</param>
            /// <param name="item">页</param>
            public void Insert(int index, Page item)
            {
                // The index goes straight to ArrayList and must lie between 0 and Count.
                list.Insert(index, item);
            }

            /// <summary>
            /// 将某处的页移除
            /// </summary>
            /// <param name="index">要移除的页在集合中的索引</param>
            public void RemoveAt(int index)
            {
                // Later pages shift down one place, and an invalid index throws.
                list.RemoveAt(index);
            }

            #endregion

            #region ICollection<Page> 成员

            /// <summary>
            /// 清除集合中所有成员
            /// </summary>
            public void Clear()
            {
                list.Clear();
            }

            /// <summary>
            /// 判断某个页是否包含在集合内
            /// </summary>
            /// <param name="item">页</param>
            /// <returns></returns>
            public bool Contains(Page item)
            {
                return list.Contains(item);
            }

            void ICollection<Page>.CopyTo(Page[] array, int arrayIndex)
            {
            }


            /// <summary>
            /// 集合中页的个数
            /// </summary>
            public int Count
            {
                get
                {
                    return list.Count;
                }
            }

            /// <summary>
            /// 该集合是否只读
            /// </summary>
            public bool IsReadOnly
            {
                get { return list.IsReadOnly; }
            }

            #endregion

            bool ICollection<Page>.Remove(Page item)
            {
                return false;
            }


            #region IEnumerable<Page> 成员
            /// <summary>
            /// 返回集合的遍历营几器
            /// </summary>
            /// <returns></returns>
            public IEnumerator<Page> GetEnumerator()
            {
                // Lazy iteration over the pages in order.
                foreach (Page item in list)
                {
                    yield return item;
                }
            }

            #endregion

            #region IEnumerable 成员

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            private ArrayList list;
        }

        /// <summary>
        /// 表格分片信息
        /// </summary>
        internal class GridInfo
        {


            /// <summary>
            /// Starting FilledNodeIndex, GridColumnIndex and GridRowIndex at -1 means a new
            /// GridInfo matches no lookup made with real non-negative indices until its position is
            /// set. FilledNodeIndex of -1 sits just before node 0.
            /// </summary>
            internal GridInfo()
            {
                this.filledNodeIndex = -1;
                this.gridColumnIndex = -1;
                this.gridRowIndex = -1;
            }

            /// <summary>
            /// 表格在当前页是否已经完成
            /// </summary>
            internal bool FinishedInPage
            {
                get
                {
                    return this.finishedInPage;
                }
                set
                {
                    // Starts false. It is stored apart from Finished, so a grid can be marked
                    // finished for this page while not finished overall.
                    this.finishedInPage = value;
                }
            }
            /// <summary>
            /// 表格是否已经完成
            /// </summary>
            internal bool Finished
            {
                get
                {
                    return this.finished;
                }
                set
                {
                    // Starts false; the class never sets it from FilledNodeIndex.
                    this.finished = value;
                }
            }

            /// <summary>
            /// 表格截止到当前页已经填充完成的节点索引
            /// </summary>
            internal int FilledNodeIndex
            {
                get
                {
                    return this.filledNodeIndex;
                }
                set
                {
                    // Stored as given. For example, after nodes 0 to 9 are placed it would be 9,
                    // and the next page would start at 10. The class does not enforce this.
                    this.filledNodeIndex = value;
                }
            }

            /// <summary>
            /// 表格列索引
            /// </summary>
            internal int GridColumnIndex
            {
                get
                {
                    return this.gridColumnIndex;
                }
                set
                {
                    // This and GridRowIndex are the keys of GridInfoCollection's two-index
                    // indexer.
                    this.gridColumnIndex = value;
                }
            }
            /// <summary>
            /// 表格行索引
            /// </summary>
            internal int GridRowIndex
            {
                get
                {
                    return this.gridRowIndex;
                }
                set
                {
                    // Defaults to -1 like GridColumnIndex, so an unset entry matches only a lookup
                    // at (-1, -1).
                    this.gridRowIndex = value;
                }
            }

            private bool finishedInPage;
            private bool finished;
            private int filledNodeIndex;
            private int gridColumnIndex;
            private int gridRowIndex;
        }


        /// <summary>
        /// A typed list of GridInfo with an extra lookup by grid column and row.
        /// </summary>
        internal class GridInfoCollection : IList<GridInfo>
        {
            internal GridInfoCollection()
            {
                // Only GridInfo items or null enter through the typed members.
                this.list = new ArrayList();
            }


            /// <summary>
            /// 增加单元格信息
            /// </summary>
            /// <param name="item">单元格信息</param>
            public void Add(GridInfo item)
            {
                // No duplicate check on the indices. Two entries for the same grid position can
                // both be stored, and the lookup then returns the earlier one.
                list.Add(item);
            }

            /// <summary>
            /// 索引器
            /// </summary>
            /// <param name="index">索引</param>
            /// <returns>指定的对象</returns>
            /// <remarks>索引index必须大于或等于零, 且小于<see cref="Count"/>, 否则返回null值</remarks>
            public GridInfo this[int index]
            {
                get
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // The "as" cast returns null for a stored null or any other type.
                        return list[index] as GridInfo;
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // An out-of-range write is dropped.
                        list[index] = value;
                    }
                }
            }

            /// <summary>
            /// 依列行下标寻找单元格信息
            /// </summary>
            /// <param name="columnIndex">列下标</param>
            /// <param name="rowIndex">行下标</param>
            /// <returns></returns>
            public GridInfo this[int columnIndex, int rowIndex]
            {
                // A linear search by column, then row. It returns the first match or null. With
                // entries (0,0) and (1,0), this[1,0] finds the second entry and this[0,1] returns
                // null.
                get
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // A null entry in the list makes this comparison throw.
                        if (this[i].GridColumnIndex == columnIndex
                            && this[i].GridRowIndex == rowIndex)
                        {
                            return this[i];
                        }
                    }
                    return null;
                }
            }

            #region IList<GridInfo> 成员

            /// <summary>
            /// 将某个对象从集合中移除
            /// </summary>
            /// <param name="item">对象</param>
            public void Remove(GridInfo item)
            {
                // Reference match; the first occurrence is removed.
                list.Remove(item);
            }

            /// <summary>
            /// 获得某个对象在集合中的索引
            /// </summary>
            /// <param name="item">对象</param>
            /// <returns></returns>
            public int IndexOf(GridInfo item)
            {
                return list.IndexOf(item);
            }

            /// <summary>
            /// 插入一个对象
            /// </summary>
            /// <param name="index">插入的集合中的索引</param>
            /// <param name="item">对象</param>
            public void Insert(int index, GridInfo item)
            {
                // Throws outside 0 to Count. Order affects which duplicate the two-index lookup
                // returns.
                list.Insert(index, item);
            }

            /// <summary>
            /// 将某处的对象移除
            /// </summary>
            /// <param name="index">要移除的对象在集合中的索引</param>
            public void RemoveAt(int index)
            {
                // An invalid index throws.
                list.RemoveAt(index);
            }

            #endregion

            #region ICollection<GridInfo> 成员

            /// <summary>
            /// 清除集合中所有成员
            /// </summary>
            public void Clear()
            {
                list.Clear();
            }

            /// <summary>
            /// 判断某个对象是否包含在集合内
            /// </summary>
            /// <param name="item">对象</param>
            /// <returns></returns>
            public bool Contains(GridInfo item)
            {
                return list.Contains(item);
            }

            void ICollection<GridInfo>.CopyTo(GridInfo[] array, int arrayIndex)
            {
            }

            /// <summary>
            /// 集合中对象的个数
            /// </summary>
            public int Count
            {
                get
                {
                    return list.Count;
                }
            }

            /// <summary>
            /// 该集合是否只读
            /// </summary>
            public bool IsReadOnly
            {
                get { return list.IsReadOnly; }
            }

            #endregion

            bool ICollection<GridInfo>.Remove(GridInfo item)
            {
                return false;
            }


            #region IEnumerable<GridInfo> 成员

            /// <summary>
            /// 返回集合的遍历营几器
            /// </summary>
            /// <returns></returns>
            public IEnumerator<GridInfo> GetEnumerator()
            {
                // Lazy iteration in stored order.
                foreach (GridInfo item in list)
                {
                    yield return item;
                }
            }
            #endregion

            #region IEnumerable 成员

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            #endregion

            private ArrayList list;
        }

        /// <summary>
        /// 虚列信息
        /// </summary>
        internal class BlankColumnInfo
        {
            /// <summary>
            /// Unlike GridInfo, nothing is set here, so every index starts at 0 and Zone starts at
            /// its enum's zero value. A fresh entry therefore refers to column 0, row 0.
            /// </summary>
            public BlankColumnInfo()
            {
            }

            /// <summary>
            /// 表格列索引
            /// </summary>
            internal int GridColumnIndex
            {
                get
                {
                    return this.gridColumnIndex;
                }
                set
                {
                    // GridColumnIndex and GridRowIndex locate the grid the entry belongs to.
                    // BlankColumnInfoCollection has no lookup by them, so callers match them by
                    // hand.
                    this.gridColumnIndex = value;
                }
            }

            /// <summary>
            /// 表格行索引
            /// </summary>
            internal int GridRowIndex
            {
                get
                {
                    return this.gridRowIndex;
                }
                set
                {
                    // Starts at 0, not -1.
                    this.gridRowIndex = value;
                }
            }


            /// <summary>
            /// 虚列向的发展方向(左、右)
            /// </summary>
            internal BlankColumnZone Zone
            {
                get
                {
                    return this.zone;
                }
                set
                {
                    // Stores whichever BlankColumnZone value is assigned, with no check.
                    this.zone = value;
                }
            }

            /// <summary>
            /// 指定虚列方向上可见列的最大索引
            /// </summary>
            internal int ZoneIndex
            {
                get
                {
                    return this.zoneIndex;
                }
                set
                {
                    // Stored as given, with no range check against any column list.
                    this.zoneIndex = value;
                }
            }

            /// <summary>
            /// 可列域数
            /// </summary>
            internal int FieldIndex
            {
                get
                {
                    return this.fieldIndex;
                }
                set
                {
                    // A plain int with default 0. The class does not derive it from ZoneIndex or
                    // from the column lists.
                    this.fieldIndex = value;
                }
            }

            private int gridColumnIndex;
            private int gridRowIndex;
            private BlankColumnZone zone;
            private int zoneIndex;
            private int fieldIndex;
        }

        /// <summary>
        /// A typed list of BlankColumnInfo. Unlike GridInfoCollection it offers no lookup by column
        /// and row, only by position.
        /// </summary>
        internal class BlankColumnInfoCollection : IList<BlankColumnInfo>
        {
            internal BlankColumnInfoCollection()
            {
                // Only BlankColumnInfo items or null enter through the typed members.
                this.list = new ArrayList();
            }

            /// <summary>
            /// 增加单元格信息
            /// </summary>
            /// <param name="item">单元格信息</param>
            public void Add(BlankColumnInfo item)
            {
                // Duplicates are accepted, including several entries for one grid position.
                list.Add(item);
            }

            /// <summary>
            /// 索引器
            /// </summary>
            /// <param name="index">索引</param>
            /// <returns>指定的对象</returns>
            /// <remarks>索引index必须大于或等于零, 且小于<see cref="Count"/>, 否则返回null值</remarks>
            public BlankColumnInfo this[int index]
            {
                get
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // The "as" cast yields null instead of throwing.
                        return list[index] as BlankColumnInfo;
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    if (index >= 0 && index < list.Count)
                    {
                        // An out-of-range write does nothing.
                        list[index] = value;
                    }
                }
            }


            #region IList<BlankColumnInfo> 成员

            /// <summary>
            /// 将某个对象从集合中移除
            /// </summary>
            /// <param name="item">对象</param>
            public void Remove(BlankColumnInfo item)
            {
                // Removes the first reference match.
                list.Remove(item);
            }

            /// <summary>
            /// 获得某个对象在集合中的索引
            /// </summary>
            /// <param name="item">对象</param>
            /// <returns></returns>
            public int IndexOf(BlankColumnInfo item)
            {
                return list.IndexOf(item);
            }

            /// <summary>
            /// 插入一个对象
            /// </summary>
            /// <param name="index">插入的集合中的索引</param>
            /// <param name="item">对象</param>
            public void Insert(int index, BlankColumnInfo item)
            {
                // Throws outside 0 to Count.
                list.Insert(index, item);
            }

            /// <summary>
            /// 将某处的对象移除
            /// </summary>
            /// <param name="index">要移除的对象在集合中的索引</param>
            public void RemoveAt(int index)
            {
                // An invalid index throws.
                list.RemoveAt(index);
            }

            #endregion

            #region ICollection<BlankColumnInfo> 成员

            /// <summary>
            /// 清除集合中所有成员
            /// </summary>
            public void Clear()
            {
                list.Clear();
            }

            /// <summary>
            /// 判断某个对象是否包含在集合内
            /// </summary>
            /// <param name="item">对象</param>
            /// <returns></returns>
            public bool Contains(BlankColumnInfo item)
            {
                return list.Contains(item);
            }

            void ICollection<BlankColumnInfo>.CopyTo(BlankColumnInfo[] array, int arrayIndex)
            {
            }

            /// <summary>
            /// 集合中对象的个数
            /// </summary>
            public int Count
            {
                get
                {
                    return list.Count;
                }
            }

            /// <summary>
            /// 该集合是否只读
            /// </summary>
            public bool IsReadOnly
            {
                get { return list.IsReadOnly; }
            }

            #endregion

            bool ICollection<BlankColumnInfo>.Remove(BlankColumnInfo item)
            {
                return false;
            }


            #region IEnumerable<BlankColumnInfo> 成员

            /// <summary>
            /// 返回集合的遍历营几器
            /// </summary>
            /// <returns></returns>
            public IEnumerator<BlankColumnInfo> GetEnumerator()
            {
                // Lazy iteration; modifying the list while looping throws.
                foreach (BlankColumnInfo item in list)
                {
                    yield return item;
                }
            }
            #endregion

            #region IEnumerable 成员

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            #endregion

            private ArrayList list;
        }

        #endregion



        /// <summary>
        /// Backing fields for the scalar settings. None of them is validated or derived from
        /// another field.
        /// </summary>
        private bool printPageNumber;
        /// <summary>
        /// 页码打印位置
        /// </summary>		
        private int pageNumberLocation;
        /// <summary>
        /// 页码区高度
        /// </summary>
        private float pageNumberHeight;

        /// <summary>
        /// Margins start at 0 and are read and written only through LeftMargin and TopMargin.
        /// </summary>
        private float topMargin;
        private float leftMargin;


        /// <summary>
        /// The page counts start at 0 and are never compared with Pages.Count inside this class.
        /// </summary>
        private int horizontalPages;
        private int verticalPages;

        /// <summary>
        /// 列域集合
        /// </summary>
        private ColumnFieldCollection columnFields;

        /// <summary>
        /// The collection fields below are assigned once in the constructor and never reassigned,
        /// which is what lets the get-only properties hand out stable references.
        /// </summary>
        private RowFieldCollection reportHeaderRowFields;
        private RowFieldCollection pageHeaderRowFields;

        private RowFieldCollection gridRowFields;

        private RowFieldCollection pageFooterRowFields;
        private RowFieldCollection reportFooterRowFields;

        private ColumnFieldCollection gridColumnFields;

        /// <summary>
        /// The page list behind Pages.
        /// </summary>
        private PageCollection pages;

        /// <summary>
        /// Per-grid fill progress behind GridInfos.
        /// </summary>
        private GridInfoCollection gridInfos;

        /// <summary>
        /// Blank-column records behind BlankColumnInfos.
        /// </summary>
        private BlankColumnInfoCollection blankColumnInfos;
    }
}
