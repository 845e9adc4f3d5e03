/*
 * Holds one layout column's width and hidden flag, and walks a column collection by index. Width
 * changes are reported through an internal event, raised only when a non-negative value differs
 * from the stored one. Hide changes raise nothing. The enumerator reads the owning collection
 * through its indexer, starting before the first item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// A column of a LayoutPanel. The width defaults to 100. Setting the same width raises no
    /// WidthChanged. Zero is accepted and reported.
    /// </summary>
    public class LayoutPanelColumnField
    {
        private EventHandler<LayoutPanelColumnFieldEventArgs> widthChanged;
        internal event EventHandler<LayoutPanelColumnFieldEventArgs> WidthChanged
        {
            // MethodImplOptions.Synchronized locks this instance for each add and remove, so
            // concurrent subscriptions do not overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                widthChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                widthChanged -= value;
            }
        }

        private bool hide;

        public LayoutPanelColumnField()
        {
            width = 100;
        }

        private int width;

        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                // Negative widths are dropped without an error, so the previous width stays.
                if (value < 0) return;

                if (width != value)
                {
                    width = value;
                    if (widthChanged != null) widthChanged(this, new LayoutPanelColumnFieldEventArgs(this));
                }
            }
        }

        public bool Hide
        {
            get
            {
                return hide;
            }
            set
            {
                hide = value;
            }
        }
    }

    internal class LayoutPanelColumnFieldCollectionEnumerator : IEnumerator<LayoutPanelColumnField>
    {
        int position;
        private LayoutPanelColumnFieldCollection collection;
        internal LayoutPanelColumnFieldCollectionEnumerator(LayoutPanelColumnFieldCollection owner)
        {
            // Starting at -1 makes the first MoveNext land on index 0, and Reset returns here.
            position = -1;
            collection = owner;
        }

        public LayoutPanelColumnField Current
        {
            get { return collection[position]; }
        }

        public void Dispose()
        {
            // Dropping the collection reference leaves the enumerator unusable, since Current and
            // MoveNext both read it.
            collection = null;
        }

        object IEnumerator.Current
        {
            get { return collection[position]; }
        }

        public bool MoveNext()
        {
            // Count is read on each call. For example, with 3 columns, positions advance 0, 1, 2
            // and the fourth call returns false without moving.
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
}
