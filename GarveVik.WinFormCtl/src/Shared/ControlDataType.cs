using System;

namespace GarveVik.WinFormCtl.Shared
{
    /// <summary>
    /// Kind of value a bound control edits; Unspecified comes last, so it is not the default value.
    /// </summary>
    public enum ControlDataType
    {
        Boolean, Date, Integer, Decimal, Object, Text, LongText, Unspecified,
        /// <summary>
        /// A type nothing is known about; unlike Unspecified, such a field is not edited in place.
        /// </summary>
        Unknown,
        /// <summary>
        /// Names some pieces use for Boolean, for the real number (实数) and the integer (整数) items.
        /// </summary>
        Bool = Boolean, Double = Decimal, Long = Integer,
        /// <summary>
        /// Names the business forms use for the same kinds: text, dates, whole and real numbers, yes/no.
        /// </summary>
        String = Text, Char = Text, VarChar = Text, Varchar = Text, NVarChar = Text, Str = Text, str = Text, text = Text, PlainText = Text, 字符串 = Text, 文本框 = Text,
        WindMaxTextBox = LongText,
        DateTime = Date, Datetime = Date, date = Date, 日期 = Date,
        Int = Integer, 整数 = Integer, id = Integer, 联系Id = Integer,
        DecimalType = Decimal, Number = Decimal,
        Logic = Boolean,
        /// <summary>
        /// No particular type: the value is kept as it is given, as for Object.
        /// </summary>
        None = Object, ValueType = Object,
    }
}
