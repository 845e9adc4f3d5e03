/*
 * Holds the drawing settings of one cell's borders: a flag, dash style and width for each of the
 * four sides and for two diagonals, a grid-line flag per side, and a single colour shared by all
 * of them. Every public setter stores the value and raises PropertyChanged only when the value
 * really differs, so a listener can redraw just once per real change. Equals and
 * EqualsExceptGridLine compare two borders field by field, and CopyTo pushes this border's values
 * into another one through that border's setters, so the target's listeners get notified. Dispose
 * detaches all listeners.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class CellBorder : IDisposable
    {
        /// <summary>
        /// A delegate field rather than an event, so code in the same assembly can assign, combine
        /// or invoke it directly. The sender is this border and the arguments are a fresh empty
        /// EventArgs, which does not say which property changed, so a handler has to re-read
        /// whatever it needs.
        /// </summary>
        internal EventHandler PropertyChanged;

        /// <summary>
        /// Each side has two separate flags: a drawn border (hasXBorder, off by default) and a grid
        /// line (hasXGridLine, on by default). Equals checks both kinds, while EqualsExceptGridLine
        /// ignores the grid-line flags.
        /// </summary>
        private bool hasLeftBorder;
        private bool hasRightBorder;
        private bool hasTopBorder;
        private bool hasBottomBorder;
        private bool hasLeftGridLine;
        private bool hasRightGridLine;
        private bool hasTopGridLine;
        private bool hasBottomGridLine;
        private bool hasTopLeftDiagonalLine;
        private bool hasBottomLeftDiagonalLine;
        /// <summary>
        /// Until they are set, these hold the enum's zero value, DashStyle.Solid.
        /// </summary>
        private DashStyle leftBorderDashStyle;
        private DashStyle rightBorderDashStyle;
        private DashStyle topBorderDashStyle;
        private DashStyle bottomBorderDashStyle;
        private DashStyle topLeftDiagonalLineDashStyle;
        private DashStyle bottomLeftDiagonalLineDashStyle;
        /// <summary>
        /// Widths start at 0, and none of the setters checks a range, so negative values are stored
        /// as given.
        /// </summary>
        private float leftBorderWidth;
        private float rightBorderWidth;
        private float topBorderWidth;
        private float bottomBorderWidth;
        private float topLeftDiagonalLineWidth;
        private float bottomLeftDiagonalLineWidth;
        /// <summary>
        /// One colour serves all four sides and both diagonals.
        /// </summary>
        private Color borderColor;

        /// <summary>
        /// Fields are written directly here, so no PropertyChanged fires. A new border has all four
        /// grid lines, no borders or diagonals, zero widths, solid dashes and black colour.
        /// </summary>
        public CellBorder()
        {
            hasLeftGridLine = true;
            hasRightGridLine = true;
            hasTopGridLine = true;
            hasBottomGridLine = true;

            borderColor = Color.Black;
        }

        /// <summary>
        /// The finalizer runs only if Dispose was never called. It passes false, so it does not
        /// touch the delegate, which may belong to objects that are already finalized.
        /// </summary>
        ~CellBorder()
        {
            Dispose(false);
        }

        /// <summary>
        /// Every property setter below follows this pattern: compare, assign, then notify. For
        /// example, setting HasLeftBorder = true twice in a row fires PropertyChanged only once.
        /// </summary>
        public bool HasLeftBorder
        {
            get
            {
                return hasLeftBorder;
            }
            set
            {
                if (hasLeftBorder != value)
                {
                    hasLeftBorder = value;

                    // The null check skips notifying when no listener is attached, for example
                    // before an owner subscribes or after Dispose has cleared the delegate.
                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasLeftGridLine
        {
            get
            {
                return hasLeftGridLine;
            }
            set
            {
                if (hasLeftGridLine != value)
                {
                    hasLeftGridLine = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasRightBorder
        {
            get
            {
                return hasRightBorder;
            }
            set
            {
                if (hasRightBorder != value)
                {
                    hasRightBorder = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasRightGridLine
        {
            get
            {
                return hasRightGridLine;
            }
            set
            {
                if (hasRightGridLine != value)
                {
                    hasRightGridLine = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasTopBorder
        {
            get
            {
                return hasTopBorder;
            }
            set
            {
                if (hasTopBorder != value)
                {
                    hasTopBorder = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasTopGridLine
        {
            get
            {
                return hasTopGridLine;
            }
            set
            {
                if (hasTopGridLine != value)
                {
                    hasTopGridLine = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasBottomBorder
        {
            get
            {
                return hasBottomBorder;
            }
            set
            {
                if (hasBottomBorder != value)
                {
                    hasBottomBorder = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasBottomGridLine
        {
            get
            {
                return hasBottomGridLine;
            }
            set
            {
                if (hasBottomGridLine != value)
                {
                    hasBottomGridLine = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasTopLeftDiagonalLine
        {
            get
            {
                return hasTopLeftDiagonalLine;
            }
            set
            {
                if (hasTopLeftDiagonalLine != value)
                {
                    hasTopLeftDiagonalLine = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public bool HasBottomLeftDiagonalLine
        {
            get
            {
                return hasBottomLeftDiagonalLine;
            }
            set
            {
                if (hasBottomLeftDiagonalLine != value)
                {
                    hasBottomLeftDiagonalLine = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Color's equality compares the ARGB value and also whether the colour is a named or known
        /// colour. Assigning Color.FromArgb(255, 0, 0, 0) over the default Color.Black therefore
        /// counts as a change and fires PropertyChanged, even though it draws the same.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public DashStyle LeftBorderDashStyle
        {
            get
            {
                return leftBorderDashStyle;
            }
            set
            {
                if (leftBorderDashStyle != value)
                {
                    leftBorderDashStyle = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public DashStyle RightBorderDashStyle
        {
            get
            {
                return rightBorderDashStyle;
            }
            set
            {
                if (rightBorderDashStyle != value)
                {
                    rightBorderDashStyle = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public DashStyle TopBorderDashStyle
        {
            get
            {
                return topBorderDashStyle;
            }
            set
            {
                if (topBorderDashStyle != value)
                {
                    topBorderDashStyle = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public DashStyle BottomBorderDashStyle
        {
            get
            {
                return bottomBorderDashStyle;
            }
            set
            {
                if (bottomBorderDashStyle != value)
                {
                    bottomBorderDashStyle = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public DashStyle TopLeftDiagonalLineDashStyle
        {
            get
            {
                return topLeftDiagonalLineDashStyle;
            }
            set
            {
                if (topLeftDiagonalLineDashStyle != value)
                {
                    topLeftDiagonalLineDashStyle = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public DashStyle BottomLeftDiagonalLineDashStyle
        {
            get
            {
                return bottomLeftDiagonalLineDashStyle;
            }
            set
            {
                if (bottomLeftDiagonalLineDashStyle != value)
                {
                    bottomLeftDiagonalLineDashStyle = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The float comparison is exact. Setting 1f when the width is already 1.0f raises nothing,
        /// and 0f versus -0f also compares equal, so it raises nothing.
        /// </summary>
        public float LeftBorderWidth
        {
            get
            {
                return leftBorderWidth;
            }
            set
            {
                if (leftBorderWidth != value)
                {
                    leftBorderWidth = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public float RightBorderWidth
        {
            get
            {
                return rightBorderWidth;
            }
            set
            {
                if (rightBorderWidth != value)
                {
                    rightBorderWidth = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public float TopBorderWidth
        {
            get
            {
                return topBorderWidth;
            }
            set
            {
                if (topBorderWidth != value)
                {
                    topBorderWidth = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public float BottomBorderWidth
        {
            get
            {
                return bottomBorderWidth;
            }
            set
            {
                if (bottomBorderWidth != value)
                {
                    bottomBorderWidth = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The two diagonals have their own width and dash style, but they use the same BorderColor
        /// as the sides.
        /// </summary>
        public float TopLeftDiagonalLineWidth
        {
            get
            {
                return topLeftDiagonalLineWidth;
            }
            set
            {
                if (topLeftDiagonalLineWidth != value)
                {
                    topLeftDiagonalLineWidth = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        public float BottomLeftDiagonalLineWidth
        {
            get
            {
                return bottomLeftDiagonalLineWidth;
            }
            set
            {
                if (bottomLeftDiagonalLineWidth != value)
                {
                    bottomLeftDiagonalLineWidth = value;

                    if (PropertyChanged != null) PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Checks 23 settings and returns false at the first mismatch. The listener delegate and
        /// the disposed flag are not compared. The argument must not be null, because its fields
        /// are read without a check.
        /// </summary>
        public bool Equals(CellBorder border)
        {
            if (borderColor != border.borderColor) return false;
            if (bottomBorderDashStyle != border.bottomBorderDashStyle) return false;
            if (bottomBorderWidth != border.bottomBorderWidth) return false;
            if (bottomLeftDiagonalLineDashStyle != border.bottomLeftDiagonalLineDashStyle) return false;
            if (bottomLeftDiagonalLineWidth != border.bottomLeftDiagonalLineWidth) return false;
            if (hasBottomBorder != border.hasBottomBorder) return false;
            if (hasBottomGridLine != border.hasBottomGridLine) return false;
            if (hasBottomLeftDiagonalLine != border.hasBottomLeftDiagonalLine) return false;
            if (HasLeftBorder != border.HasLeftBorder) return false;
            if (hasLeftGridLine != border.hasLeftGridLine) return false;
            if (hasRightBorder != border.hasRightBorder) return false;
            if (hasRightGridLine != border.hasRightGridLine) return false;
            if (hasTopBorder != border.hasTopBorder) return false;
            if (hasTopGridLine != border.HasTopGridLine) return false;
            if (hasTopLeftDiagonalLine != border.hasTopLeftDiagonalLine) return false;
            if (leftBorderDashStyle != border.leftBorderDashStyle) return false;
            if (leftBorderWidth != border.leftBorderWidth) return false;
            if (rightBorderDashStyle != border.rightBorderDashStyle) return false;
            if (rightBorderWidth != border.rightBorderWidth) return false;
            if (topBorderDashStyle != border.topBorderDashStyle) return false;
            if (topBorderWidth != border.topBorderWidth) return false;
            if (topLeftDiagonalLineDashStyle != border.topLeftDiagonalLineDashStyle) return false;
            if (topLeftDiagonalLineWidth != border.topLeftDiagonalLineWidth) return false;
            return true;
        }

        /// <summary>
        /// Compares the same settings as Equals except the four grid-line flags, which leaves 19
        /// checks. For example, two borders that differ only in HasTopGridLine give Equals false
        /// but EqualsExceptGridLine true.
        /// </summary>
        public bool EqualsExceptGridLine(CellBorder border)
        {
            if (borderColor != border.borderColor) return false;
            if (bottomBorderDashStyle != border.bottomBorderDashStyle) return false;
            if (bottomBorderWidth != border.bottomBorderWidth) return false;
            if (bottomLeftDiagonalLineDashStyle != border.bottomLeftDiagonalLineDashStyle) return false;
            if (bottomLeftDiagonalLineWidth != border.bottomLeftDiagonalLineWidth) return false;
            if (hasBottomBorder != border.hasBottomBorder) return false;
            if (hasBottomLeftDiagonalLine != border.hasBottomLeftDiagonalLine) return false;
            if (HasLeftBorder != border.HasLeftBorder) return false;
            if (hasRightBorder != border.hasRightBorder) return false;
            if (hasTopBorder != border.hasTopBorder) return false;
            if (hasTopLeftDiagonalLine != border.hasTopLeftDiagonalLine) return false;
            if (leftBorderDashStyle != border.leftBorderDashStyle) return false;
            if (leftBorderWidth != border.leftBorderWidth) return false;
            if (rightBorderDashStyle != border.rightBorderDashStyle) return false;
            if (rightBorderWidth != border.rightBorderWidth) return false;
            if (topBorderDashStyle != border.topBorderDashStyle) return false;
            if (topBorderWidth != border.topBorderWidth) return false;
            if (topLeftDiagonalLineDashStyle != border.topLeftDiagonalLineDashStyle) return false;
            if (topLeftDiagonalLineWidth != border.topLeftDiagonalLineWidth) return false;
            return true;
        }

        /// <summary>
        /// A null target is ignored. Values go through the target's public setters, so the target
        /// fires PropertyChanged once per property that actually differs. If the target differs
        /// only in TopBorderWidth, exactly one event fires, and copying onto an identical border
        /// fires none. The target keeps its own listeners.
        /// </summary>
        public void CopyTo(CellBorder border)
        {
            if (border == null) return;

            border.BorderColor = BorderColor;
            border.BorderColor = BorderColor;
            border.BottomBorderDashStyle = BottomBorderDashStyle;
            border.BottomBorderWidth = BottomBorderWidth;
            border.BottomLeftDiagonalLineDashStyle = BottomLeftDiagonalLineDashStyle;
            border.BottomLeftDiagonalLineWidth = BottomLeftDiagonalLineWidth;
            border.HasBottomBorder = HasBottomBorder;
            border.HasBottomGridLine = HasBottomGridLine;
            border.HasBottomLeftDiagonalLine = HasBottomLeftDiagonalLine;
            border.HasLeftBorder = HasLeftBorder;
            border.HasLeftGridLine = HasLeftGridLine;
            border.HasRightBorder = HasRightBorder;
            border.HasRightGridLine = HasRightGridLine;
            border.HasTopBorder = HasTopBorder;
            border.HasTopGridLine = HasTopGridLine;
            border.HasTopLeftDiagonalLine = HasTopLeftDiagonalLine;
            border.LeftBorderDashStyle = LeftBorderDashStyle;
            border.LeftBorderWidth = LeftBorderWidth;
            border.RightBorderDashStyle = RightBorderDashStyle;
            border.RightBorderWidth = RightBorderWidth;
            border.TopBorderDashStyle = TopBorderDashStyle;
            border.TopBorderWidth = TopBorderWidth;
            border.TopLeftDiagonalLineDashStyle = TopLeftDiagonalLineDashStyle;
            border.TopLeftDiagonalLineWidth = TopLeftDiagonalLineWidth;
        }

        /// <summary>
        /// Records that Dispose has already run, so the cleanup path runs at most once.
        /// </summary>
        private bool disposed = false;
        public void Dispose()
        {
            // 此代码添加的目的是实现正确的模式，以便处置可处置的对象。
            Dispose(true);
            // Dispose has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposing argument is true from Dispose() and false from the finalizer. Only the
        /// true path touches the delegate.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // 检查是否已经调用了 Dispose 方法
            if (!disposed)
            {
                if (disposing)
                {
                    // Subtracting a delegate from itself removes its whole invocation list and
                    // leaves null, so every subscriber is dropped at once. After this, property
                    // sets still store values but no longer notify anyone.
                    PropertyChanged -= PropertyChanged;
                }
                // 指示已经处置
            }
            // This is set outside the check, so calling Dispose again is harmless.
            disposed = true;
        }
    }
}
