/*
 * Keeps an ordered list of column header fields and maintains, for each field added through it, a
 * position index, an ID drawn from a running counter and a Left offset equal to the summed widths
 * of the visible fields before it, plus a cached total of visible widths. Add, AddRange and Insert
 * reject a field already present by reference or by non-empty key, raise a cancellable "before"
 * event, stamp the owning header and ID, subscribe to the field's width and property changes, then
 * raise an "added" event. Remove, RemoveAt and Clear mirror this with a cancellable "before
 * remove" event and a "removed" event. A width change on a field re-flows the Left values of the
 * fields after it and is re-raised by the collection. Geometry helpers turn Left and Width into
 * offsets, spans and rectangles, and an index-based enumerator walks the list through Count and
 * the indexer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region 枚举器
    /// <summary>
    /// 表示用于迭代列头属性集合的枚举器
    /// </summary>
    internal class ColumnHeaderFieldCollectionEnumerator : IEnumerator<ColumnHeaderField>, IDisposable
    {
        /// <summary>
        /// Index of the current element; -1 means before the first element, which is where both the
        /// constructor and Reset put it.
        /// </summary>
        private int position;
        /// <summary>
        /// The enumerator reads this collection live on every step rather than taking a snapshot,
        /// so it sees any insertions or removals made while it runs.
        /// </summary>
        private ColumnHeaderFieldCollection collection;
        /// <summary>
        /// 创建一个 <see cref="ColumnHeaderFieldCollectionEnumerator"/> 类的新实例
        /// </summary>
        /// <param name="owner">要枚举的 <see cref="ColumnHeaderFieldCollection"/> 对象</param>
        internal ColumnHeaderFieldCollectionEnumerator(ColumnHeaderFieldCollection owner)
        {
            // Starts before the first element, so the first MoveNext moves to index 0.
            this.position = -1;
            this.collection = owner;            
        }

        #region IEnumerator<ColumnHeaderField> 成员

        /// <summary>
        /// 获取集合中的当前位置的列头属性
        /// </summary>
        public ColumnHeaderField Current
        {
            // Goes through the collection's indexer, which returns null instead of throwing for an
            // index outside the list, e.g. before the first MoveNext (position -1) or after
            // removals shrink the list.
            get { return collection[position]; }
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 清理非托管资源
        /// </summary>
        public void Dispose()
        {
            // Only drops the reference; calling MoveNext or Current after Dispose throws
            // NullReferenceException because the collection is gone.
            collection  = null;
        }

        #endregion

        #region IEnumerator 成员

        /// <summary>
        /// 获取集合中的当前位置的列头属性
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            // Non-generic access delegates to the typed Current, so both views return the same
            // field.
            get { return Current; }
        }

        /// <summary>
        /// 将枚举数推进到集合的下一个元素
        /// </summary>
        /// <returns>如果枚举数成功推进到下一个元素，则为 true；如果枚举数越过集合的末尾，则为 false。</returns>
        public bool MoveNext()
        {
            // Count is read on every call, so there is no version check: with 3 fields, position
            // moves 0, 1, 2 and then stops; if a field is removed mid-walk, the loop simply ends
            // one step earlier.
            if (position < collection.Count - 1)
            {
                position++;
                // True means position now names a valid slot of the list as it is at this moment.
                return true;
            }
            else
            {
                // Position stays on the last element instead of moving past the end, so Current
                // keeps returning the last field after enumeration finishes.
                return false;
            }
        }

        /// <summary>
        /// 将枚举数设置为其初始位置，该位置位于集合中第一个元素之前。
        /// </summary>
        public void Reset()
        {
            // Only the position is rewound; the same collection reference is reused.
            position = -1;
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// 实现列头属性集合类型 <see cref="ColumnHeaderField"/>。
    /// </summary>
    public class ColumnHeaderFieldCollection : IList<ColumnHeaderField>, IDisposable
    {
        /// <summary>
        /// Backing store in display order; slot i holds the field whose stored index is i and whose
        /// Left is the sum of visible widths in slots 0..i-1.
        /// </summary>
        private System.Collections.ArrayList list;
        /// <summary>
        /// Raised by Add and Insert before anything changes; a handler that sets Cancel stops the
        /// insertion.
        /// </summary>
        private EventHandler<ColumnHeaderFieldCancelEventArgs> beforeAddColumnHeaderField;
        /// <summary>
        /// Raised once by AddRange for the whole array before any element is checked or added.
        /// </summary>
        private EventHandler<ColumnHeaderFieldCancelEventArgs> beforeAddColumnHeaderFieldRange;
        /// <summary>
        /// Raised by Remove, RemoveAt and for each field removed by Clear; cancelling leaves that
        /// field in place.
        /// </summary>
        private EventHandler<ColumnHeaderFieldCancelEventArgs> beforeRemoveColumnHeaderField;
        /// <summary>
        /// Re-raised from ColumnHeaderField_WidthChanged after Left values and the total width have
        /// been updated, with the collection as sender.
        /// </summary>
        private EventHandler<ColumnHeaderFieldEventArgs> columnHeaderFieldWidthChanged;
        /// <summary>
        /// Re-raised unchanged from each member field's PropertyChanged, with the collection as
        /// sender.
        /// </summary>
        private EventHandler<ColumnHeaderFieldEventArgs> columnHeaderFieldPropertyChanged;
        /// <summary>
        /// Raised after a single field is added by Add or Insert, with the header as sender and the
        /// field's final index.
        /// </summary>
        private EventHandler<ColumnHeaderFieldEventArgs> columnHeaderFieldAdded;
        /// <summary>
        /// Raised once after AddRange appends its accepted fields.
        /// </summary>
        private EventHandler<ColumnHeaderFieldEventArgs> columnHeaderFieldRangeAdded;
        /// <summary>
        /// Raised after Sort has renumbered and re-laid-out the list.
        /// </summary>
        private EventHandler columnHeaderFieldSorted;
        /// <summary>
        /// Raised after each single removal, carrying the index the field had before it was
        /// removed.
        /// </summary>
        private EventHandler<ColumnHeaderFieldEventArgs> columnHeaderFieldRemoved;
        /// <summary>
        /// Raised at the end of Clear, even when the list was already empty, but not when a handler
        /// cancelled a removal.
        /// </summary>
        private EventHandler columnFieldsCleared;

        /// <summary>
        /// 在添加列的单个列头属性之前发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldCancelEventArgs> BeforeAddColumnHeaderField
        {
            add { beforeAddColumnHeaderField += value; }
            remove { beforeAddColumnHeaderField -= value; }
        }

        /// <summary>
        /// 在添加列的列头属性范围之前发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldCancelEventArgs> BeforeAddColumnHeaderFieldRange
        {
            add { beforeAddColumnHeaderFieldRange += value; }
            remove { beforeAddColumnHeaderFieldRange -= value; }
        }

        /// <summary>
        /// 在删除列头的列头属性之前发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldCancelEventArgs> BeforeRemoveColumnHeaderField
        {
            add { beforeRemoveColumnHeaderField += value; }
            remove { beforeRemoveColumnHeaderField -= value; }
        }

        /// <summary>
        /// 在设置列头属性的宽度之后发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldWidthChanged
        {
            add { columnHeaderFieldWidthChanged += value; }
            remove { columnHeaderFieldWidthChanged -= value; }
        }

        /// <summary>
        /// 在设置列头属性的某个属性值之后发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldPropertyChanged
        {
            add { columnHeaderFieldPropertyChanged += value; }
            remove { columnHeaderFieldPropertyChanged -= value; }
        }

        /// <summary>
        /// 在添加列头属性之后发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldAdded
        {
            add { columnHeaderFieldAdded += value; }
            remove { columnHeaderFieldAdded -= value; }
        }

        /// <summary>
        /// 在添加列头属性范围之后发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldRangeAdded
        {
            add { columnHeaderFieldRangeAdded += value; }
            remove { columnHeaderFieldRangeAdded -= value; }
        }

        /// <summary>
        /// 在列头属性集合排序后发生
        /// </summary>
        internal event EventHandler ColumnHeaderFieldSorted
        {
            add { columnHeaderFieldSorted += value; }
            remove { columnHeaderFieldSorted -= value; }
        }

        /// <summary>
        /// 在删除列头属性之后发生
        /// </summary>
        internal event EventHandler<ColumnHeaderFieldEventArgs> ColumnHeaderFieldRemoved
        {
            add { columnHeaderFieldRemoved += value; }
            remove { columnHeaderFieldRemoved -= value; }
        }

        /// <summary>
        /// 在清空列头属性集合后发生
        /// </summary>
        internal event EventHandler ColumnFieldsCleared
        {
            add { columnFieldsCleared += value; }
            remove { columnFieldsCleared -= value; }
        }

        /// <summary>
        /// Owning header; when not null it is assigned to every field that joins the collection and
        /// is used as the sender of most events, so it should be set before fields are added.
        /// </summary>
        internal ColumnHeader columnHeader;
        /// <summary>
        /// 列头属性对象的ID，用于唯一识别某特定列头属性对象
        /// </summary>
        internal int currentID;
        /// <summary>
        /// Cached sum of Width over fields whose Hide is false; Add, AddRange, Insert and the
        /// removal methods adjust it incrementally, while the indexer setter, width changes and
        /// ShowAll rebuild it with GetTotalWidth.
        /// </summary>
        private float totalWidth;

        /// <summary>
        /// 创建一个 <see cref="ColumnHeaderFieldCollection"/> 类的新实例。
        /// </summary>
        public ColumnHeaderFieldCollection()
        {
            // IDs start at 1 and only ever grow, so an ID is not reused after its field is removed
            // or the list is cleared.
            currentID = 1;
            list = new System.Collections.ArrayList();
        }

        /// <summary>
        /// 析构
        /// </summary>
        ~ColumnHeaderFieldCollection()
        {
            // Dispose(false) only marks the object as disposed; the list and header are touched
            // only on the disposing path.
            Dispose(false);
        }

        /// <summary>
        /// 添加一个列头属性到集合
        /// </summary>
        /// <param name="item">要添加的列头属性</param>
        /// <returns>添加到集合中的索引</returns>
        public int Add(ColumnHeaderField item)
        {
            // Every rejected item returns 0, so a return of 0 alone does not show whether the item
            // was added at index 0.
            int index = 0;

            //相同的列头属性对象已经存在了
            if (list.Contains(item))
            {
                // Duplicate test by reference, through ArrayList.Contains, before any event is
                // raised.
                return index;
            }

            //相同的列头属性关键字已经存在了
            if (ContainsKey(item.Key))
            {
                // Key test through ContainsKey, which ignores null and empty keys, so any number
                // of fields without a key can coexist.
                return index;
            }

            //在插入之前引发事件，可能会由于该事件被取消而终止插入
            if (beforeAddColumnHeaderField != null)
            {
                // The proposed index is list.Count, the slot the item will take if the add goes
                // ahead.
                ColumnHeaderFieldCancelEventArgs beforeAdd = new ColumnHeaderFieldCancelEventArgs(columnHeader, item, list.Count);
                // Handlers run before the item is touched, so a cancelled add leaves the item's
                // ID, header, index and Left as they were.
                beforeAddColumnHeaderField(columnHeader, beforeAdd);
                if (beforeAdd.Cancel)
                    return index;
            }
            // A null header leaves whatever header the item already had.
            if (columnHeader != null)
                item.ColumnHeader = this.columnHeader;
            // ID is assigned only after the cancel check, so a cancelled add does not consume a
            // counter value.
            item.SetID(currentID);
            //以后添加的其他列头属性将获得不同的ID
            currentID++;

            // ArrayList.Add returns the slot it used, which equals the old Count and is what the
            // method returns.
            index = list.Add(item);
            // Hidden fields contribute nothing to the cached total, matching how Left skips them.
            if (!item.Hide)
            {
                totalWidth += item.Width;
            }

            // Stored index equals the list position just used.
            item.SetIndex(list.Count - 1);
            // Left follows the previous field; for example, if field 1 has Left 100 and Width 80,
            // a new field 2 gets Left 180, or Left 100 if field 1 is hidden.
            if (list.Count > 1)
                item.Left = this[list.Count - 2].Left + (this[list.Count - 2].Hide ? 0 : this[list.Count - 2].Width);
            else
                item.Left = 0;

            // From here on, a width change of this item updates the layout of the fields after it
            // and the cached total.
            item.WidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
            item.PropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_PropertyChanged);

            // Raised only after index, Left and handlers are in place, so a listener can read the
            // finished layout.
            if (columnHeaderFieldAdded != null)
            {
                columnHeaderFieldAdded(columnHeader, new ColumnHeaderFieldEventArgs(columnHeader, item, list.Count - 1));
            }

            return index;
        }

        /// <summary>
        /// 将列头属性范围添加到集合中
        /// </summary>
        /// <param name="fieldArray"> 要添加到集合中的列头属性范围</param>
        public void AddRange(ColumnHeaderField[] fieldArray)
        {
            // An empty array returns at once, before the "before range" event, so no events fire
            // at all.
            if (fieldArray.Length == 0)
                return;

            //添加列头属性范围之前引发事件，可能会由于该事件被取消而终止添加范围
            if (beforeAddColumnHeaderFieldRange != null)
            {
                // The event receives the whole array, including any nulls, duplicates or clashing
                // keys that the loop below will skip, and the proposed start index list.Count.
                ColumnHeaderFieldCancelEventArgs e =
                    new ColumnHeaderFieldCancelEventArgs(columnHeader, fieldArray, list.Count);

                // A cancel here leaves every element of the array untouched.
                beforeAddColumnHeaderFieldRange(columnHeader, e);
                if (e.Cancel)
                    return;
            }

            // Accepted fields are gathered here and appended in one step, so list.Count stays at
            // its old value for the whole loop and the index and Left arithmetic below relies on
            // that.
            System.Collections.ArrayList tempList = new System.Collections.ArrayList();
            // Each element is checked independently; a rejected element is simply skipped and does
            // not stop the rest.
            for (int i = 0; i < fieldArray.Length; i++)
            {
                //被添加的对象不为null
                if (fieldArray[i] != null)
                {
                    //集合中不已存在该列头属性对象
                    if (!list.Contains(fieldArray[i]))
                    {
                        //集合中不存在相同的列头属性关键字
                        if (!ContainsKey(fieldArray[i].Key))
                        {                           
                            // Header, ID and subscriptions are set in the same order as in Add, so
                            // a field gets the same state whichever method added it.
                            if(columnHeader != null)
                                fieldArray[i].ColumnHeader = this.columnHeader;
                            // IDs follow array order among accepted elements only; e.g. with
                            // currentID 4 and the second element skipped, elements 0 and 2 get IDs
                            // 4 and 5.
                            fieldArray[i].SetID(currentID);
                            //以后添加的其他列头属性将获得不同的ID
                            currentID++;

                            // Handlers are subscribed before the field is in the list; a width
                            // change raised during the rest of this loop would run the width
                            // handler against the list as it was before this call.
                            fieldArray[i].WidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
                            fieldArray[i].PropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_PropertyChanged);

                            // Hidden fields still get an index and a Left but add nothing to the
                            // total.
                            if (!fieldArray[i].Hide)
                            {
                                totalWidth += fieldArray[i].Width;
                            }
                            // Adding to tempList before computing the index makes tempList.Count
                            // include this element, hence the trailing - 1 below.
                            tempList.Add(fieldArray[i]);

                            // Index and Left are computed from the accepted fields gathered so
                            // far, so skipped elements leave no gap.
                            fieldArray[i].SetIndex(list.Count + tempList.Count - 1);
                            // Example: with 2 existing fields at Left 0 and 100 and widths 100 and
                            // 50, the first accepted element gets index 2 and Left 150, and a
                            // second accepted element of width 40 gets index 3 and Left 150 + its
                            // predecessor's width.
                            if (tempList.Count == 1)
                            {
                                // The first accepted element is placed after the last field already in the
                                // collection, which is still at list.Count - 1 because nothing has
                                // been appended yet.
                                if (list.Count > 0)
                                    fieldArray[i].Left = this[list.Count - 1].Left + (this[list.Count - 1].Hide ? 0 : this[list.Count - 1].Width);
                                else
                                    fieldArray[i].Left = 0;
                            }
                            else
                            {
                                // Each later element is placed right after the previously
                                // accepted element.
                                ColumnHeaderField previous = tempList[tempList.Count - 2] as ColumnHeaderField;
                                // tempList holds the accepted fields as objects, hence the cast;
                                // the one at Count - 2 is the element accepted just before this
                                // one.
                                fieldArray[i].Left = previous.Left + (previous.Hide ? 0 : previous.Width);
                            }
                        }
                    }
                }
            }
            // All accepted fields are appended in their array order, matching the indices and Left
            // values assigned above.
            list.AddRange(tempList);

            // Raised even when every element was skipped, since only the length and cancel checks
            // above return early.
            if (columnHeaderFieldRangeAdded != null)
            {
                // The event carries the full input array and the index of the last slot now in
                // use, not the list of fields actually accepted.
                columnHeaderFieldRangeAdded(columnHeader, new ColumnHeaderFieldEventArgs(columnHeader, fieldArray, list.Count - 1));
            }
        }

        /// <summary>
        /// 指示某个列头属性是否在集合中
        /// </summary>
        /// <param name="item">要判断是否承列头属性集合中的列头属性对象</param>
        /// <returns>如果该列头属性在集合中则为true;否则为false</returns>
        public bool Contains(ColumnHeaderField item)
        {
            // Linear scan comparing by reference with ==, the same test ArrayList.Contains uses
            // for these objects unless their type overrides equality.
            foreach (ColumnHeaderField f in list)
            {
                // Returns on the first hit; a null item matches only a null slot.
                if (f == item)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 指示是否包含特定关键字的列头属性对象
        /// </summary>
        /// <param name="key">要判断是否包含的列头属性关键字对象</param>
        /// <returns>包含特定列头属性关键字则为true;否则为false</returns>
        protected bool ContainsKey(string key)
        {
            // Null and empty keys never count as present, which is what lets keyless fields be
            // added freely.
            if (key == null || string.IsNullOrEmpty(key))
                return false;
            // Linear scan using string ==, so the comparison is ordinal and case-sensitive.
            foreach (ColumnHeaderField f in list)
            {
                if (f.Key == key)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // An empty list skips straight to raising the cleared event.
            if (list.Count > 0)
            {
                // Fields are removed from the end so that no remaining field changes position and
                // no Left or index needs recomputing while clearing.
                do
                {
                    // Recomputed each pass because the list shrinks by one per pass.
                    int lastIndex = list.Count - 1;
                    ColumnHeaderField item = list[lastIndex] as ColumnHeaderField;
                    // Each field gets its own cancellable event; cancelling keeps that field and
                    // every field before it, and the method returns without raising the cleared
                    // event.
                    if (beforeRemoveColumnHeaderField != null)
                    {
                        // Index given is the field's current slot, which is also its stored index.
                        ColumnHeaderFieldCancelEventArgs RemoveBefore = new ColumnHeaderFieldCancelEventArgs(columnHeader, item, lastIndex);
                        beforeRemoveColumnHeaderField(columnHeader, RemoveBefore);
                        if (RemoveBefore.Cancel)
                            return;
                    }
                    // Only the width handler is removed here; the property handler stays
                    // subscribed after the field leaves the list.
                    item.WidthChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
                    
                    // RemoveAt on the last slot is O(1) for ArrayList, so clearing from the end
                    // avoids shifting elements.
                    list.RemoveAt(lastIndex);
                    // Keeps the cached total in step field by field, so it reaches 0 only if every
                    // field is removed.
                    if (!item.Hide)
                    {
                        totalWidth -= item.Width;
                    }

                    // Raised per field, in reverse order of position.
                    if (columnHeaderFieldRemoved != null)
                    {
                        columnHeaderFieldRemoved(columnHeader, new ColumnHeaderFieldEventArgs(columnHeader, item, lastIndex));
                    }
                } while (list.Count > 0);
            }
            // Sender is the collection itself here, unlike the add and remove events, which use
            // the header.
            if (columnFieldsCleared != null)
            {
                // The args object is a plain ColumnHeaderEventArgs and carries nothing about the
                // removed fields.
                columnFieldsCleared(this, new ColumnHeaderEventArgs());
            }
        }

        /// <summary>
        /// 获取或设置 <see cref="ColumnHeaderFieldCollection"/> 的特定列头属性
        /// </summary>
        /// <param name="index">要取得或设置的对象索引</param>
        /// <returns>列头属性</returns>
        public virtual ColumnHeaderField this[int index]
        {
            // Bounds-checked read; out-of-range indices, including negative ones, yield null
            // rather than an exception, and the enumerator and geometry helpers depend on this.
            get
            {
                // The as-cast also yields null if a slot ever held something other than a field.
                if (index >= 0 && index < list.Count)
                    return list[index] as ColumnHeaderField;
                return null;
            }
            // The setter bypasses the before/after add and remove events, the duplicate checks and
            // the key checks entirely.
            set
            {
                // An out-of-range index makes the assignment a silent no-op.
                if (index >= 0 && index < list.Count)
                {
                    // Replaces the slot directly without raising events; the new item takes the
                    // old one's handlers and position, and Left and totalWidth are recomputed.
                    ColumnHeaderField old = list[index] as ColumnHeaderField;
                    // The old field is detached from width and property events but is otherwise
                    // left as it was.
                    old.WidthChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
                    old.PropertyChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_PropertyChanged);
                    // The incoming field is stamped exactly as Add would stamp it, with a fresh ID
                    // from the counter.
                    if (columnHeader != null)
                        value.ColumnHeader = this.columnHeader;
                    // The new field never inherits the old field's ID, so lookups by the old ID
                    // stop finding this slot.
                    value.SetID(currentID);
                    currentID++;
                    value.SetIndex(index);
                    value.WidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
                    value.PropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_PropertyChanged);
                    // Slot replacement keeps list positions of all other fields unchanged, so only
                    // Left values from this index on can move.
                    list[index] = value;
                    // Left is re-flowed from the replaced slot to the end, since the new field's
                    // width or Hide may differ from the old one's; slot 0 always gets Left 0.
                    for (int i = index; i < list.Count; i++)
                        this[i].Left = i > 0 ? this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width) : 0;
                    // The cached total is rebuilt from scratch rather than adjusted, because the
                    // old field's contribution is not tracked separately.
                    totalWidth = GetTotalWidth();
                }
            }
        }

        /// <summary>
        /// 获取或设置 <see cref="ColumnHeaderFieldCollection"/> 的特定列头属性
        /// </summary>
        /// <param name="key">要取得或设置的对象对象的关键字</param>
        /// <returns>列头属性</returns>
        public virtual ColumnHeaderField this[string key]
        {
            // Returns the first field whose key equals the given key, or null if none; a null key
            // matches a field whose Key is null.
            get
            {
                // Linear scan in list order, so with several equal keys the lowest index wins.
                foreach (ColumnHeaderField f in list)
                {
                    if (f.Key == key)
                        return f;
                }
                return null;
            }
            // Assignment replaces through the index setter, so each replacement gets a fresh ID
            // and re-flows Left from that slot.
            set
            {
                // Every slot whose field has the key is replaced, through the index setter.
                for (int i = 0; i < list.Count; i++)
                {
                    // If the new value itself carries the same key, each later slot with that key
                    // is still compared and replaced in turn.
                    if (this[i].Key == key)
                        this[i] = value;
                }
            }
        }

        /// <summary>
        /// 当设置集合中列头属性的宽度之后发生的事件
        /// </summary>
        private void ColumnHeaderField_WidthChanged(object sender, ColumnHeaderFieldEventArgs e)
        {
            // Rebuilt from scratch because the handler does not know the old width of the field
            // that changed.
            totalWidth = GetTotalWidth();
            // Only fields after the changed one move; e.g. if field 1 at Left 100 grows from 50 to
            // 70, field 2 moves from 150 to 170 and so on down the list. This relies on
            // e.FieldIndex matching the field's position in the list.
            for (int i = e.FieldIndex + 1; i < list.Count; i++)
            {
                this[i].Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width);
            }
            // Re-raised with the collection as sender and a fresh args object built from the
            // field's own Index.
            if (columnHeaderFieldWidthChanged != null)
            {
                columnHeaderFieldWidthChanged(this, new ColumnHeaderFieldEventArgs(columnHeader, e.Field, e.Field.Index));
            }
        }

        /// <summary>
        /// 当设置列头属性的某些属性值后发生的事件
        /// </summary>
        private void ColumnHeaderField_PropertyChanged(object sender, ColumnHeaderFieldEventArgs e)
        {
            // The field's args object is forwarded as is; only the sender changes to the
            // collection.
            if (columnHeaderFieldPropertyChanged != null)
            {
                columnHeaderFieldPropertyChanged(this, e);
            }
        }

        /// <summary>
        /// 计算某个列头属性左边的总宽度
        /// </summary>
        /// <param name="index">列头属性索引</param>
        /// <returns>列头属性左边的总宽度</returns>
        public float FieldLeft(int index)
        {
            // Returns the stored Left rather than summing widths, so it is O(1) and is only as
            // current as the last re-flow; out-of-range indices give 0.
            if (index >= 0 && index < list.Count)
            {
                return this[index].Left;
            }
            return 0f;
        }

        /// <summary>
        /// 计算索引 leftIndex 和 rightIndex 对应的列头属性之间的总宽度
        /// </summary>
        /// <param name="leftIndex">左边的索引</param>
        /// <param name="rightIndex">右边的索引</param>
        /// <returns>索引 leftIndex 和 rightIndex 对应的列头属性之间的总宽度</returns>
        public float FieldLeft(int leftIndex, int rightIndex)
        {
            // An empty list gives 0 for any indices.
            if (list.Count == 0)
                return 0;
            // Negative indices give 0; non-negative indices are not bounded above here.
            if (leftIndex < 0 || rightIndex < 0)
                return 0;
            // Stays 0 when no slot at or below rightIndex holds a field.
            float f = 0;
            // Walks down from rightIndex to the nearest slot that exists, since the indexer
            // returns null beyond the end; e.g. with 5 fields and rightIndex 9 it uses slot 4.
            for (int i = rightIndex; i >= 0; i--)
            {
                if (this[i] != null)
                {
                    // Difference of stored Left values, i.e. the summed visible widths from
                    // leftIndex up to but not including the right slot; it is negative when the
                    // right slot comes before leftIndex.
                    f = this[i].Left - this[leftIndex].Left;
                    break;
                }
            }
            return f;
        }

        /// <summary>
        /// 计算某个列头属性左边的总宽度,当前调用的方法是在处于拖动列手柄以更改宽度的模式下使用
        /// </summary>
        /// <param name="index">列头属性索引</param>
        /// <returns>列头属性左边的总宽度</returns>
        public float FieldLeftInDraggingMode(int index)
        {
            // Unlike FieldLeft, this sums WidthInDraggingMode on each call instead of reading
            // stored Left values, so it reflects widths being dragged before any re-flow.
            float width = 0;
            // Out-of-range indices give 0.
            if (index >= this.Count || index < 0)
                return 0;
            // Sums visible fields in slots 0..index-1; e.g. visible dragging widths 100 and 60
            // before index 2 give 160.
            for (int i = 0; i < index; i++)
            {
                if (!this[i].Hide)
                {
                    width += this[i].WidthInDraggingMode;
                }
            }
            return width;
        }

        /// <summary>
        /// 计算索引 leftIndex 和 rightIndex 对应的列头属性之间的总宽度,当前调用的方法是在处于拖动列手柄以更改宽度的模式下使用
        /// </summary>
        /// <param name="leftIndex">左边的索引</param>
        /// <param name="rightIndex">右边的索引</param>
        /// <returns>索引 leftIndex 和 rightIndex 对应的列头属性之间的总宽度。如果 rightIndex小于 leftIndex则返回0</returns>
        public float FieldLeftInDraggingMode(int leftIndex, int rightIndex)
        {
            // Zero is also the result when leftIndex equals rightIndex, because the range is
            // half-open.
            float width = 0;
            // Only the lower bound and the ordering are checked; rightIndex is not bounded by
            // Count here.
            if (rightIndex < leftIndex || leftIndex < 0)
                return 0;
            // Sums slots leftIndex..rightIndex-1, skipping hidden ones; e.g. 1..3 adds slots 1 and
            // 2.
            for (int i = leftIndex; i < rightIndex; i++)
            {
                if (!this[i].Hide)
                {
                    width += this[i].WidthInDraggingMode;
                }
            }
            return width;
        }

        /// <summary>
        /// 计算指定索引处列头属性的表示区域
        /// </summary>
        /// <param name="x">X轴的坐标</param>
        /// <param name="y">Y轴的坐标</param>
        /// <param name="height">列头属性表示区域的高度</param>
        /// <param name="index">列头属性的索引</param>
        /// <returns>指定索引处列头属性的表示区域。</returns>
        public RectangleF FieldBound(float x, float y, float height, int index)
        {
            // An empty rectangle is returned for an empty list or an index at or past Count.
            RectangleF rect = new RectangleF();
            // A negative index is not checked here; FieldLeft returns 0 for it but the width read
            // uses the indexer's null result.
            if (list.Count > 0 && index < list.Count)
            {
                // x is the origin of the header area, so the field's rectangle starts at its
                // stored Left past that origin.
                rect.X = x + FieldLeft(index);
                rect.Y = y;
                rect.Height = height;
                // Uses Width even for a hidden field, unlike FieldBounds, which gives hidden
                // fields zero width.
                rect.Width = this[index].Width;
            }
            return rect;
        }

        /// <summary>
        /// 计算指定的列头属性范围的表示区域
        /// </summary>
        /// <param name="x">X轴的坐标</param>
        /// <param name="y">Y轴的坐标</param>
        /// <param name="height">列头属性表示区域的高度</param>
        /// <param name="leftBeginningIndex">计算起始的索引索引</param>
        /// <returns>指定的列头属性范围的表示区域。</returns>
        public RectangleF[] FieldBounds(float x, float y, float height, int leftBeginningIndex)
        {
            // One slot per field; slots before leftBeginningIndex stay as default, all-zero
            // rectangles.
            RectangleF[] rectArray = new RectangleF[list.Count];
            // A negative leftBeginningIndex would index the array below 0, so callers pass 0 or a
            // valid start.
            for (int i = leftBeginningIndex; i < list.Count; i++)
            {
                rectArray[i].X = x + FieldLeft(i);
                rectArray[i].Y = y;
                // Hidden fields keep their X position but get zero width, so they take no visible
                // space.
                rectArray[i].Width = this[i].Hide ? 0 : this[i].Width;
                rectArray[i].Height = height;
            }
            return rectArray;
        }
        /// <summary>
        /// 计算指定索引的列头属性是否都显示为只读状态
        /// </summary>
        /// <param name="x">X轴的坐标</param>
        /// <param name="y">Y轴的坐标</param>
        /// <param name="height">列头属性表示区域的高度</param>
        /// <param name="leftBeginningIndex">计算起始的索引索引</param>
        public RectangleF[] ReadOnlyFieldBounds(float x, float y, float height, int leftBeginningIndex)
        {
            // Same layout as FieldBounds: one slot per field, slots before leftBeginningIndex left
            // as default rectangles.
            RectangleF[] rectArray = new RectangleF[list.Count];
            for (int i = leftBeginningIndex; i < list.Count; i++)
            {
                rectArray[i].X = x + FieldLeft(i);
                rectArray[i].Y = y;
                // Only read-only fields get a non-zero width, so the result marks the areas to
                // draw as read-only; hidden read-only fields still keep their width here.
                rectArray[i].Width = this[i].ReadOnly ? this[i].Width : 0;
                rectArray[i].Height = height;
            }
            return rectArray;
        }

        /// <summary>
        /// 计算索引indexBegin和indexEnd对应的列头属性之间的表示区域
        /// </summary>
        /// <param name="indexBegin">列头属性的索引起始点索引</param>
        /// <param name="indexEnd">列头属性的索引终止点索引</param>
        /// <returns>如果indexBegin或indexEnd不正确则返回0;否则返回表示区域</returns>
        public float FieldWidth(int indexBegin, int indexEnd)
        {
            // Either index outside 0..Count-1 gives 0.
            if (indexBegin < 0 || indexBegin >= list.Count)
            {
                return 0;
            }
            if (indexEnd < 0 || indexEnd >= list.Count)
            {
                return 0;
            }
            // The order of the arguments does not matter; the smaller index is taken as the start.
            int a = Math.Min(indexBegin, indexEnd);
            int b = Math.Max(indexBegin, indexEnd);
            // Span from the start of the left field to the end of the right one; e.g. Left 0 for
            // field 0, Left 150 and Width 80 for field 2 gives 230. The right field's width is
            // counted even if it is hidden.
            return this[b].Left - this[a].Left + this[b].Width;
        }

        /// <summary>
        /// 获得指定ID对应的列头属性对象
        /// </summary>
        /// <param name="id">列头属性的ID</param>
        /// <returns>列头属性对象;如果不存在相应ID的列头属性对象则返回为null</returns>
        public ColumnHeaderField GetFieldByID(int id)
        {
            // Linear scan by stored ID; IDs come from the counter, so at most one field is
            // expected to match unless a field was placed in two collections.
            for (int i = 0; i < list.Count; i++)
            {
                if (this[i] != null)
                {
                    if (this[i].ID == id)
                        return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 隐藏显示集合中的所有列头属性
        /// </summary>
        public void HideAll()
        {
            // Enumerates through this collection's own enumerator, which reads the list live.
            foreach (ColumnHeaderField field in this)
            {
                field.Hide = true;
            }
            // Set directly to 0 instead of recomputed, because every field is now hidden; stored
            // Left values are not re-flowed here.
            totalWidth = 0;
        }

        /// <summary>
        /// 将一个列头属性插入到集合指定的索引处
        /// </summary>
        /// <param name="index">应当插入列头属性的索引</param>
        /// <param name="item">要插入到集合中的列头属性</param>
        public void Insert(int index, ColumnHeaderField item)
        {
            //相同的列头属性对象已经存在了
            if (list.Contains(item))
            {
                return;
            }

            //相同的列头属性关键字已经存在了
            if (ContainsKey(item.Key))
            {
                return;
            }

            // The proposed index passed to the event is the requested insertion slot, not
            // list.Count.
            if (beforeAddColumnHeaderField != null)
            {
                ColumnHeaderFieldCancelEventArgs e = new ColumnHeaderFieldCancelEventArgs(columnHeader, item, index);
                beforeAddColumnHeaderField(columnHeader, e);
                if (e.Cancel)
                    return;
            }

            // Stamping happens only after the duplicate, key and cancel checks, as in Add.
            if (columnHeader != null)
                item.ColumnHeader = this.columnHeader;
            // ID is taken from the counter only once the insertion is certain to proceed past the
            // cancel check.
            item.SetID(currentID);
            //以后添加的其他列头属性将获得不同的ID
            currentID++;

            // Fields at and after the insertion point have their stored index raised by one before
            // the list itself shifts, so stored indices match positions again once the insert is
            // done.
            ColumnHeaderField field;
            // Uses list.Count before the insert, so exactly the fields that will shift are
            // renumbered.
            for (int i = index; i < list.Count; i++)
            {
                field = list[i] as ColumnHeaderField;
                if (field != null)
                {
                    field.SetIndex(field.Index + 1);
                }
            }
            // The inserted field takes the requested slot as its index.
            item.SetIndex(index);

            // Slot index - 1 still holds the field that will precede the new one, since the list
            // has not been changed yet; e.g. inserting at 2 after fields with Left 100 and Width
            // 50 gives Left 150.
            if (index > 0)
                item.Left = this[index - 1].Left + (this[index - 1].Hide ? 0 : this[index - 1].Width);
            else
                item.Left = 0;

            // ArrayList.Insert throws for an index below 0 or above Count.
            list.Insert(index, item);

            // Every field after the new one is pushed right by the new field's visible width,
            // re-flowed in order so each uses its already-updated predecessor.
            for (int i = index + 1; i < list.Count; i++)
                this[i].Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width);
   
            // Total grows by the inserted field's width only if it is visible.
            if (!item.Hide)
            {
                totalWidth += item.Width;
            }
            // Both handlers are hooked here, as in Add, so width and property changes are
            // forwarded.
            item.WidthChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
            item.PropertyChanged += new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_PropertyChanged);
            
            // The added event reports the slot the field was inserted into.
            if (columnHeaderFieldAdded != null)
            {
                columnHeaderFieldAdded(columnHeader, new ColumnHeaderFieldEventArgs(columnHeader, item, index));
            }
        }

        /// <summary>
        /// 将特定的列头属性从集合中移除
        /// </summary>
        /// <param name="item">要移除集合中的列头属性</param>
        public void Remove(ColumnHeaderField item)
        {
            // The position is looked up in the list; an item not in the collection is ignored.
            int index = list.IndexOf(item);
            // Nothing happens, and no event is raised, for an item not in the list.
            if (index < 0)
                return;
            // A cancel leaves the item and the layout untouched.
            if (beforeRemoveColumnHeaderField != null)
            {
                ColumnHeaderFieldCancelEventArgs e = new ColumnHeaderFieldCancelEventArgs(columnHeader, item, index);
                beforeRemoveColumnHeaderField(columnHeader, e);
                if (e.Cancel)
                    return;
            }            
            // Marks the field as being deleted before its width is zeroed below.
            item.IsDeleting = true;
            // The total is reduced by the width the field has now, before that width is set to 0.
            if (!item.Hide)
            {
                totalWidth -= item.Width;
            }
            item.Width = 0;//如果宽度不为0则会引发列头属性引发宽度改变的事件
            // Handlers are removed after the width is zeroed, so that zeroing still reaches
            // ColumnHeaderField_WidthChanged while the field is in the list.
            item.WidthChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
            item.PropertyChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_PropertyChanged);

            // Removes by reference, the same slot IndexOf found.
            list.Remove(item);
            ColumnHeaderField field;
            // Every field after the removed one moves down one slot, so its stored index drops by
            // one and its Left is recomputed from its new predecessor.
            for (int i = index; i < list.Count; i++)
            {
                field = this[i];
                if (field != null)
                {
                    // Relies on the stored index having matched the old position; e.g. a field at
                    // slot 3 stored as 3 becomes 2.
                    field.SetIndex(field.Index - 1);

                    if (i > 0)
                        field.Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width);
                    else
                        field.Left = 0;
                }
            }
            // A second pass re-flows Left from the removed slot to the end using the same formula.
            if (index > 0)
            {
                for (int i = index; i < list.Count; i++)
                    this[i].Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width); ;
            }
            else
            {
                // When the first field was removed, the new first field is anchored at Left 0 and
                // the rest follow.
                if (list.Count > 0)
                    this[0].Left = 0;
                for (int i = 1; i < list.Count; i++)
                    this[i].Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width);
            }

            // The event reports the slot the field occupied before removal.
            if (columnHeaderFieldRemoved != null)
            {
                columnHeaderFieldRemoved(columnHeader, new ColumnHeaderFieldEventArgs(columnHeader, item, index));
            }
        }

        /// <summary>
        ///  移除指定索引处的列头属性
        /// </summary>
        /// <param name="index">要移除的列头属性的索引</param>
        public void RemoveAt(int index)
        {
            // An empty list returns with no event.
            if (this.Count == 0)
                return;
            // Taken through the bounds-checked indexer before anything else, so the before event
            // receives the field at that slot.
            ColumnHeaderField item = this[index];
            // Same removal steps as Remove, but the position comes from the caller instead of a
            // lookup.
            if (beforeRemoveColumnHeaderField != null)
            {
                ColumnHeaderFieldCancelEventArgs e = new ColumnHeaderFieldCancelEventArgs(columnHeader, item, index);
                beforeRemoveColumnHeaderField(columnHeader, e);
                if (e.Cancel)
                    return;
            }
            // The field is marked, its width subtracted from the total and then zeroed while still
            // subscribed, in the same order as Remove.
            item.IsDeleting = true;
            if (!item.Hide)
            {
                totalWidth -= item.Width;
            }
            item.Width = 0;//如果宽度不为0则会引发列头属性引发宽度改变的事件
            item.WidthChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_WidthChanged);
            item.PropertyChanged -= new EventHandler<ColumnHeaderFieldEventArgs>(ColumnHeaderField_PropertyChanged);

            // ArrayList.RemoveAt shifts the later fields down, which is why their stored index is
            // decremented below.
            list.RemoveAt(index);
            ColumnHeaderField field;
            // Fields from the removed slot on get index - 1 and a Left recomputed from their new
            // predecessor.
            for (int i = index; i < list.Count; i++)
            {
                field = this[i];
                if (field != null)
                {
                    field.SetIndex(field.Index - 1);

                    if (i > 0)
                        field.Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width);
                    else
                        field.Left = 0;
                }
            }
            // Second re-flow pass, as in Remove, with slot 0 anchored at Left 0 when the first
            // field was removed.
            if (index > 0)
            {
                for (int i = index; i < list.Count; i++)
                    this[i].Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width); ;
            }
            else
            {
                if (list.Count > 0)
                    this[0].Left = 0;
                for (int i = 1; i < list.Count; i++)
                    this[i].Left = this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width);
            }

            // Reports the removed field and the slot it held.
            if (columnHeaderFieldRemoved != null)
            {
                columnHeaderFieldRemoved(columnHeader, new ColumnHeaderFieldEventArgs(columnHeader, item, index));
            }
        }

        /// <summary>
        /// 显示集合中的所有列头属性
        /// </summary>
        public void ShowAll()
        {
            // Enumerates the backing list directly rather than through the collection's
            // enumerator.
            foreach (ColumnHeaderField field in list)
            {
                field.Hide = false;
            }
            // Rebuilt from scratch because every field now counts toward the total; stored Left
            // values are not re-flowed here.
            totalWidth = GetTotalWidth();
        }

        /// <summary>
        /// 将集合中列头属性以 <see cref="ColumnHeaderFieldComparer"/> 实现的比较器排序
        /// </summary>
        public void Sort()
        {
            // After sorting, Index and Left are recomputed to match the new order.
            list.Sort(new ColumnHeaderFieldComparer());
            // Sorting by Sequence moves fields, so every stored index and Left is rebuilt in the
            // new order, each from its already-updated predecessor.
            for (int i = 0; i < list.Count; i++)
            {
                this[i].SetIndex(i);
                // Example: sorted widths 100, 50 (hidden), 80 give Left 0, 100, 100.
                this[i].Left = i > 0 ? this[i - 1].Left + (this[i - 1].Hide ? 0 : this[i - 1].Width) : 0;
            }

            // Sender is the collection and the args carry no data.
            if (columnHeaderFieldSorted != null)
            {
                columnHeaderFieldSorted(this, new EventArgs());
            }
        }

        /// <summary>
        /// 获得集合中列头属性的总宽度
        /// </summary>
        /// <returns>列头属性的总宽度</returns>
        public float TotalFieldWidth()
        {
            // Returns the cached value, so it is O(1) and only as current as the last update of
            // totalWidth.
            return totalWidth;
        }

        /// <summary>
        /// Full recompute of the visible width total; used wherever an incremental update is not
        /// possible.
        /// </summary>
        private float GetTotalWidth()
        {
            // Example: widths 100, 50 (hidden) and 80 give 180.
            float width = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (!this[i].Hide)
                    width += this[i].Width;
            }
            return width;
        }

        #region IDisposable 成员
        private bool disposed = false;

        /// <summary>
        /// 清理资源
        /// </summary>
        public void Dispose()
        {
            // Runs the managed clean-up path and then takes the object off the finalization queue,
            // since the finalizer would do nothing more.
            Dispose(true);
            // Without this, the finalizer would still run later and call Dispose(false).
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Drops the header so it is no longer referenced from here.
                    columnHeader = null;
                    if (list != null)
                    {
                        // Only the list is emptied; no events are raised and the removed fields
                        // are not detached from this collection's handlers.
                        list.Clear();
                    }
                }
            }
            // Set on both paths, so a later Dispose call does nothing.
            disposed = true;
        }
        #endregion

        #region IList<ColumnHeaderField> 成员

        /// <summary>
        /// 确定 <see cref="ColumnHeaderFieldCollection"/> 中特定项的索引
        /// </summary>
        /// <param name="item">要在 <see cref="ColumnHeaderFieldCollection"/> 中定位的对象</param>
        /// <returns>列头属性在集合中的索引</returns>
        public int IndexOf(ColumnHeaderField item)
        {
            // Position by reference through ArrayList.IndexOf; -1 when absent.
            return list.IndexOf(item);
        }

        /// <summary>
        /// Adding through the ICollection interface has an empty body, so only the public Add
        /// inserts a field.
        /// </summary>
        void ICollection<ColumnHeaderField>.Add(ColumnHeaderField item)
        {
        }

        /// <summary>
        /// 从特定的 <see cref="T:System.Array"/> 索引处开始，将 <see cref="ColumnHeaderFieldCollection"/> 的元素复制到一个 <see cref="T:System.Array"/> 中
        /// </summary>
        /// <param name="array">作为从 <see cref="T:System.Collections.Generic.ICollection`1"/> 复制的元素的目标位置的一维 <see cref="T:System.Array"/>。<see cref="T:System.Array"/>必须具有从零开始的索引。</param>
        /// <param name="arrayIndex">array 中从零开始的索引，从此索引开始进行复制。</param>
        public void CopyTo(ColumnHeaderField[] array, int arrayIndex)
        {
            // An array without room for the collection from arrayIndex on makes the copy a silent no-op.
            if (array.Length - arrayIndex < list.Count) return;
            // Every item is copied in order, starting at target slot arrayIndex.
            for (int i = 0; i < list.Count; i++)
                array[arrayIndex + i] = this[i];
        }

        #endregion

        #region ICollection<ColumnHeaderField> 成员

        /// <summary>
        /// 获取 <see cref="ColumnHeaderFieldCollection"/> 中包含的对象数
        /// </summary>
        public int Count
        {
            // Count of the backing list, read live by the enumerator on each MoveNext.
            get { return list.Count; }
        }

        /// <summary>
        /// 获取一个值，该值指示 <see cref="ColumnHeaderFieldCollection"/> 是否为只读
        /// </summary>
        public bool IsReadOnly
        {
            // The backing list is a plain ArrayList created in the constructor, so this reports
            // false.
            get { return list.IsReadOnly; }
        }

        /// <summary>
        /// Removing through the ICollection interface returns false and leaves the list untouched;
        /// the public Remove performs removal.
        /// </summary>
        bool ICollection<ColumnHeaderField>.Remove(ColumnHeaderField item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<ColumnHeaderField> 成员

        /// <summary>
        /// 返回循环访问 <see cref="ColumnHeaderFieldCollection"/> 的枚举器
        /// </summary>
        public IEnumerator<ColumnHeaderField> GetEnumerator()
        {
            // Each call returns a new enumerator positioned before the first element.
            return new ColumnHeaderFieldCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator is the same typed enumerator.
            return GetEnumerator();
        }

        #endregion
    }
}
