/*
 * Keeps an ordered list of LayoutPanelRowField items for a LayoutPanel and reports each change
 * through internal events. Add, Insert, Remove, RemoveAt and Clear each raise a Before event,
 * change the list, and then raise the matching after event. They also subscribe or unsubscribe the
 * collection to each field's HeightChanged, so a height change is raised again as
 * RowFieldHeightChanged with the field's current index. FieldTop and FieldHeight turn row heights
 * plus half the panel's vertical padding into vertical offsets and extents. The nested enumerator
 * walks the live list through the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Walks the owning collection by index. MoveNext compares against the live Count on every
    /// call, so items added during a walk are reached and removed items shorten it.
    /// </summary>
    internal class LayoutPanelRowFieldCollectionEnumerator : IEnumerator<LayoutPanelRowField>
    {
        /// <summary>
        /// Starts at -1, before the first item. Reading Current at -1 returns null through the
        /// collection indexer's range check rather than throwing.
        /// </summary>
        int position;
        private LayoutPanelRowFieldCollection collection;
        internal LayoutPanelRowFieldCollectionEnumerator(LayoutPanelRowFieldCollection owner)
        {
            position = -1;
            collection = owner;
        }

        public LayoutPanelRowField Current
        {
            get { return collection[position]; }
        }

        public void Dispose()
        {
            collection = null;
        }

        object IEnumerator.Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            if (position < collection.Count - 1)
            {
                position++;
                return true;
            }
            return false;
        }

        public void Reset()
        {
            position = -1;
        }
    }
    public class LayoutPanelRowFieldCollection : IList<LayoutPanelRowField>
    {
        /// <summary>
        /// The add, remove and height events pass the owning panel as sender, except that Clear
        /// raises BeforeRemoveRowField with the collection. RowHeightChanged always passes the
        /// collection.
        /// </summary>
        internal event EventHandler<LayoutPanelRowFieldEventArgs> BeforeAddRowField;
        internal event EventHandler<LayoutPanelRowFieldEventArgs> BeforeRemoveRowField;
        internal event EventHandler<LayoutPanelRowFieldEventArgs> RowFieldAdded;
        internal event EventHandler<LayoutPanelRowFieldEventArgs> RowFieldRemoved;
        internal event EventHandler<LayoutPanelRowFieldEventArgs> RowFieldHeightChanged;
        internal event EventHandler RowHeightChanged;
        private LayoutPanel panel;
        private ArrayList list;
        public LayoutPanelRowFieldCollection(LayoutPanel panel)
        {
            this.panel = panel;
            list = new ArrayList();
        }

        /// <summary>
        /// Both events carry the index the item takes: Count before the add, and Count - 1 after
        /// it, which are the same number. RowHeightChanged fires before RowFieldAdded. The returned
        /// value is the ArrayList position, which is the end of the list.
        /// </summary>
        public int Add(LayoutPanelRowField item)
        {
            LayoutPanelRowFieldEventArgs e;
            if (BeforeAddRowField != null)
            {
                e = new LayoutPanelRowFieldEventArgs(item, this.list.Count);
                BeforeAddRowField(this.panel, e);
            }
            int result = list.Add(item);
            if (RowHeightChanged != null)
            {
                RowHeightChanged(this, new EventArgs());
            }
            if (RowFieldAdded != null)
            {
                e = new LayoutPanelRowFieldEventArgs(item, this.list.Count - 1);
                RowFieldAdded(this.panel, e);
            }
            // The handler is subscribed after the events have run, so a height change made by a
            // RowFieldAdded handler is not forwarded.
            item.HeightChanged += Field_HeightChanged;
            return result;
        }

        public void Clear()
        {
            // Removes items from the end, so each reported index is the item's real position at
            // removal and no remaining item shifts.
            if (this.list.Count > 0)
            {
                do
                {
                    LayoutPanelRowField field = this[this.list.Count - 1];
                    int index = this.list.Count - 1;
                    if (BeforeRemoveRowField != null)
                    {
                        BeforeRemoveRowField(this, new LayoutPanelRowFieldEventArgs(field, index));
                    }

                    // Unhooked before removal so that a removed field no longer reports height
                    // changes to this collection.
                    field.HeightChanged -= Field_HeightChanged;
                    list.RemoveAt(index);
                    if (RowFieldRemoved != null)
                    {
                        RowFieldRemoved(panel, new LayoutPanelRowFieldEventArgs(field, index));
                    }
                } while (this.list.Count > 0);
            }
        }

        /// <summary>
        /// Out-of-range indexes, including negative ones, return null instead of throwing. There is
        /// no setter.
        /// </summary>
        public LayoutPanelRowField this[int index]
        {
            get
            {
                if (index >= 0 && index < list.Count)
                {
                    return (LayoutPanelRowField)list[index];
                }
                else
                {
                    return null;
                }
            }
        }

        public int GetIndex(LayoutPanelRowField item)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (this[i] == item)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sums, for each visible field above index, its height plus half the panel's vertical
        /// padding; hidden fields add nothing. Padding.Vertical is an int, so the halving uses
        /// integer division and Vertical 5 adds 2. Example with Vertical 6 and heights 20, 30
        /// (hidden), 25: FieldTop(2) = 20 + 3 = 23. An index below 0, or at or past Count, returns
        /// 0.
        /// </summary>
        public float FieldTop(int index)
        {
            float total = 0;
            if (index >= this.Count || index < 0)
            {
                return 0;
            }
            else
            {
                for (int i = 0; i < index; i++)
                {
                    if (!this[i].Hide)
                    {
                        total += this[i].Height + panel.Padding.Vertical / 2;
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// Adds each existing field from topFieldIndex through topFieldIndex + span - 1. A hidden
        /// field adds no height but still adds the half padding, unlike in FieldTop. Example with
        /// Vertical 6 and heights 20, 30 (hidden): FieldHeight(0, 2) = (20 + 3) + (0 + 3) = 26.
        /// Positions past Count are skipped, and a negative start or a span of 0 or less gives 0.
        /// </summary>
        public float FieldHeight(int topFieldIndex, int span)
        {
            float result = 0;
            if (topFieldIndex < 0)
            {
                return 0;
            }
            else
            {
                for (int i = topFieldIndex; i < topFieldIndex + span; i++)
                {
                    if (i < this.Count)
                    {
                        result += (this[i].Hide ? 0 : this[i].Height) + panel.Padding.Vertical / 2;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The index is looked up when the change happens, so it follows the field after inserts
        /// and removals. The sender is the panel, not the field.
        /// </summary>
        private void Field_HeightChanged(object sender, LayoutPanelRowFieldEventArgs e)
        {
            if (RowFieldHeightChanged != null)
            {
                RowFieldHeightChanged(panel, new LayoutPanelRowFieldEventArgs(e.Field, IndexOf(e.Field)));
            }
        }

        public void Remove(LayoutPanelRowField item)
        {
            // The index is taken before the list changes, so both events report the position the
            // item had.
            int index = GetIndex(item);
            if (BeforeRemoveRowField != null)
            {
                LayoutPanelRowFieldEventArgs e = new LayoutPanelRowFieldEventArgs(item, index);
                BeforeRemoveRowField(panel, e);
            }
            item.HeightChanged -= Field_HeightChanged;
            list.Remove(item);
            if (RowHeightChanged != null)
            {
                RowHeightChanged(this, new EventArgs());
            }
            if (RowFieldRemoved != null)
            {
                RowFieldRemoved(panel, new LayoutPanelRowFieldEventArgs(item, index));
            }
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index is ignored and no events are raised.
            if (index >= 0 && index < list.Count)
            {
                LayoutPanelRowField field = (LayoutPanelRowField)list[index];
                if (BeforeRemoveRowField != null)
                {
                    LayoutPanelRowFieldEventArgs e = new LayoutPanelRowFieldEventArgs(field, index);
                    BeforeRemoveRowField(panel, e);
                }
                field.HeightChanged -= Field_HeightChanged;
                list.RemoveAt(index);
                if (RowHeightChanged != null)
                {
                    RowHeightChanged(this, new EventArgs());
                }
                if (RowFieldRemoved != null)
                {
                    RowFieldRemoved(panel, new LayoutPanelRowFieldEventArgs(field, index));
                }
            }
        }

        public int IndexOf(LayoutPanelRowField item)
        {
            return list.IndexOf(item);
        }

        /// <summary>
        /// Raises the same events and subscribes the same HeightChanged handler as Add, with the
        /// index the item takes.
        /// </summary>
        public void Insert(int index, LayoutPanelRowField item)
        {
            if (BeforeAddRowField != null)
            {
                BeforeAddRowField(this.panel, new LayoutPanelRowFieldEventArgs(item, index));
            }
            // ArrayList.Insert accepts 0 through Count; any other index throws here, after
            // BeforeAddRowField has already run.
            list.Insert(index, item);
            if (RowHeightChanged != null)
            {
                RowHeightChanged(this, new EventArgs());
            }
            if (RowFieldAdded != null)
            {
                RowFieldAdded(this.panel, new LayoutPanelRowFieldEventArgs(item, index));
            }
            item.HeightChanged += Field_HeightChanged;
        }

        LayoutPanelRowField IList<LayoutPanelRowField>.this[int index]
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        void ICollection<LayoutPanelRowField>.Add(LayoutPanelRowField item)
        {

        }

        public bool Contains(LayoutPanelRowField item)
        {
            return list.Contains(item);
        }

        void ICollection<LayoutPanelRowField>.CopyTo(LayoutPanelRowField[] array, int arrayIndex)
        {

        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            // The list is created once in the constructor as a plain ArrayList, which is not
            // read-only, so this returns false.
            get { return list.IsReadOnly; }
        }

        bool ICollection<LayoutPanelRowField>.Remove(LayoutPanelRowField item)
        {
            return false;
        }

        public IEnumerator<LayoutPanelRowField> GetEnumerator()
        {
            return new LayoutPanelRowFieldCollectionEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return null;
        }
    }
}
