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
    }
}
