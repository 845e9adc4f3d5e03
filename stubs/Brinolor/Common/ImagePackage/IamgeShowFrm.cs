// Stand-in for the maker's image library (Brinolor.Common.ImagePackage), written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace Brinolor.Common.ImagePackage
{
    /// <summary>A window that shows one picture in the given layout.</summary>
    public class IamgeShowFrm : Form
    {
        public IamgeShowFrm(Image image, ImageLayout layout)
        {
            Text = "图片";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(800, 600);
            BackgroundImage = image;
            BackgroundImageLayout = layout;
        }
    }
}
