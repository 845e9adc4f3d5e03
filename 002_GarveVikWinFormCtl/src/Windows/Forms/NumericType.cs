using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum NumericType
    {
        Decimal, Integer, PositiveInteger, Unspecified,
    }
}
