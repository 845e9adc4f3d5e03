/*
 * Holds the display settings for one cell: colors, font, alignments, wrapping, lock flag and data
 * type. It notifies one internal listener when a setting changes. Most setters compare the
 * incoming value with the stored one, store it, and only then invoke PropertyChanged with fresh
 * EventArgs, so assigning an unchanged value does nothing. CopyTo pushes values through those same
 * setters, so the target raises one notification for each property that actually differs. Equals
 * compares the visual settings field by field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 儲存格格式，應用於 Sheet 和 NodeField
    /// </summary>
    public class CellFormat : IDisposable
    {
        #region "Local variables"

        /// <summary>
        /// This is a plain delegate field, not an event, so code in the same assembly can invoke it
        /// or replace it as well as attach to it. Every setter checks it for null because no
        /// handler has to be attached.
        /// </summary>
        internal EventHandler PropertyChanged;
        /// <summary>
        /// Defaults for a new format are a white background, black text, and the named face at size
        /// 9. The constructor then adds Regular style, Near horizontal alignment and Middle
        /// vertical alignment.
        /// </summary>
        private Color backColor = Color.White;
        private Color fontColor = Color.Black;
        private string fontFace = "宋体";
        private float fontSize = 9;
        private FormatType textFormatType;

        private FontStyle fontStyle;

        private StringAlignment hAlign;
        private VerticalAlignment vAlign;
        /// <summary>
        /// The constructor never assigns the bind-text alignments. They start at each enum's zero
        /// member, which for StringAlignment is Near.
        /// </summary>
        private StringAlignment bindTextHAlign;
        private VerticalAlignment bindTextVAlign;
        private bool autoWrap;
        private bool scaleFontToFit;

        // 預設值是允許異動的，只有儲存格指定不能異動
        private bool locked; 

        // 資料庫欄位型態
        private ControlDataType menuDataType;

        private bool disposed = false;

        #endregion

        #region "建構函式"
        /// <summary>
        /// 初始化 CellFormat
        /// </summary>
        public CellFormat()
        {
            // These three assignments go straight to the fields, not through the setters, so
            // constructing a format never invokes PropertyChanged.
            fontStyle = FontStyle.Regular;
            hAlign = StringAlignment.Near;
            vAlign = VerticalAlignment.Middle;
        }

        ~CellFormat()
        {
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// 欄位資料型態
        /// </summary>
        public ControlDataType DataType
        {
            get { return menuDataType; }
            set
            {
                if (menuDataType != value)
                {
                    menuDataType = value;
                    // A handler runs only after the new value is stored, so it can read the
                    // updated property from the sender.
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 自動按寬度換行與否
        /// </summary>
        public bool AutoWrap
        {
            get
            {
                return autoWrap;
            }
            set
            {
                if (autoWrap != value)
                {
                    autoWrap = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 背景顏色
        /// </summary>
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                // Color equality also compares how the color was created, not just ARGB. Setting
                // Color.FromArgb(255, 255, 255, 255) over the default Color.White therefore counts
                // as a change and raises the notification.
                if (backColor != value)
                {
                    backColor = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 字型顏色
        /// </summary>
        public Color FontColor
        {
            get { return fontColor; }
            set
            {
                if (fontColor != value)
                {
                    fontColor = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 字型
        /// </summary>
        public string FontFace
        {
            get { return fontFace; }
            set
            {
                // String inequality compares contents with case sensitivity, so changing "Arial"
                // to "arial" raises a notification, while assigning a different string instance
                // with the same text does not.
                if (fontFace != value)
                {
                    fontFace = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 字型大小
        /// </summary>
        public float FontSize
        {
            get { return fontSize; }
            set
            {
                // Float comparison is exact: assigning 9 over the default 9 is ignored, but
                // 9.0001f counts as a change.
                if (fontSize != value)
                {
                    fontSize = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 字型格式
        /// </summary>
        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set
            {
                if (fontStyle != value)
                {
                    fontStyle = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 格式類型，其實是是根據此儲存格內是何種資料後的判斷值
        /// </summary>
        public FormatType FormatType
        {
            get { return textFormatType; }
            set
            {
                if (textFormatType != value)
                {
                    textFormatType = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Horizontal alignment HAlign
        /// </summary>
        public StringAlignment HAlign
        {
            get { return hAlign; }
            set
            {
                if (hAlign != value)
                {
                    hAlign = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 鎖定
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set
            {
                if (locked != value)
                {
                    locked = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 自動縮小字型大小以符合儲存格
        /// </summary>
        public bool ScaleFontToFit
        {
            get { return scaleFontToFit; }
            set 
            {
                scaleFontToFit = value;
            }
        }

        /// <summary>
        /// 垂直校齊
        /// </summary>
        public VerticalAlignment VAlign
        {
            get { return vAlign; }
            set
            {
                if (vAlign != value)
                {
                    vAlign = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Bind text horizontal alignment 
        /// </summary>
        public StringAlignment BindTextHAlign
        {
            get { return bindTextHAlign; }
            set
            {
                if (bindTextHAlign != value)
                {
                    bindTextHAlign = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Bind text vertical alignment 
        /// </summary>
        public VerticalAlignment BindTextVAlign
        {
            get { return bindTextVAlign; }
            set
            {
                if (bindTextVAlign != value)
                {
                    bindTextVAlign = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 複製儲存格
        /// </summary>
        /// <param name="format">值為null則不處理</param>
        public void CopyTo(CellFormat format)
        {
            // A null target is ignored silently. Each copy goes through the target's setter, so
            // the target notifies its own listener once per differing property. Locked, DataType
            // and ScaleFontToFit are not copied, so the target keeps its own values for these.
            if (format == null)
                return;
            format.AutoWrap = this.AutoWrap;
            format.BackColor = this.BackColor;
            format.FontColor = this.FontColor;
            format.FontFace = this.FontFace;
            format.FontSize = this.FontSize;
            format.FontStyle = this.FontStyle;
            format.HAlign = this.HAlign;
            format.VAlign = this.VAlign;
            format.BindTextHAlign = this.BindTextHAlign;
            format.BindTextVAlign = this.BindTextVAlign;
            format.FormatType = this.FormatType;
        }

        /// <summary>
        /// 比較是否相同
        /// </summary>
        /// <param name="format">CellFormat</param>
        /// <returns></returns>
        public bool Equals(CellFormat format)
        {
            // FormatType, DataType, Locked and ScaleFontToFit are left out, so two
            // formats that differ only there compare equal; a null argument throws.
            if (autoWrap != format.autoWrap)
                return false;
            if (backColor != format.backColor)
                return false;
            if (fontColor != format.fontColor)
                return false;
            if (fontFace != format.fontFace)
                return false;
            if (fontSize != format.fontSize)
                return false;
            if (fontStyle != format.fontStyle)
                return false;
            if (hAlign != format.hAlign)
                return false;
            if (vAlign != format.vAlign)
                return false;
            if (bindTextHAlign != format.bindTextHAlign)
                return false;
            if (bindTextVAlign != format.bindTextVAlign)
                return false;
            // Reaching this line means all ten compared fields match. This is an overload, not an
            // override of object.Equals, so Equals(object) and hash-based collections still
            // compare CellFormat instances by reference.
            return true;
        }

        /// <summary>
        /// SuppressFinalize comes after the cleanup call so that the finalizer does not run again
        /// for an object already disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }
            this.disposed = true;
        }
    }
}
