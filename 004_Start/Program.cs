using System;
using System.Windows.Forms;

namespace GarveVik
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
        }
    }
}
