/*
 * Display formats for values: plain, Boolean, numeric, and several money styles.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum FormatType
    {
        Normal, Boolean, Numeric, Money, ThousandSeperatedMoney, TenThousandRoundedMoney, ThousandSeperatedTenThousandRoundedMoney,
    }
}
