/*
 * Describes one row-header entry: its height, visibility, text and tag, and the ID, Index and Top
 * values set from inside the assembly. The dragging-state heights are only stored here. Height and
 * Hide changes are reported through HeightChanged with the owning RowHeader and the current Index.
 */
using System;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class RowHeaderField : IDisposable
    {
        public event EventHandler<RowHeaderFieldEventArgs> HeightChanged;
        internal const float DEFAULT_HEIGHT = 20f;
        private bool hide;
        private bool draggingMode = false;
        /// <summary>
        /// Height starts at DEFAULT_HEIGHT of 20 unless the float constructor supplies a value.
        /// That constructor stores the value as given, including zero or negative values.
        /// </summary>
        internal float height = DEFAULT_HEIGHT;
        private float heightInDraggingMode;
        private float heightBeforeDraggingMode;
        private int id;
        private int index;
        private string text;
        private float top;
        private object tag;

        internal RowHeader rowHeader;

        public RowHeaderField()
        {
            height = DEFAULT_HEIGHT;
        }

        public RowHeaderField(float height)
        {
            this.height = height;
        }

        /// <summary>
        /// The finalizer path only marks the object disposed; references are cleared only through
        /// the public Dispose.
        /// </summary>
        ~RowHeaderField()
        {
            Dispose(false);
        }

        #region "属性"

        /// <summary>
        /// Setting Hide always raises HeightChanged, even when the value is unchanged, because
        /// hiding changes the space the row takes; the event carries the row's Index.
        /// </summary>
        public bool Hide
        {
            get { return hide; }
            set
            {
                hide = value;
                if (HeightChanged != null)
                {
                    HeightChanged(this, new RowHeaderFieldEventArgs(this.rowHeader, this, this.Index));
                }
            }
        }

        [Browsable(false)]
        public int ID
        {
            get { return id; }
        }

        public int Index
        {
            get { return index; }
        }

        internal RowHeader RowHeader
        {
            get { return rowHeader; }
            set { rowHeader = value; }
        }

        internal bool DraggingMode
        {
            get { return draggingMode; }
            set { draggingMode = value; }
        }

        public float Height
        {
            get
            {
                return height;
            }
            set
            {
                // The event is raised only on an actual change, unlike Hide, so assigning an equal
                // value raises nothing.
                if (height != value)
                {
                    height = value;
                    if (HeightChanged != null)
                    {
                        HeightChanged(this, new RowHeaderFieldEventArgs(this.rowHeader, this, this.Index));
                    }
                }
            }
        }

        internal float HeightInDraggingMode
        {
            get { return heightInDraggingMode; }
            set { heightInDraggingMode = value; }
        }

        internal float HeightBeforeDraggingMode
        {
            get { return heightBeforeDraggingMode; }
            set { heightBeforeDraggingMode = value; }
        }

        [Browsable(false)]
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        internal float Top
        {
            get { return top; }
            set { top = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        #endregion

        /// <summary>
        /// ID and Index have no public setters, so these internal methods are the only way to
        /// change them, and neither raises an event.
        /// </summary>
        internal void SetID(int newValue)
        {
            this.id = newValue;
        }

        internal void SetIndex(int newValue)
        {
            this.index = newValue;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;

        /// <summary>
        /// Drops the RowHeader and Tag references when called from Dispose. The disposed flag is
        /// set either way, so later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    //释放托管资源
                    rowHeader = null;
                    tag = null;
                }
            }
            this.disposed = true;
        }
    }
}
