/*
 * Panel and label variants with skin-based colours and an optional solid border in the input
 * colour, painted after the base drawing. OBorder holds that colour and draws each side with the
 * width given for it. OSeparateLabel fills itself with either the border colour or the skin
 * background, depending on its line style.
 */
using System.Drawing;
using System.Windows.Forms;
using O.Common.Skin;

namespace O.BizControl.BaseControl
{
    public enum PnlBackColorEnum
    {
        None,
        ToolBar
    }

    public enum PnlBorderColorEnum
    {
        None,
        InputBorder
    }

    public enum OBorderColorStyle
    {
        Separate,
        Line
    }

    public enum LblBorderColorEnum
    {
        None,
        InputBorder
    }

    internal static class OBorder
    {
        public static readonly Color Input = Color.FromArgb(80, 80, 80);

        /// <summary>
        /// 画控件边框,各边宽度由 width 给出
        /// </summary>
        public static void Draw(Control control, Graphics g, Padding width)
        {
            ControlPaint.DrawBorder(g, control.ClientRectangle,
                Input, width.Left, ButtonBorderStyle.Solid, Input, width.Top, ButtonBorderStyle.Solid,
                Input, width.Right, ButtonBorderStyle.Solid, Input, width.Bottom, ButtonBorderStyle.Solid);
        }
    }

    public class OPanel : Panel
    {
        internal static readonly Color ToolBarColor = Color.FromArgb(37, 37, 38);

        private PnlBackColorEnum _backColorStyle;

        public PnlBackColorEnum BackColorStyle
        {
            get { return _backColorStyle; }
            set
            {
                _backColorStyle = value;
                // None leaves the current BackColor in place rather than resetting it.
                if (value == PnlBackColorEnum.ToolBar) BackColor = ToolBarColor;
            }
        }

        public PnlBorderColorEnum BorderColorStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after the base paint so the one-pixel border lies over the panel's own
            // background.
            if (BorderColorStyle == PnlBorderColorEnum.InputBorder) OBorder.Draw(this, e.Graphics, new Padding(1));
        }
    }

    /// <summary>
    /// 分隔线
    /// </summary>
    public class OSeparateLabel : Label
    {
        private OBorderColorStyle _separateLine3;
        private bool _useBorderColorStyle;

        public OBorderColorStyle SeparateLine3
        {
            get { return _separateLine3; }
            set
            {
                _separateLine3 = value;
                // Re-applies the fill so that, when it is enabled, the colour follows the new
                // style at once.
                UseBorderColorStyle = _useBorderColorStyle;
            }
        }

        /// <summary>
        /// 以分隔线样式的颜色填充
        /// </summary>
        public bool UseBorderColorStyle
        {
            get { return _useBorderColorStyle; }
            set
            {
                _useBorderColorStyle = value;
                // Line uses the input border colour (80, 80, 80) and Separate uses the skin
                // background; turning the flag off keeps whatever colour was last set.
                if (value) BackColor = _separateLine3 == OBorderColorStyle.Line ? OBorder.Input : OSkinManager.GetColor(OSkinManager.ColorSetEnum.Background);
            }
        }
    }

    public class OLabel : Label
    {
        public OLabel()
        {
            ForeColor = Color.Gainsboro;
        }

        public LblBorderColorEnum BorderColorStyle { get; set; }

        /// <summary>
        /// Per-side widths handed to OBorder.Draw; the default is zero on every side.
        /// </summary>
        public Padding BorderWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderColorStyle == LblBorderColorEnum.InputBorder) OBorder.Draw(this, e.Graphics, BorderWidth);
        }
    }
}
