/*
 * Number of decimal digits; DigitsN has the value N + 1 because Unspecified takes 0, e.g. Digits2
 * is 3.
 */
namespace GarveVik.WinFormCtl.Shared
{
    public enum DataPrecision
    {
        Unspecified, Digits0, Digits1, Digits2, Digits3, Digits4, Digits5, Digits6, Digits7, Digits8, Digits9,
    }
}
