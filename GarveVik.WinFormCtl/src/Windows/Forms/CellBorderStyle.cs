/*
 * Holds a named decimal border-style value; ToString returns the name, so the object displays by
 * its name wherever it is shown as text.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
	public class CellBorderStyle
	{
		
		string name;
		decimal thisvalue;

		public CellBorderStyle()
		{
			
		}
		public string Name
		{
			get 
			{ 
				return name;
			}
			set 
			{ 
				name = value;
			}
		}

		public decimal Value
		{
			get
			{
				return thisvalue;
			}
			set
			{
				thisvalue = value;
			}
		}

		public override string ToString()
		{ 
			return name;
		}
	}
}
