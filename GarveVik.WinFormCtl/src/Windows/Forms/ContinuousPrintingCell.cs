/*
 * Pairs a name with a value of any type; both start null and are stored and returned exactly as
 * assigned, with no checks and no change notification.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class ContinuousPrintingCell
    {
        string name;
        object cellValue;

        public ContinuousPrintingCell()
        {

        }



        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }



        public object Value
        {
            get
            {
                return this.cellValue;
            }
            set
            {
                this.cellValue = value;
            }
        }
    }
}
