/*
 * Holds four side widths and derives totals from them: Horizontal is left plus right, Vertical is
 * top plus bottom, and Size packs those two as width and height. All returns the shared width when
 * the four sides match and -1 otherwise, and setting All writes every side. The arithmetic
 * operators go through All when both operands are uniform and otherwise combine side by side.
 * Equality compares the four sides.
 */
using System;
using System.Drawing;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public struct Padding
    {
        private int left;
        private int right;
        private int top;
        private int bottom;



        /// <summary>
        /// Sides 2, 2, 2, 2 give 2, while sides 1, 2, 2, 2 give -1; the setters reject negative
        /// values, so -1 never matches a real shared width.
        /// </summary>
        public int All
        {
            get
            {
                if (this.left == this.right
                    && this.left == this.top
                    && this.left == this.bottom)
                {
                    return this.left;
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                // This setter and each side setter ignore negative values and keep the old value.
                if (value >= 0)
                {
                    this.left = value;
                    this.right = value;
                    this.top = value;
                    this.bottom = value;
                }
            }
        }



        public int Left
        {
            get
            {
                return this.left;
            }
            set
            {
                if (value >= 0)
                {
                    this.left = value;
                }
            }
        }



        public int Right
        {
            get
            {
                return this.right;
            }
            set
            {
                if (value >= 0)
                {
                    this.right = value;
                }
            }
        }



        public int Top
        {
            get
            {
                return this.top;
            }
            set
            {
                if (value >= 0)
                {
                    this.top = value;
                }
            }
        }



        public int Bottom
        {
            get
            {
                return this.bottom;
            }
            set
            {
                if (value >= 0)
                {
                    this.bottom = value;
                }
            }
        }



        public int Horizontal
        {
            get
            {
                return this.left + this.right;
            }
        }



        public int Vertical
        {
            get
            {
                return this.top + this.bottom;
            }
        }



        /// <summary>
        /// For example, left 1, right 3, top 2 and bottom 4 give a Width of 4 and a Height of 6.
        /// </summary>
        public Size Size
        {
            get
            {
                return new Size()
                {
                    Height = this.Vertical,
                    Width = this.Horizontal
                };
            }
        }



        public static Padding Add(Padding p1, Padding p2)
        {
            Padding p = new Padding();
            p = p1 + p2;
            return p;
        }



        public static Padding operator +(Padding p1, Padding p2)
        {
            Padding p = new Padding();
            // Uniform operands of 3 and 2 give All = 5. Left 1 with other sides 2, plus a uniform
            // 1, gives left 2 and 3 on every other side. A zero padding reads All as 0, so it
            // takes the side-by-side branch, which produces the same totals.
            if (p1.All > 0 && p2.All > 0)
            {
                p.All = p1.All + p2.All;
            }
            else
            {
                p.bottom = p1.bottom + p2.bottom;
                p.left = p1.left + p2.left;
                p.right = p1.right + p2.right;
                p.top = p1.top + p2.top;
            }
            return p;
        }



        public static Padding operator -(Padding p1, Padding p2)
        {
            Padding p = new Padding();
            // Unlike addition, uniform zero operands take the All branch here. The side-by-side
            // branch writes fields directly, without the non-negative check, so left 1 minus left
            // 3 gives left -2.
            if (p1.All >= 0 && p2.All >= 0)
            {
                p.All = p1.All - p2.All;
            }
            else
            {
                p.bottom = p1.bottom - p2.bottom;
                p.left = p1.left - p2.left;
                p.right = p1.right - p2.right;
                p.top = p1.top - p2.top;
            }
            return p;
        }



        /// <summary>
        /// This repeats the body of operator - rather than calling it, so any change to one must be
        /// copied to the other.
        /// </summary>
        public static Padding Subtract(Padding p1, Padding p2)
        {
            Padding p = new Padding();
            if (p1.All >= 0 && p2.All >= 0)
            {
                p.All = p1.All - p2.All;
            }
            else
            {
                p.bottom = p1.bottom - p2.bottom;
                p.left = p1.left - p2.left;
                p.right = p1.right - p2.right;
                p.top = p1.top - p2.top;
            }
            return p;
        }



        /// <summary>
        /// Compares each side, so paddings built through All and through the four side setters are
        /// equal when their sides match, and two zero paddings are equal.
        /// </summary>
        public static bool operator ==(Padding p1, Padding p2)
        {
            if (p1.left == p2.left
                && p1.right == p2.right
                && p1.top == p2.top
                && p1.bottom == p2.bottom)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        public static bool operator !=(Padding p1, Padding p2)
        {
            return !(p1 == p2);
        }



        public override bool Equals(object obj)
        {
            return (obj is Padding && this == (Padding)obj);
        }



        public override int GetHashCode()
        {
            return base.GetHashCode();
        }



        /// <summary>
        /// This hides object.GetType, so it is used only when the call goes through an expression
        /// typed as Padding; through an object reference the runtime's method runs.
        /// </summary>
        public new Type GetType()
        {
            return typeof(Padding);
        }



        /// <summary>
        /// This is a method rather than a field or property, so it is called as Padding.Empty(); it
        /// returns a padding with every side 0.
        /// </summary>
        public static Padding Empty()
        {
            return new Padding();
        }
    }
}
