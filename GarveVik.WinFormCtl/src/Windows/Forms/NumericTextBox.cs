/*
 * Text box that, while Numeric is true, checks each key in OnKeyDown and then suppresses the
 * matching character in OnKeyPress. The result passes from one to the other through the
 * invalidKeyPressed field, so a key's KeyDown must run before its KeyPress. NumericType narrows
 * what is valid: the integer types refuse a decimal point, and PositiveInteger also refuses a
 * minus sign.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class NumericTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Set by OnKeyDown and read by the following OnKeyPress; while Numeric is true it is
        /// overwritten on every key down.
        /// </summary>
        private bool invalidKeyPressed;
        private NumericType numericType;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Backs Numeric and is true by default.
        /// </summary>
        bool acceptNumericalKeyOnly = true;

        public NumericTextBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        public bool Numeric
        {
            get
            {
                return (acceptNumericalKeyOnly);
            }
            set
            {
                acceptNumericalKeyOnly = value;
                // Turning numeric mode on switches the input method off. Turning it off also
                // resets NumericType to Unspecified, so numeric mode switched back on later starts
                // without the earlier type restriction.
                if (value)
                {
                    ImeMode = ImeMode.Off;
                }
                else
                {
                    ImeMode = ImeMode.NoControl;
                    numericType = NumericType.Unspecified;
                }
            }
        }

        public NumericType NumericType
        {
            get
            {
                return (numericType);
            }
            set
            {
                if (numericType != value)
                {
                    numericType = value;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (!acceptNumericalKeyOnly)
            {
                return;
            }

            // The period and minus checks run first because DoKeyDownCheckInvalidOtherKey counts
            // both keys as allowed, so without these checks a second period or a misplaced minus
            // would pass.
            if (DoKeyDownCheckInvalidPeriodKey(e))
            {
                invalidKeyPressed = true;
                return;
            }

            if (DoKeyDownCheckInvalidSubtractKey(e))
            {
                invalidKeyPressed = true;
                return;
            }

            invalidKeyPressed = DoKeyDownCheckInvalidOtherKey(e);
        }

        /// <summary>
        /// Refuses a period when the text already contains one, or when the type is Integer or
        /// PositiveInteger; for example, with the text "3.5" a second period is rejected.
        /// </summary>
        private bool DoKeyDownCheckInvalidPeriodKey(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.OemPeriod) || (e.KeyCode == Keys.Decimal))
            {
                if ((Text.IndexOf(".") >= 0)
                    || (numericType == NumericType.Integer)
                    || (numericType == NumericType.PositiveInteger))
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Refuses a minus unless the caret is at position 0, the text has no minus yet and the
        /// type is not PositiveInteger; for example, typing minus after "12" (SelectionStart 2) is
        /// rejected.
        /// </summary>
        private bool DoKeyDownCheckInvalidSubtractKey(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.OemMinus) || (e.KeyCode == Keys.Subtract))
            {
                if ((SelectionStart > 0)
                    || (Text.IndexOf("-") >= 0)
                    || (numericType == NumericType.PositiveInteger))
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Digits on the main row and the keypad are valid; beyond those only editing, navigation,
        /// sign, decimal and ProcessKey codes pass, and any other key returns true.
        /// </summary>
        private static bool DoKeyDownCheckInvalidOtherKey(KeyEventArgs e)
        {
            if (((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9))
                || ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9)))
            {
                return (false);
            }
            return (!((e.KeyCode == Keys.Enter)
                || (e.KeyCode == Keys.Return)
                || (e.KeyCode == Keys.Back)
                || (e.KeyCode == Keys.Insert)
                || (e.KeyCode == Keys.Delete)
                || (e.KeyCode == Keys.Decimal)
                || (e.KeyCode == Keys.OemPeriod)
                || (e.KeyCode == Keys.OemMinus)
                || (e.KeyCode == Keys.Subtract)
                || (e.KeyCode == Keys.Down)
                || (e.KeyCode == Keys.Up)
                || (e.KeyCode == Keys.Left)
                || ((e.KeyCode == Keys.Right))
                || ((e.KeyCode == Keys.PageDown))
                || ((e.KeyCode == Keys.PageUp))
                || ((e.KeyCode == Keys.Home))
                || ((e.KeyCode == Keys.End))
                || ((e.KeyCode == Keys.ProcessKey))));
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (!acceptNumericalKeyOnly)
            {
                return;
            }

            if (invalidKeyPressed)
            {
                // Marking the event handled stops the character from being inserted.
                e.Handled = true;
            }
        }
    }
}
