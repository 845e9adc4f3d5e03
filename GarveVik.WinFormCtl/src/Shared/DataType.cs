/*
 * Storage kinds of a field value, named after the matching .NET types.
 */
using System;

namespace GarveVik.WinFormCtl.Shared
{
    public enum DataType
    {
        Binary, Boolean, DateTime, Decimal, Int32, String,
    }
}
