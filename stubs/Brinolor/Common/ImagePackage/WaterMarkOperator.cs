// Stand-in for the maker's image library (Brinolor.Common.ImagePackage), written from its callers.
using System;
using System.Drawing;

namespace Brinolor.Common.ImagePackage
{
    /// <summary>Draws a text mark onto a copy of a picture.</summary>
    public class WaterMarkOperator
    {
        /// <summary>
        /// Draws markText in bold at the bottom-right of a copy of image, with font size width/30
        /// (at least 8 px) and alpha 255 × GetSetTransparence.
        /// </summary>
        public enum WaterMarkType
        {
            Text
        }

        private readonly Image image;
        private readonly string markText;

        public WaterMarkOperator(Image image, string markText, Image markImage)
        {
            this.image = image;
            this.markText = markText;
        }

        /// <summary>Opacity of the mark, 0 (invisible) to 1.</summary>
        public float GetSetTransparence { get; set; } = 1f;

        public Color GetSetTxtMarkColor { get; set; } = Color.Black;

        public Image MarkToImage(WaterMarkType type)
        {
            Bitmap result = new Bitmap(image);
            using (Graphics g = Graphics.FromImage(result))
            {
                float fontSize = Math.Max(8f, result.Width / 30f);
                using (Font font = new Font(FontFamily.GenericSansSerif, fontSize, FontStyle.Bold, GraphicsUnit.Pixel))
                using (Brush brush = new SolidBrush(Color.FromArgb((int)(255 * GetSetTransparence), GetSetTxtMarkColor)))
                {
                    SizeF size = g.MeasureString(markText, font);
                    g.DrawString(markText, font, brush, result.Width - size.Width - fontSize, result.Height - size.Height - fontSize);
                }
            }
            return result;
        }
    }
}
