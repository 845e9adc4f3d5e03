/*
 * Keeps the ordered list of row header fields for a sheet and the vertical layout derived from it.
 * Each field gets a running ID, its list position as Index, and a Top equal to the summed heights
 * of the visible fields above it, and the collection caches the total visible height. Add,
 * AddRange, Insert, Remove and RemoveAt first raise a cancellable Before event, then update IDs,
 * indexes, Tops and the cache, then raise an after event with the row header as sender. The
 * HeightChanged event of each field added through Add, AddRange or Insert is wired to one handler,
 * which recomputes the total and re-chains the Tops of the fields below it. Alongside sit a small
 * holder for row header scroll state, a hand-written enumerator over the collection, and two event
 * argument classes used by column and row header events.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class Sheet:ControlBase
    {
        /// <summary>
        /// Static and writable, so one value is shared by all Sheet instances.
        /// </summary>
        internal static string prefix = "Sheet";
        /// <summary>
        /// Number of areas in SheetHeaderAndFooter, the length of the per-area arrays.
        /// </summary>
        const int TOTAL_HEADERANDFOOTER = 5;
    }

	/// <summary>
	/// Holds the row header's vertical scroll state as plain values: a range, a start value and a
	/// partial-display flag. Nothing is checked, so SetRange accepts a min above max and
	/// SetStartScrollValue is not clamped into the range; all values start at 0 and false.
	/// </summary>
	internal class SheetRowHeaderVerticalScrollContext
	{
		private int minValue;
		private int maxValue;
		private int startScrollValue;
		private bool partialDisplayed;
		internal SheetRowHeaderVerticalScrollContext()
		{
		}
		internal int MinValue { get { return this.minValue; } }
		internal int StartScrollValue { get { return this.startScrollValue; } }
		internal int MaxValue { get { return this.maxValue; } }
		internal bool PartialDisplayed { get { return this.partialDisplayed; } }

		internal void SetRange(int min, int max)
		{
			this.minValue = min; this.maxValue = max;
		}
		internal void SetPartialDisplay(bool newPartialDisplayed)
		{
			this.partialDisplayed = newPartialDisplayed;
		}
		internal void SetStartScrollValue(int newStartScrollValue)
		{
			this.startScrollValue = newStartScrollValue;
		}
	}

	#region RowHeaderFieldCollectionEnumerator
    /// <summary>
    /// Walks the collection by position through its indexer. The count is read again on each
    /// MoveNext, so rows added or removed while enumerating change what is visited rather than
    /// raising an error.
    /// </summary>
    internal class RowHeaderFieldCollectionEnumerator : IEnumerator<RowHeaderField>
    {
        /// <summary>
        /// -1 places the enumerator before the first row, as IEnumerator expects.
        /// </summary>
        private int position = -1;
        private RowHeaderFieldCollection collection;

        internal RowHeaderFieldCollectionEnumerator(RowHeaderFieldCollection owner)
        {
            position = -1;
            collection = owner;
        }

        #region IEnumerator<RowHeaderField> Members

        public RowHeaderField Current
        {
            get
            {
                // Goes through the collection indexer, which returns null for an out-of-range
                // position, so reading this before MoveNext gives null instead of throwing.
                return collection[position];
            }
        }

        public void Dispose()
        {
            // Drops the reference to the collection; the enumerator can't be moved afterwards,
            // since MoveNext reads collection.Count.
            collection = null;
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return null;
            }
        }

        public bool MoveNext()
        {
            // Advances only while a later row exists. With Count 3, position goes -1, 0, 1, 2 and
            // the fourth call returns false, leaving position at 2.
            if (position < collection.Count - 1)
            {
                position++;
                return true;
            }
            else
                return false;
        }

        public void Reset()
        {
            // Rewinds so the next MoveNext lands on row 0.
            position = -1;
        }

        #endregion
    }
	#endregion RowHeaderFieldCollectionEnumerator

    /// <summary>
    /// RowHeaderField的集合
    /// </summary>
    public class RowHeaderFieldCollection : IList<RowHeaderField>, IDisposable
    {
        /// <summary>
        /// Holds the fields in display order. Add, AddRange, Insert, Remove and RemoveAt keep each
        /// field's Index equal to its position here and its Top chained from the row above; the
        /// indexer setter does not.
        /// </summary>
        private ArrayList list;

        /// <summary>
        /// The three Before events receive a RowHeaderFieldCancelEventArgs, and a handler setting
        /// Cancel stops the change before any state is touched. All events here except
        /// RowHeaderFieldHeightChanged are raised with the row header as sender.
        /// </summary>
        internal event EventHandler<RowHeaderFieldCancelEventArgs> BeforeAddRowHeaderField;
        internal event EventHandler<RowHeaderFieldCancelEventArgs> BeforeAddRowHeaderFieldRange;
        internal event EventHandler<RowHeaderFieldCancelEventArgs> BeforeRemoveRowHeaderField;
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldHeightChanged;
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldAdded;
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldRangeAdded;
        internal event EventHandler<RowHeaderFieldEventArgs> RowHeaderFieldRemoved;

        private RowHeader rowHeader;
        /// <summary>
        /// Cached sum of Height over non-hidden fields. Add, AddRange, Insert, Remove and RemoveAt
        /// adjust it by one field's height, a height change or UpdateTotalHeight rescans all
        /// fields, and Clear sets it to 0.
        /// </summary>
        private float totalHeight;
        /// <summary>
        /// Next ID to hand out. It starts at 1 and rises by one for each field that Add, AddRange
        /// or Insert accepts, so IDs are not reused after removal.
        /// </summary>
        private int currentID;
        /// <summary>
        /// Set once either Dispose path has run, so the managed cleanup happens at most once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// 初始化一个新的RowHeaderFieldCollection实例
        /// </summary>
        public RowHeaderFieldCollection()
        {
            currentID = 1;
            this.list = new ArrayList();
        }

        /// <summary>
        /// On the finalizer path, Dispose(false) only marks the object disposed and leaves the list
        /// and row header alone.
        /// </summary>
        ~RowHeaderFieldCollection()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// 获得或设置RowHeader
        /// </summary>
        internal RowHeader RowHeader
        {
            get
            {
                return rowHeader;
            }
            set
            {
                rowHeader = value;
            }
        }

        #region IList<RowHeaderField> 成员

        /// <summary>
        /// 在RowHeader列表后增加一个RowHeaderField
        /// </summary>
        public int Add(RowHeaderField item)
        {
            if (this.BeforeAddRowHeaderField != null)
            {
                // The proposed index is the current count, the slot the item will take.
                RowHeaderFieldCancelEventArgs e = new RowHeaderFieldCancelEventArgs(rowHeader, item, list.Count);
                this.BeforeAddRowHeaderField(rowHeader, e);
                // A cancelled add changes nothing and returns 0.
                if (e.Cancel)
                    return 0;
            }

            // The item is bound to this collection's row header only when one is set; otherwise it
            // keeps whatever it had.
            if (this.RowHeader != null)
                item.RowHeader = this.RowHeader;
            // Unlike AddRange, Add does not check whether the item is already present, so adding
            // the same field twice gives it a new ID and a second slot.
            item.SetID(currentID);
            currentID++;

            int index = list.Add(item);
            // Hidden fields take no vertical space, so they are left out of the cached total.
            if (!item.Hide)
            {
                totalHeight += item.Height;
            }
            item.SetIndex(list.Count - 1);
            if (list.Count > 1)
            {
                // Top chains from the previous last row: its Top plus its height, or plus 0 if it
                // is hidden. With that row at Top 40 and Height 20, the new Top is 60; if that row
                // is hidden, the new Top is 40.
                item.Top = this[list.Count - 2].Top + (this[list.Count - 2].Hide ? 0 : this[list.Count - 2].Height);
            }
            else
                item.Top = 0;
            // Subscribing lets later height changes of this field re-chain the Tops below it
            // through RowHeader_FieldHeightChanged.
            item.HeightChanged += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
            if (this.RowHeaderFieldAdded != null)
                this.RowHeaderFieldAdded(rowHeader, new RowHeaderFieldEventArgs(rowHeader, item, list.Count - 1));
            // The value from ArrayList.Add, equal to the Index just set.
            return index;
        }

        /// <summary>
        /// 批量添加Fields。
        /// </summary>
        /// <param name="array">Fields</param>
        public void AddRange(RowHeaderField[] array)
        {
            // An empty array returns before any event is raised.
            if (array.Length == 0)
                return;

            if (this.BeforeAddRowHeaderFieldRange != null)
            {
                // The handler sees the whole array and the count before the batch, which is the
                // index the first accepted field will get.
                RowHeaderFieldCancelEventArgs e = new RowHeaderFieldCancelEventArgs(rowHeader, array, list.Count);
                this.BeforeAddRowHeaderFieldRange(rowHeader, e);
                if (e.Cancel)
                    return;
            }

            // Accepted fields are gathered here and appended in one call after their Index and Top
            // are set.
            ArrayList newList = new ArrayList();
            for (int i = 0; i < array.Length; i++)
            {
                // Null entries and rows already in the collection are skipped. Later Index values
                // follow the packed position rather than the array position.
                if (array[i] != null && !list.Contains(array[i]))
                {
                    if (rowHeader != null)
                    {
                        array[i].RowHeader = rowHeader;
                    }
                    array[i].SetID(currentID);
                    currentID++;
                    array[i].HeightChanged += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
                    if (!array[i].Hide)
                    {
                        totalHeight += array[i].Height;
                    }
                    newList.Add(array[i]);
                    // Index and Top are set from the packed position before list.AddRange runs. For
                    // that reason list.Count here is still the count before the batch.
                    array[i].SetIndex(list.Count + newList.Count - 1);
                    // The first accepted field chains from the last existing row, read through the
                    // indexer because the batch isn't appended yet; later ones chain from the
                    // previous accepted field. With the last existing row at Top 100 and Height
                    // 25, and accepted heights 30 then 10, the new Tops are 125 and 155.
                    if (newList.Count == 1)
                    {
                        if (list.Count > 0)
                            array[i].Top = this[list.Count - 1].Top + (this[list.Count - 1].Hide ? 0 : this[list.Count - 1].Height);
                        else
                            array[i].Top = 0;
                    }
                    else
                    {
                        RowHeaderField prev = (RowHeaderField)newList[newList.Count - 2];
                        array[i].Top = prev.Top + (prev.Hide ? 0 : prev.Height);
                    }
                }
            }
            list.AddRange(newList);
            if (this.RowHeaderFieldRangeAdded != null)
                this.RowHeaderFieldRangeAdded(rowHeader, new RowHeaderFieldEventArgs(rowHeader, array, list.Count - 1));
        }

        /// <summary>
        /// 判断一个对象是否存在于集合中。
        /// </summary>
        /// <param name="item">对象。</param>
        /// <returns>存在返回true，否则返回false。</returns>
        public bool Contains(RowHeaderField item)
        {
            // Linear scan using RowHeaderField's == operator, while Add and AddRange go through
            // ArrayList.Contains, which uses Equals.
            foreach (RowHeaderField field in list)
            {
                if (field == item)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 计算某一范围的RowHeaderField的总高度
        /// </summary>
        /// <param name="topIndex">首索引。</param>
        /// <param name="bottomIndex">末索引。</param>
        /// <returns>若首索引或末索引不存在则返回0。</returns>
        public float FieldHeight(int topIndex, int bottomIndex)
        {
            // Either index out of range gives 0.
            if (topIndex < 0 || topIndex >= list.Count)
                return 0;
            if (bottomIndex < 0 || bottomIndex >= list.Count)
                return 0;
            // The two indexes may come in either order.
            int i = Math.Min(topIndex, bottomIndex);
            int j = Math.Max(topIndex, bottomIndex);
            // Span from the upper row's Top to the lower row's bottom. Rows hidden in between add
            // nothing, since Tops skip them, but the lower row's height field is added even when
            // that row is hidden. With Tops 0, 20, 50 and heights 20, 30, 10, FieldHeight(2, 0) =
            // 50 - 0 + 10 = 60.
            return this[j].Top - this[i].Top + this[j].height;
        }

        /// <summary>
        /// 获取指定项的Top。
        /// </summary>
        /// <param name="index">索引</param>
        public float FieldTop(int index)
        {
            // Out-of-range indexes return 0, the same value as the first row's Top.
            if (index >= 0 && index < list.Count)
                return this[index].Top;
            return 0;
        }

        /// <summary>
        /// 返回指定索引之间的RowHeaderField的总Top。若索引无效则返回0。
        /// </summary>
        /// <param name="topIndex">以0开始的首索引。</param>
        /// <param name="bottomIndex">以0开始的末索引。</param>
        /// <returns>返回指定索引之间的RowHeaderField的总Top。若索引无效则返回0。</returns>
        public float FieldTop(int topIndex, int bottomIndex)
        {
            // Only an empty list and negative indexes are rejected. An index at or past Count
            // makes the indexer return null, and reading Top then throws NullReferenceException.
            if (list.Count == 0)
                return 0;
            if (bottomIndex < 0 || topIndex < 0)
                return 0;
            // Signed difference of stored Tops: with Tops 0, 20, 50, (0, 2) gives 50 and (2, 0)
            // gives -50.
            return this[bottomIndex].Top - this[topIndex].Top;
        }

        /// <summary>
        /// 获取某项在拖动区域中的Top
        /// </summary>
        /// <param name="index">以0开始的索引。</param>
        public float FieldTopInDraggingMode(int index)
        {
            // Unlike FieldTop, this ignores stored Tops and sums HeightInDraggingMode of the
            // visible rows above index on each call, so index 0 gives 0.
            float totalheight = 0;
            if (index >= this.Count || index < 0)
                return 0;
            for (int i = 0; i < index; i++)
            {
                if (!this[i].Hide)
                    totalheight += this[i].HeightInDraggingMode;
            }
            return totalheight;
        }

        /// <summary>
        /// 计算指定索引之间的RowHeaderField的总Top。
        /// </summary>
        /// <param name="topIndex">以0开始的首索引。</param>
        /// <param name="bottomIndex">以0开始的末索引。</param>
        /// <returns>若索引无效则返回0。</returns>
        public float FieldTopInDraggingMode(int topIndex, int bottomIndex)
        {
            float totalheight = 0;
            // Reversed or negative indexes give 0, and bottomIndex itself is excluded, so equal
            // indexes also give 0. There is no upper bound check: a bottomIndex past Count reaches
            // a null row and throws NullReferenceException.
            if (bottomIndex < topIndex || topIndex < 0)
                return 0;
            for (int i = topIndex; i < bottomIndex; i++)
            {
                if (!this[i].Hide)
                    totalheight += this[i].HeightInDraggingMode;
            }
            return totalheight;
        }

        public int IndexOf(RowHeaderField item)
        {
            // ArrayList.IndexOf compares with Equals and gives -1 when the item is absent.
            return list.IndexOf(item);
        }

        public void Insert(int index, RowHeaderField item)
        {
            if (this.BeforeAddRowHeaderField != null)
            {
                // The before event gets the requested index; nothing is validated before it fires.
                RowHeaderFieldCancelEventArgs e = new RowHeaderFieldCancelEventArgs(rowHeader, item, index);
                this.BeforeAddRowHeaderField(rowHeader, e);
                if (e.Cancel)
                    return;
            }

            if (this.RowHeader != null)
                item.RowHeader = this.RowHeader;
            // The ID is used up here, before the list insert happens.
            item.SetID(currentID);
            currentID++;
            // Rows at index and after will move down one slot, so their Index is raised before the
            // list shifts.
            for (int i = index; i < list.Count; i++)
            {
                RowHeaderField field = list[i] as RowHeaderField;
                if (field != null)
                    field.SetIndex(field.Index + 1);
            }
            item.SetIndex(index);
            // The Top is taken from the row that will sit above, which is still at index - 1 since
            // the item is not inserted yet.
            if (index > 0)
                item.Top = this[index - 1].Top + (this[index - 1].Hide ? 0 : this[index - 1].Height);
            else
                item.Top = 0;
            list.Insert(index, item);
            //计算其后元素所在位置
            for (int i = index + 1; i < list.Count; i++)
            {
                // Each Top depends on the one above, so the walk runs downward from the inserted
                // row. Inserting a height-15 row at Top 20 moves the row that was at 20 to 35.
                this[i].Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].height);
            }
            if (!item.Hide)
            {
                totalHeight += item.Height;
            }
            if (this.RowHeaderFieldAdded != null)
                this.RowHeaderFieldAdded(rowHeader, new RowHeaderFieldEventArgs(rowHeader, item, index));
            // The height handler is attached after RowHeaderFieldAdded fires, unlike Add, so a
            // height change made inside that handler isn't re-chained by this collection.
            item.HeightChanged += new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
        }

        public void Remove(RowHeaderField item)
        {
            // The position comes from item.Index rather than a search, so it relies on Index
            // matching the list slot.
            int index = item.Index;
            if (this.BeforeRemoveRowHeaderField != null)
            {
                RowHeaderFieldCancelEventArgs e = new RowHeaderFieldCancelEventArgs(rowHeader, item, index);
                this.BeforeRemoveRowHeaderField(rowHeader, e);
                if (e.Cancel)
                    return;
            }

            // Unsubscribing first stops the removed field's later height changes from reaching
            // this collection.
            item.HeightChanged -= new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
            if (!item.Hide)
            {
                totalHeight -= item.Height;
            }
            // ArrayList.Remove takes out the first entry equal to item.
            list.Remove(item);
            // Rows after the gap move up one slot: each Index drops by one and its Top is
            // re-chained from the new row above. With Tops 0, 20, 50, 60 and heights 20, 30, 10,
            // removing index 1 moves the old index-2 row to Top 20 and the old index-3 row to Top
            // 30.
            for (int i = index; i < list.Count; i++)
            {
                RowHeaderField field = list[i] as RowHeaderField;
                if (field != null)
                {
                    field.SetIndex(field.Index - 1);
                    if (i > 0)
                        field.Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].Height);
                    else
                        field.Top = 0;
                }
            }
            // A second pass re-chains the same rows; when index is 0, it also pins the new first
            // row to Top 0.
            if (index > 0)
            {
                for (int i = index; i < list.Count; i++)
                {
                    this[i].Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].Height);
                }
            }
            else
            {
                if (list.Count > 0)
                    this[0].Top = 0;
                for (int i = 1; i < list.Count; i++)
                {
                    this[i].Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].Height);
                }
            }
            if (this.RowHeaderFieldRemoved != null)
                this.RowHeaderFieldRemoved(rowHeader, new RowHeaderFieldEventArgs(rowHeader, item, index));
        }

        public void RemoveAt(int index)
        {
            // An empty list returns before any event. A non-empty list with an out-of-range index
            // gets a null item from the indexer.
            if (list.Count == 0)
                return;
            RowHeaderField item = this[index];
            if (this.BeforeRemoveRowHeaderField != null)
            {
                RowHeaderFieldCancelEventArgs e = new RowHeaderFieldCancelEventArgs(rowHeader, item, index);
                this.BeforeRemoveRowHeaderField(rowHeader, e);
                if (e.Cancel)
                    return;
            }
			// Unsubscribing before zeroing Height keeps that change, if the setter raises
			// HeightChanged, from reaching this collection's handler.
			item.HeightChanged -= new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
			if (!item.Hide)
			{
				totalHeight -= item.Height;
			}
			// The removed field keeps Height 0 afterwards, unlike Remove, which leaves its height
			// as it was.
			item.Height = 0;
            // Removes by position, so no equality search is involved.
            list.RemoveAt(index);
            for (int i = index; i < list.Count; i++)
            {
                RowHeaderField field = list[i] as RowHeaderField;
                if (field != null)
                {
                    field.SetIndex(field.Index - 1);
                    if (i > 0)
                        field.Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].Height);
                    else
                        field.Top = 0;
                }
            }
            if (index > 0)
            {
                for (int i = index; i < list.Count; i++)
                {
                    this[i].Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].Height);
                }
            }
            else
            {
                if (list.Count > 0)
                    this[0].Top = 0;
                for (int i = 1; i < list.Count; i++)
                {
                    this[i].Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].Height);
                }
            }
            if (this.RowHeaderFieldRemoved != null)
                this.RowHeaderFieldRemoved(rowHeader, new RowHeaderFieldEventArgs(rowHeader, item, index));
        }
        #endregion

        /// <summary>
        /// 通过ID获取某一项
        /// </summary>
        /// <returns>若未找到则返回null。</returns>
        public RowHeaderField GetFieldByID(int id)
        {
            // Linear search by ID; empty slots are skipped and the first match wins.
            for (int i = 0; i < list.Count; i++)
            {
                if (this[i] != null && this[i].ID == id)
                    return this[i];
            }
            return null;
        }

        /// <summary>
        /// 返回整个RowField所占的总Height。
        /// </summary>
        public float TotalFieldHeight()
        {
            // Returns the cache without rescanning; UpdateTotalHeight refreshes it.
            return this.totalHeight;
        }

        /// <summary>
        /// 返回指定索引处的行对象
        /// </summary>
        public RowHeaderField this[int index]
        {
            get
            {
                // Out-of-range reads give null instead of throwing.
                if (index >= 0 && index < list.Count)
                    return list[index] as RowHeaderField;
                return null;
            }
            set
            {
                // Out-of-range writes are ignored. A write in range just replaces the slot: ID,
                // Index, Top, the cached total and the HeightChanged subscription are not updated.
                if (index >= 0 && index < list.Count)
                    list[index] = value;
            }
        }

        private float GetTotalHeight()
        {
            // Full rescan of visible heights. Every slot must hold a field, since a null slot
            // would throw on Hide.
            float height = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (!this[i].Hide)
                    height += this[i].Height;
            }
            return height;
        }

        private void RowHeader_FieldHeightChanged(object sender, RowHeaderFieldEventArgs e)
        {
            // The total is rebuilt by a full scan.
            this.totalHeight = GetTotalHeight();
            // Only rows below the changed one move, so re-chaining starts at FieldIndex + 1 and
            // relies on that index matching the field's slot. Growing row 2 from 10 to 25 when row
            // 3 was at Top 60 puts row 3 at 75.
            for (int i = e.FieldIndex + 1; i < list.Count; i++)
            {
                this[i].Top = this[i - 1].Top + (this[i - 1].Hide ? 0 : this[i - 1].Height);
            }
            if (this.RowHeaderFieldHeightChanged != null)
                this.RowHeaderFieldHeightChanged(sender, new RowHeaderFieldEventArgs(rowHeader, e.Field, e.Field.Index));
        }

        internal void UpdateTotalHeight()
        {
            // Refreshes only the cached total; Tops are left as they are.
            totalHeight = GetTotalHeight();
        }

        #region IDisposable 成员

        /// <summary>
        /// 清除对象
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Explicit disposal suppresses the finalizer, since cleanup has already run.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Managed cleanup runs only on the explicit path. The list is cleared without
                // detaching the HeightChanged handlers, unlike Clear.
                if (disposing)
                {
                    this.rowHeader = null;
                    if (this.list != null)
                        this.list.Clear();
                }
            }
            // Set on both paths, so a later Dispose does nothing.
            disposed = true;
        }
        #endregion

        #region ICollection<RowHeaderField> 成员

        void ICollection<RowHeaderField>.Add(RowHeaderField item)
        {

        }

        /// <summary>
        /// Clear does not reset currentID.
        /// </summary>
        public void Clear()
        {
            // Handlers are detached first so removed fields can't call back into this collection.
            foreach (RowHeaderField field in list)
            {
                if (field != null)
                    field.HeightChanged -= new EventHandler<RowHeaderFieldEventArgs>(RowHeader_FieldHeightChanged);
            }
            // No Before or after events are raised, and the fields keep their Index, Top and row
            // header.
            list.Clear();
            totalHeight = 0;
        }

        void ICollection<RowHeaderField>.CopyTo(RowHeaderField[] array, int arrayIndex)
        {

        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            // An ArrayList created with new is writable, so this is false.
            get { return list.IsReadOnly; }
        }

        bool ICollection<RowHeaderField>.Remove(RowHeaderField item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<RowHeaderField> 成员

        public IEnumerator<RowHeaderField> GetEnumerator()
        {
            // Each call starts a fresh enumerator positioned before the first row.
            return new RowHeaderFieldCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return null;
        }

        #endregion
    }

	#region LayoutPanelColumnFieldEventArgs
		/// <summary>
		/// Event-specific information associated with events that are raised by the 
		/// <see cref="LayoutPanelColumnField"/> class.
		/// </summary>
		public class LayoutPanelColumnFieldEventArgs : EventArgs
		{
			/// <summary>
			/// Internal fields, so code in this assembly can set values after construction, while
			/// the public properties are read-only.
			/// </summary>
			internal LayoutPanelColumnField field;
			internal int fieldIndex;

			/// <summary>
			/// Leaves fieldIndex at 0.
			/// </summary>
			public LayoutPanelColumnFieldEventArgs(LayoutPanelColumnField field)
			{
				this.field = field;
			}

			public LayoutPanelColumnFieldEventArgs(LayoutPanelColumnField field, int index)
			{
				this.field = field;
				fieldIndex = index;
			}

			/// <summary>
			/// 获得该字段和事件相关的信息
			/// </summary>
			public LayoutPanelColumnField Field { get { return this.field; } }

			/// <summary>
			/// 获得字段的索引
			/// </summary>
			public int FieldIndex { get { return fieldIndex; } }
		}
	#endregion LayoutPanelColumnFieldEventArgs

    #region GridHeaderCancelEventArgs
	/// <summary>
	/// Event-specific information associated with events that are raised by some 
	/// events of the <see cref="ColumnHeader"/>.cs
	/// </summary>
    public class GridHeaderCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Fields fall into groups for cells, column headers, row headers, selection and dragging.
        /// Each constructor fills one group, and the rest keep their defaults: null and 0, except
        /// for the -1 indexes below.
        /// </summary>
        internal CellMatrix cellMatrix;
        internal Cell cell;
        internal CellStyle cellStyle;

        internal ColumnHeader columnHeader;
        internal ColumnHeaderField columnHeaderField;
        internal int columnHeaderFieldIndex;
        /// <summary>
        /// This and the two selection indexes start at -1, and no constructor sets them; code in
        /// this assembly assigns them directly.
        /// </summary>
        internal int columnHeaderIndex = -1;
		internal float fieldContentMaxLength;

        internal RowHeader rowHeader;
        internal RowHeaderField rowHeaderField;
        internal int rowHeaderFieldIndex;

        internal int selectedLeftMostFieldIndex = -1;
        internal int selectedRightMostFieldIndex = -1;

        internal ColumnHeaderZone columnHeaderZone;

        /// <summary>
        /// Set only by the dragging constructor; it stays 0 otherwise.
        /// </summary>
        internal int draggingY;

        /// <summary>
        /// 初始化
        /// </summary>
        public GridHeaderCancelEventArgs()
        {
        }

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderCancelEventArgs(int draggingY)
		{
			this.draggingY = draggingY;
		}

        /// <summary>
        /// 初始化
        /// </summary>
        public GridHeaderCancelEventArgs(CellMatrix cellMatrix, Cell cell)
        {
            this.cellMatrix = cellMatrix;
            this.cell = cell;
        }

        public GridHeaderCancelEventArgs(CellMatrix cellMatrix, CellStyle cellStyle)
        {
            this.cellMatrix = cellMatrix;
            this.cellStyle = cellStyle;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public GridHeaderCancelEventArgs(ColumnHeader header)
        {
            this.columnHeader = header;
        }

		/// <summary>
		/// 初始化
		/// </summary>
		public GridHeaderCancelEventArgs(ColumnHeader header, ColumnHeaderField columnHeaderField)
		{
			this.columnHeader = header;
			this.columnHeaderField = columnHeaderField;
		}

        /// <summary>
        /// 初始化
        /// </summary>
        public GridHeaderCancelEventArgs(ColumnHeader header, ColumnHeaderField columnHeaderField, int columnHeaderFieldIndex)
        {
            this.columnHeader = header;
            this.columnHeaderField = columnHeaderField;
            this.columnHeaderFieldIndex = columnHeaderFieldIndex;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public GridHeaderCancelEventArgs(RowHeader rowHeader, RowHeaderField rowHeaderField)
        {
            this.rowHeader = rowHeader;
            this.rowHeaderField = rowHeaderField;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public GridHeaderCancelEventArgs(RowHeader rowHeader, RowHeaderField rowHeaderField, int rowHeaderFieldIndex)
        {
            this.rowHeader = rowHeader;
            this.rowHeaderField = rowHeaderField;
            this.rowHeaderFieldIndex = rowHeaderFieldIndex;
        }

        public CellMatrix CellMatrix { get { return cellMatrix; } }

        public Cell Cell { get { return cell; } }

        public CellStyle CellStyle { get { return cellStyle; } }

        /// <summary>
        /// 与事件相关的ColumnHeader。
        /// </summary>
        public ColumnHeader ColumnHeader { get { return columnHeader; } }

        /// <summary>
        /// 与事件相关的ColumnHeaderField。
        /// </summary>
        public ColumnHeaderField ColumnHeaderField { get { return columnHeaderField; } }

        /// <summary>
        /// The one settable property here, internal, so code in this assembly can write a content
        /// length through the event arguments.
        /// </summary>
        internal float ColumnHeaderFieldContentMaxLength { get { return this.fieldContentMaxLength; } set { this.fieldContentMaxLength = value; } }

        /// <summary>
        /// 与事件相关的ColumnHeaderField的索引。
        /// </summary>
        public int ColumnHeaderFieldIndex { get { return columnHeaderFieldIndex; } }

        /// <summary>
        /// 与事件相关的ColumnHeader的索引。
        /// </summary>
        public int ColumnHeaderIndex { get { return columnHeaderIndex; } }

        /// <summary>
        /// 与事件相关的ColumnHeaderZone。
        /// </summary>
        public ColumnHeaderZone ColumnHeaderZone { get { return columnHeaderZone; } }

        public RowHeader RowHeader { get { return rowHeader; } }

        /// <summary>
        /// 与事件相关的RowHeaderField。
        /// </summary>
        public RowHeaderField RowHeaderField { get { return rowHeaderField; } }

        /// <summary>
        /// 与事件相关的RowHeaderField的索引。
        /// </summary>
        public int RowHeaderFieldIndex
        {
            get
            {
                return rowHeaderFieldIndex;
            }
        }

        /// <summary>
        /// 所选区域中最左端的字段的索引。
        /// </summary>
        public int SelectedLeftMostFieldIndex { get { return selectedLeftMostFieldIndex; } }

        /// <summary>
        /// 所选区域中最右端的字段的索引。
        /// </summary>
        public int SelectedRightMostFieldIndex { get { return selectedRightMostFieldIndex; } }

        /// <summary>
        /// 拖动时相对列标题顶部的位置
        /// </summary>
        public int DraggingY { get { return draggingY; } }
    }
	#endregion GridHeaderCancelEventArgs
}
