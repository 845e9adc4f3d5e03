/*
 * Keeps an ordered list of column fields for a layout panel and reports each change through
 * internal events. Add, Insert, Remove, RemoveAt and Clear raise a "before" event, change the
 * list, then raise an "after" event, most of them with the owning panel as sender and the field's
 * position. The collection subscribes to each stored field's width changes and re-raises them as
 * ColumnFieldWidthChanged. FieldLeft and FieldWidth turn the widths of visible fields into
 * horizontal offsets and spans.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 列段集合
    /// </summary>
    public class LayoutPanelColumnFieldCollection:IList<LayoutPanelColumnField>
    {
        /// <summary>
        /// Holds the fields in column order, so a field's list position is its column index.
        /// </summary>
        private ArrayList list;



        /// <summary>
        /// Raised with the index the field is about to take, before the list changes, so handlers
        /// still see the old contents.
        /// </summary>
        internal event EventHandler<LayoutPanelColumnFieldEventArgs> BeforeAddColumnField;

        internal event EventHandler<LayoutPanelColumnFieldEventArgs> BeforeRemoveColumnField;


        internal event EventHandler<LayoutPanelColumnFieldEventArgs> ColumnFieldAdded;

        internal event EventHandler<LayoutPanelColumnFieldEventArgs> ColumnFieldRemoved;

        internal event EventHandler<LayoutPanelColumnFieldEventArgs> ColumnFieldWidthChanged;

        /// <summary>
        /// Raised with the collection, not the panel, as sender after Add, Insert, Remove and a
        /// successful RemoveAt; Clear does not raise it.
        /// </summary>
        internal event EventHandler ColumnWidthChanged;

        /// <summary>
        /// Sent as the sender of every event except ColumnWidthChanged.
        /// </summary>
        private LayoutPanel panel;

        public LayoutPanelColumnFieldCollection(LayoutPanel panel)
        {
            this.panel = panel;
            list = new ArrayList();
        }

        /// <summary>
        /// Events fire in this order: BeforeAddColumnField with the index list.Count (the slot the
        /// field will fill), the add, ColumnWidthChanged, then ColumnFieldAdded with list.Count -
        /// 1. The width handler is attached last, so width changes made inside those handlers are
        /// not forwarded. Returns the position from ArrayList.Add.
        /// </summary>
        public int Add(LayoutPanelColumnField item)
        {
            if (BeforeAddColumnField != null)
                BeforeAddColumnField(panel, new LayoutPanelColumnFieldEventArgs(item, list.Count));

            var result = list.Add(item);

            if (ColumnWidthChanged != null)
                ColumnWidthChanged(this, new EventArgs());

            if (ColumnFieldAdded != null)
                ColumnFieldAdded(panel, new LayoutPanelColumnFieldEventArgs(item, list.Count - 1));

            item.WidthChanged += new EventHandler<LayoutPanelColumnFieldEventArgs>(Field_WidthChanged);

            return result;
        }

        public void Clear()
        {
            int index = -1;
            // Removes from the end so that each reported index still matches the field's position
            // at the moment it is removed.
            while (list.Count > 0)
            {
                var field = this[list.Count - 1];
                index = list.Count - 1;
                if (BeforeRemoveColumnField != null)
                    BeforeRemoveColumnField(panel, new LayoutPanelColumnFieldEventArgs(field, index));

                // Detaches the width handler so a removed field no longer raises
                // ColumnFieldWidthChanged.
                field.WidthChanged -= Field_WidthChanged;

                list.RemoveAt(index);

                if (ColumnFieldRemoved != null)
                    ColumnFieldRemoved(panel, new LayoutPanelColumnFieldEventArgs(field, index));
            }
        }

        /// <summary>
        /// Read-only; an index outside 0..Count-1 yields null instead of throwing.
        /// </summary>
        public LayoutPanelColumnField this[int index]
        {
            get
            {
                if (index >= 0 && index < list.Count)
                    return (LayoutPanelColumnField)list[index];
                else
                    return null;
            }
        }

        /// <summary>
        /// Adds up the widths of visible fields before index. With widths 50, 30 (hidden) and 40,
        /// FieldLeft(2) is 50. Any index outside 0..Count-1 gives 0.
        /// </summary>
        public float FieldLeft(int index)
        {
            float result = 0;
            if (index >= Count || index < 0)
                return 0;
            for (int i = 0; i < index; i++)
            {
                if (!this[i].Hide)
                    result += this[i].Width;
            }
            return result;
        }

        /// <summary>
        /// Adds the widths of visible fields from leftFieldIndex across span fields and skips
        /// indexes at or past Count. With the widths above, FieldWidth(1, 3) is 0 + 40 = 40. A span
        /// of zero or less gives 0.
        /// </summary>
        public float FieldWidth(int leftFieldIndex, int span)
        {
            float result = 0;
            if (leftFieldIndex < 0)
                return 0;
            for (int i = leftFieldIndex; i < leftFieldIndex + span; i++)
            {
                if (i < Count)
                    result += this[i].Hide ? 0 : (this[i].Width);
            }

            return result;
        }

        /// <summary>
        /// Re-raises a field's width change with the panel as sender, passing the field's position
        /// in the collection.
        /// </summary>
        void Field_WidthChanged(object sender, LayoutPanelColumnFieldEventArgs e)
        {
            // The index is looked up when the event fires, so it is the field's current position
            // even after earlier inserts or removals.
            if (ColumnFieldWidthChanged != null)
                ColumnFieldWidthChanged(panel, new LayoutPanelColumnFieldEventArgs(e.Field, IndexOf(e.Field)));
        }


        /// <summary>
        /// Finds the first position whose field equals item under ==.
        /// </summary>
        public int GetIndex(LayoutPanelColumnField item)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var field = this[i];
                if (field == item)
                {
                    return i;
                }
            }
            return 0;
        }

        public void Remove(LayoutPanelColumnField item)
        {
            // The index is taken before removal, so both events report the position the field had.
            int index = GetIndex(item);
            if (BeforeRemoveColumnField != null)
                BeforeRemoveColumnField(panel, new LayoutPanelColumnFieldEventArgs(item, index));

            // A new delegate still detaches the earlier one because delegate equality compares
            // target and method.
            item.WidthChanged -= new EventHandler<LayoutPanelColumnFieldEventArgs>(Field_WidthChanged);

            // ArrayList.Remove drops the first entry that Equals item.
            list.Remove(item);

            if (ColumnWidthChanged != null)
                ColumnWidthChanged(this, new EventArgs());

            if (ColumnFieldRemoved != null)
                ColumnFieldRemoved(panel, new LayoutPanelColumnFieldEventArgs(item, index));
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index changes nothing and raises no event.
            if (index >= 0 && index < list.Count)
            {
                var field = this[index];
                if (BeforeRemoveColumnField != null)
                    BeforeRemoveColumnField(panel, new LayoutPanelColumnFieldEventArgs(field, index));

                field.WidthChanged -= new EventHandler<LayoutPanelColumnFieldEventArgs>(Field_WidthChanged);

                 list.RemoveAt(index);

                if (ColumnWidthChanged != null)
                    ColumnWidthChanged(this, new EventArgs());

                if (ColumnFieldRemoved != null)
                    ColumnFieldRemoved(panel, new LayoutPanelColumnFieldEventArgs(field, index));
            }
        }

        #region IList<LayoutPanelColumnField> 成员


        /// <summary>
        /// Uses ArrayList.IndexOf, which compares with Equals and returns -1 when item is absent.
        /// </summary>
        public int IndexOf(LayoutPanelColumnField item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, LayoutPanelColumnField item)
        {
            if (BeforeAddColumnField != null)
                BeforeAddColumnField(panel, new LayoutPanelColumnFieldEventArgs(item, index));

            // The index must be from 0 to Count. Otherwise ArrayList.Insert throws after
            // BeforeAddColumnField has already been raised.
            list.Insert(index, item);

            if (ColumnWidthChanged != null)
                ColumnWidthChanged(this, new EventArgs());

            if (ColumnFieldAdded != null)
                ColumnFieldAdded(panel, new LayoutPanelColumnFieldEventArgs(item, index));

            // Attached after the events, as in Add, so the field's later width changes are
            // forwarded.
            item.WidthChanged += new EventHandler<LayoutPanelColumnFieldEventArgs>(Field_WidthChanged);
        }

        LayoutPanelColumnField IList<LayoutPanelColumnField>.this[int index]
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }
        #endregion

        #region ICollection<LayoutPanelColumnField> 成员

        void ICollection<LayoutPanelColumnField>.Add(LayoutPanelColumnField item)
        {
            
        }

        public bool Contains(LayoutPanelColumnField item)
        {
            return list.Contains(item);
        }

        void ICollection<LayoutPanelColumnField>.CopyTo(LayoutPanelColumnField[] array, int arrayIndex)
        {
            
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            // Reflects the inner ArrayList, which the constructor creates as a writable list, so
            // this is false.
            get { return list.IsReadOnly; }
        }

        bool ICollection<LayoutPanelColumnField>.Remove(LayoutPanelColumnField item)
        {
            return false;
        }

        #endregion

        #region IEnumerable<LayoutPanelColumnField> 成员

        public IEnumerator<LayoutPanelColumnField> GetEnumerator()
        {
            return new LayoutPanelColumnFieldCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Hands the non-generic request to the generic enumerator.
            return GetEnumerator();
        }

        #endregion
    }
}
