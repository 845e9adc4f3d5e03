/*
 * Says which grid list a blank column belongs to: fixed or dynamic.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum BlankColumnZone
    {
        FixedList, DynamicList,
    }
}
