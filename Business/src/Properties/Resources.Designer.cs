namespace Business.Properties
{
    /// <summary>
    /// 强类型资源类:工具栏图标和内嵌的许可证基本信息模板(Resources.resx)
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Business.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Add
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Add"); }
        }

        internal static System.Drawing.Bitmap Book_angleHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Book_angleHS"); }
        }

        internal static System.Drawing.Bitmap CardDesigner
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CardDesigner"); }
        }

        internal static System.Drawing.Bitmap ChangeDesigner
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ChangeDesigner"); }
        }

        internal static System.Drawing.Bitmap ChangeMode
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ChangeMode"); }
        }

        internal static System.Drawing.Bitmap CopyHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CopyHS"); }
        }

        internal static System.Drawing.Bitmap Delete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete"); }
        }

        internal static System.Drawing.Bitmap DialHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DialHS"); }
        }

        internal static System.Drawing.Bitmap Doc
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Doc"); }
        }

        internal static System.Drawing.Bitmap DocumentHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DocumentHS"); }
        }

        internal static System.Drawing.Bitmap EditInformationHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EditInformationHS"); }
        }

        internal static System.Drawing.Bitmap EditTableHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EditTableHS"); }
        }

        internal static System.Drawing.Bitmap Employee
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Employee"); }
        }

        internal static System.Drawing.Bitmap Excel
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Excel"); }
        }

        internal static System.Drawing.Bitmap Exit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Exit"); }
        }

        internal static System.Drawing.Bitmap Flow
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Flow"); }
        }

        internal static System.Drawing.Bitmap GotoShortcutsHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GotoShortcutsHS"); }
        }

        internal static System.Drawing.Bitmap PrintHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PrintHS"); }
        }

        internal static System.Drawing.Bitmap PrintPreviewHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PrintPreviewHS"); }
        }

        internal static System.Drawing.Bitmap RefreshDocViewHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RefreshDocViewHS"); }
        }

        internal static System.Drawing.Bitmap Stop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stop"); }
        }

        internal static System.Drawing.Bitmap Table
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Table"); }
        }

        internal static System.Drawing.Bitmap ThumbnailView
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThumbnailView"); }
        }

        internal static System.Drawing.Bitmap User
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("User"); }
        }

        internal static System.Drawing.Bitmap WindowsHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WindowsHS"); }
        }

        internal static System.Drawing.Bitmap word
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("word"); }
        }

        internal static System.Drawing.Bitmap ZoomHS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZoomHS"); }
        }

        internal static byte[] 许可证基本信息
        {
            get { return (byte[])ResourceManager.GetObject("许可证基本信息"); }
        }
    }
}
