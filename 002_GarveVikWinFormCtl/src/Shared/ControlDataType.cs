using System;

namespace GarveVik.WinFormCtl.Shared
{
    /// <summary>
    /// Kind of value a bound control edits; Unspecified comes last, so it is not the default value.
    /// </summary>
    public enum ControlDataType
    {
        Boolean, Date, Integer, Decimal, Object, Text, LongText, Unspecified,
    }
}
