/*
 * Describes one layout row: a height that starts at 21 and a Hide flag. Setting a different,
 * non-negative height raises HeightChanged with event arguments that wrap this row. Negative
 * heights are ignored, and changing Hide raises nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class LayoutPanelRowField
    {
        private EventHandler<LayoutPanelRowFieldEventArgs> heightChanged;
        internal event EventHandler<LayoutPanelRowFieldEventArgs> HeightChanged
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                heightChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                heightChanged -= value;
            }
        }

        private bool hide;

        public LayoutPanelRowField()
        {
            height = 21;
        }

        private int height;

        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                // Negative values are dropped without notice; 0 is accepted.
                if (value < 0) return;

                if (height != value)
                {
                    height = value;
                    if (heightChanged != null) heightChanged(this, new LayoutPanelRowFieldEventArgs(this));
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
                // Changing this flag raises no event, so anything that depends on it has to
                // re-read it.
                hide = value;
            }
        }
    }
}
