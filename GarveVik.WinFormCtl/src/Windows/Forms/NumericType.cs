/*
 * Kinds of number accepted; Double, Float, numeric and IntegerAndFloat equal Decimal, and Int
 * equals Integer.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum NumericType
    {
        Decimal, Integer, PositiveInteger, Unspecified,
        // 其它叫法: 实数, 整数
        Double = Decimal, Float = Decimal, numeric = Decimal, IntegerAndFloat = Decimal,
        Int = Integer,
    }
}
