/*
 * Implemented by objects that carry a settable MessageBlocked switch.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public interface IMessageBlock
    {
        bool MessageBlocked { get; set; }
    }
}
