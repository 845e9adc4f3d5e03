using System;
using System.Drawing;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 描述连续打印设置的类，包括每张纸的数据个数，每个数据显示的关联细节项数目等
    /// </summary>
    public class ContinuousPrintingSettings : PrintingSettings, IDisposable
    {
        /// <summary>
        /// Only values greater than zero are ever stored; the constructor starts this at 1 and the
        /// setter ignores zero or negative input.
        /// </summary>
        int dataCountPerPage;
        /// <summary>
        /// Starts at 5; like the count per page, a setter value of zero or less is silently ignored
        /// and the old value kept.
        /// </summary>
        int detailCountPerData;
        bool printGridStructure;

        /// <summary>
        /// Both fonts are created per instance and released in Dispose, so a caller that replaces
        /// them through the setters takes over disposing the old font.
        /// </summary>
        Font gridHeaderFont = new Font("宋体", 9);
        Font gridDataFont = new Font("宋体", 9);

        /// <summary>
        /// 构造函数
        /// </summary>
        public ContinuousPrintingSettings()
        {
            dataCountPerPage = 1;
            detailCountPerData = 5;
        }

        /// <summary>
        /// 获得或设置每张纸的数据个数
        /// </summary>
        public int DataCountPerPage
        {
            get { return dataCountPerPage; }
            set
            {
                // A non-positive value is dropped without an exception, so a caller cannot tell
                // that the assignment had no effect.
                if (value > 0)
                {
                    dataCountPerPage = value;
                }
            }
        }

        /// <summary>
        /// 获得或设置每个数据的关联细节数目
        /// </summary>
        public int DetailCountPerData
        {
            get { return detailCountPerData; }
            set
            {
                if (value > 0)
                {
                    detailCountPerData = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置是否在打印时打印列头结构
        /// </summary>
        public bool PrintGridStructure
        {
            get { return printGridStructure; }
            set { printGridStructure = value; }
        }

        /// <summary>
        /// 获得或设置表格列头的字体
        /// </summary>
        public Font GridHeaderFont
        {
            get { return gridHeaderFont; }
            set { gridHeaderFont = value; }
        }

        /// <summary>
        /// 获得或设置表格数据的字体
        /// </summary>
        public Font GridDataFont
        {
            get { return gridDataFont; }
            set { gridDataFont = value; }
        }

        #region IDisposable 成员

        private bool disposed = false;

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Whatever font the property currently holds is disposed here, including one a
                    // caller assigned and may still be using elsewhere; a null font assigned
                    // through the setter would throw at this point.
                    gridHeaderFont.Dispose();
                    gridDataFont.Dispose();
                }
            }
            // The flag is set even when called from a finalizer path, so a second Dispose call
            // does nothing.
            disposed = true;
        }

        #endregion
    }
}
