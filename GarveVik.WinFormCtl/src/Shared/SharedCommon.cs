/*
 * Static helpers with no shared state. IndexToAlphabet and AlhpabetToIndex convert between 1-based
 * column numbers and letter names and are inverses of each other. Three tests check for formula
 * text, positive integers and dates. Two keyboard helpers work on the same keys: IsValidInputChar
 * accepts a key whatever modifiers are held, and ConvertKeyEventArgsToString maps it to the
 * character a US layout types, giving a space for Space and for any key it does not handle.
 */
using System;
using System.Text;
using System.Windows.Forms;


namespace GarveVik.WinFormCtl.Shared
{
    /// <summary>
    /// 公共静态方法：列号与字母的换算、输入字符与公式表达式的判断。
    /// </summary>
    public static class SharedCommon
    {
        /// <summary>
        /// 自定义公式表达式的起始字符。
        /// </summary>
        private const string CustomFormulaExpressionPrefix = "=";

        /// <summary>
        /// 将从1开始的列号换算为字母列名：1 为 "A"，26 为 "Z"，27 为 "AA"，28 为 "AB"。
        /// 小于1的列号返回空字符串。
        /// </summary>
        /// <param name="index">从1开始的列号。</param>
        public static string IndexToAlphabet(int index)
        {
            // Letters are produced least significant first, so each one is inserted at the front
            // of the builder.
            StringBuilder alphabet = new StringBuilder();
            while (index > 0)
            {
                // The numbering has no zero digit, so 1 is subtracted before each step. For 52:
                // remainder 51 % 26 = 25 gives 'Z', then index 51 / 26 = 1 gives 'A', so the
                // result is "AZ". Without the subtraction, 26 would give remainder 0.
                int remainder = (index - 1) % 26;
                alphabet.Insert(0, (char)('A' + remainder));
                index = (index - 1) / 26;
            }
            return alphabet.ToString();
        }

        /// <summary>
        /// 将字母列名换算为从1开始的列号："A" 为 1，"Z" 为 26，"AA" 为 27；
        /// 与 <see cref="IndexToAlphabet"/> 互逆。空字符串或含非字母字符时返回0。
        /// </summary>
        /// <param name="alphabet">字母列名，大小写均可。</param>
        public static int AlhpabetToIndex(string alphabet)
        {
            if (string.IsNullOrEmpty(alphabet))
            {
                return 0;
            }
            int index = 0;
            // Upper-casing first lets lowercase names pass the A to Z check. Any character outside
            // that range returns 0 at once, so "A1" gives 0 even though it starts with a letter.
            foreach (char c in alphabet.ToUpperInvariant())
            {
                if (c < 'A' || c > 'Z')
                {
                    return 0;
                }
                // Each letter's value from 1 to 26 is added to the running total times 26. For
                // "AZ": 0*26+1 = 1, then 1*26+26 = 52, matching IndexToAlphabet(52).
                index = index * 26 + (c - 'A' + 1);
            }
            return index;
        }

        /// <summary>
        /// 字符串是否为自定义公式表达式：以 "=" 开头且其后还有内容，例如 "=A1+B1"。
        /// </summary>
        /// <param name="expression">要判断的字符串。</param>
        public static bool IsCustomFormulaExpression(string expression)
        {
            if (expression == null)
            {
                return false;
            }
            // Surrounding spaces are removed first, so "  =A1 " counts as a formula, while "= "
            // trims to "=" and fails the length test.
            expression = expression.Trim();
            // The ordinal comparison looks only at character codes and does not depend on the
            // current culture.
            return expression.Length > CustomFormulaExpressionPrefix.Length
                && expression.StartsWith(CustomFormulaExpressionPrefix, StringComparison.Ordinal);
        }

        /// <summary>
        /// 字符串是否为正整数（只由数字组成且大于0）。
        /// </summary>
        /// <param name="text">要判断的字符串。</param>
        public static bool IsPositiveInteger(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // The explicit '0' to '9' range rejects signs, spaces, separators and non-ASCII digits
            // before any parsing happens.
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            int value;
            // TryParse still fails for digit strings beyond Int32.MaxValue, such as "3000000000".
            // "000" parses to 0 and fails the test for values above 0, while "007" gives 7 and
            // passes.
            return int.TryParse(text, out value) && value > 0;
        }

        /// <summary>
        /// 值是否为日期：DateTime 值，或可按当前区域设置解析为日期的文本。
        /// </summary>
        /// <param name="value">要判断的值。</param>
        public static bool IsDate(object value)
        {
            // DBNull is turned away here, before the ToString fallback below.
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            if (value is DateTime)
            {
                return true;
            }
            DateTime date;
            // Parsing uses the current culture, so the same text can count as a date under one
            // regional setting and not under another.
            return DateTime.TryParse(value.ToString(), out date);
        }

        /// <summary>
        /// 按键是否输入一个字符（字母、数字、空格、标点及小键盘的数字与运算符），
        /// 功能键、方向键和控制键返回false。
        /// </summary>
        /// <param name="keyCode">按键代码。</param>
        public static bool IsValidInputChar(Keys keyCode)
        {
            // Masking with Keys.KeyCode drops the Shift, Control and Alt bits, so Ctrl+A and
            // Shift+A count the same as A.
            keyCode = keyCode & Keys.KeyCode;
            // These ranges rely on the virtual-key values of letters, top-row digits and keypad
            // digits each being contiguous.
            if ((keyCode >= Keys.A && keyCode <= Keys.Z)
                || (keyCode >= Keys.D0 && keyCode <= Keys.D9)
                || (keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9))
            {
                return true;
            }
            switch (keyCode)
            {
                case Keys.Space:
                case Keys.Multiply:
                case Keys.Add:
                case Keys.Subtract:
                case Keys.Decimal:
                case Keys.Divide:
                case Keys.OemSemicolon:
                case Keys.Oemplus:
                case Keys.Oemcomma:
                case Keys.OemMinus:
                case Keys.OemPeriod:
                case Keys.OemQuestion:
                case Keys.Oemtilde:
                case Keys.OemOpenBrackets:
                case Keys.OemPipe:
                case Keys.OemCloseBrackets:
                case Keys.OemQuotes:
                case Keys.OemBackslash:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 将按键换算为它在美式键盘上输入的字符，考虑 Shift 与 CapsLock：
        /// Keys.A 为 "a"，Shift+A 为 "A"，Shift+D1 为 "!"，NumPad5 为 "5"。
        /// 不输入字符的按键返回一个空格。
        /// </summary>
        /// <param name="e">按键事件数据。</param>
        public static string ConvertKeyEventArgsToString(KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            bool shift = e.Shift;

            if (keyCode >= Keys.A && keyCode <= Keys.Z)
            {
                char letter = (char)('a' + (keyCode - Keys.A));
                // Shift and CapsLock cancel each other out: with CapsLock on, Shift+A gives "a".
                // IsKeyLocked reads the lock state at the moment of the call, not at the moment
                // the key was pressed.
                if (shift ^ Control.IsKeyLocked(Keys.CapsLock))
                {
                    letter = char.ToUpperInvariant(letter);
                }
                return letter.ToString();
            }
            if (keyCode >= Keys.D0 && keyCode <= Keys.D9)
            {
                if (shift)
                {
                    // The string is indexed by the digit, so D0 gives ")" and D9 gives "(",
                    // following the US top row.
                    return ")!@#$%^&*(".Substring(keyCode - Keys.D0, 1);
                }
                return ((char)('0' + (keyCode - Keys.D0))).ToString();
            }
            if (keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9)
            {
                // Keypad digits ignore Shift, and the NumLock state is not checked.
                return ((char)('0' + (keyCode - Keys.NumPad0))).ToString();
            }
            switch (keyCode)
            {
                case Keys.Multiply: return "*";
                case Keys.Add: return "+";
                case Keys.Subtract: return "-";
                case Keys.Decimal: return ".";
                case Keys.Divide: return "/";
                case Keys.OemSemicolon: return shift ? ":" : ";";
                case Keys.Oemplus: return shift ? "+" : "=";
                case Keys.Oemcomma: return shift ? "<" : ",";
                case Keys.OemMinus: return shift ? "_" : "-";
                case Keys.OemPeriod: return shift ? ">" : ".";
                case Keys.OemQuestion: return shift ? "?" : "/";
                case Keys.Oemtilde: return shift ? "~" : "`";
                case Keys.OemOpenBrackets: return shift ? "{" : "[";
                case Keys.OemPipe: return shift ? "|" : "\\";
                case Keys.OemCloseBrackets: return shift ? "}" : "]";
                case Keys.OemQuotes: return shift ? "\"" : "'";
                case Keys.OemBackslash: return shift ? "|" : "\\";
            }
            // Space, Enter, the arrow keys and every other key not handled above end here and
            // yield a single space.
            return " ";
        }
    }
}
