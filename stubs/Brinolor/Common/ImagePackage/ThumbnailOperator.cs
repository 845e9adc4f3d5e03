// Stand-in for the maker's image library (Brinolor.Common.ImagePackage), written from its callers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Brinolor.Common.ImagePackage
{
    /// <summary>A reduced copy of a picture file.</summary>
    public class ThumbnailOperator
    {
        private readonly string fileName;

        public ThumbnailOperator(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The picture scaled so that its longer side is <paramref name="size"/> (a smaller picture keeps its size);
        /// with <paramref name="square"/> it is scaled to size × size.
        /// </summary>
        public Image GetToIamge(int size, bool square)
        {
            using (Image original = Image.FromFile(fileName))
            {
                double scale = Math.Min(1.0, (double)size / Math.Max(original.Width, original.Height));
                int width = square ? size : Math.Max(1, (int)(original.Width * scale));
                int height = square ? size : Math.Max(1, (int)(original.Height * scale));
                Bitmap thumbnail = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(thumbnail))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(original, 0, 0, width, height);
                }
                return thumbnail;
            }
        }
    }
}
