// Stand-in for the printer: what the program prints is written as a file into the Print folder of the start folder.
using System;
using System.IO;

namespace Office
{
    public static class PrintSpool
    {
        /// <summary>A new file name in the Print folder, with the given extension.</summary>
        public static string NewFile(string extension)
        {
            string folder = Path.Combine(System.Windows.Forms.Application.StartupPath, "Print");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 6) + extension);
        }
    }
}
