/*
 * Thin WinForms base controls for the client: a menu page with an overridable refresh hook, a
 * skin-coloured panel base, and controls that add designer-facing properties over their standard
 * counterparts.
 */
using System.Drawing;
using System.Windows.Forms;
using O.Common.Skin;

namespace O.BizControl.BaseControl
{
    /// <summary>
    /// 菜单页:由客户端主窗口承载
    /// </summary>
    public class OMenuBase : UserControl
    {
        /// <summary>
        /// 主窗口要求刷新数据时调用
        /// </summary>
        public virtual void RefreshData()
        {
        }
    }

    /// <summary>
    /// 界面面板基类
    /// </summary>
    public class OUserControl : UserControl
    {
        public OUserControl()
        {
            // The background comes from the skin's Background entry, so every panel derived from
            // this class shares the skin colour.
            BackColor = OSkinManager.GetColor(OSkinManager.ColorSetEnum.Background);
            ForeColor = Color.Gainsboro;
        }
    }

    public class OTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class OSplitContainer : HSUCF.Controls.SplitContainer
    {
        /// <summary>
        /// Control.DoubleBuffered is protected, and redeclaring it with new makes it public so
        /// callers can switch buffering on; the value is still kept by the base property.
        /// </summary>
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }
    }

    public class OCheckBox : CheckBox
    {
    }

    /// <summary>
    /// 多行文本框
    /// </summary>
    public class OMemoEdit : TextBox
    {
        public OMemoEdit()
        {
            Multiline = true;
        }

        public Font AppearanceFont
        {
            get { return Font; }
            set { Font = value; }
        }

        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseOptimizedRendering { get; set; }
    }
}
