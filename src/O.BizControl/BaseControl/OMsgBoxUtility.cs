/*
 * Modal message boxes: each helper picks a caption and button set, shows an OMsgBox over the owner
 * and disposes it when it closes. The box lays its buttons right to left along a bottom toolbar
 * and returns the clicked button's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HSUCF.Controls;
using O.Common.Public;

namespace O.BizControl.BaseControl
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class OMsgBoxUtility
    {
        public static void ShowException(IWin32Window owner, Exception ex)
        {
            OException oex = ex as OException;
            // An OException adds its Code on a second line; any other exception shows its message
            // only.
            string text = oex == null ? ex.Message : string.Format("{0}\r\n错误码: {1}", ex.Message, oex.Code);
            Show(owner, "错误", text, false);
        }

        public static void ShowTips(IWin32Window owner, string message)
        {
            Show(owner, "提示", message, false);
        }

        public static void ShowSuccess(IWin32Window owner, string message)
        {
            Show(owner, "成功", message, false);
        }

        /// <summary>
        /// 选"是"时返回 true
        /// </summary>
        public static bool ShowConfirmYesNo(IWin32Window owner, string message)
        {
            // Any result other than Yes gives false.
            return Show(owner, "确认", message, true) == DialogResult.Yes;
        }

        private static DialogResult Show(IWin32Window owner, string caption, string message, bool yesNo)
        {
            using (var box = new OMsgBox(caption, message, yesNo))
            {
                return box.ShowDialog(owner);
            }
        }
    }

    /// <summary>
    /// 消息框窗体
    /// </summary>
    public class OMsgBox : FlatForm
    {
        public OMsgBox(string caption, string message, bool yesNo)
        {
            Text = caption;
            ClientSize = new Size(320, 140);
            var buttons = new OPanel { Dock = DockStyle.Bottom, Height = 44, BackColorStyle = PnlBackColorEnum.ToolBar };
            var label = new OLabel { Dock = DockStyle.Fill, Text = message, Padding = new Padding(12), TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(label);
            Controls.Add(buttons);
            int right = ClientSize.Width - 8;
            // Yes/No boxes create No first, so No sits at the right edge and becomes the
            // AcceptButton that Enter presses.
            foreach (DialogResult result in yesNo ? new[] { DialogResult.No, DialogResult.Yes } : new[] { DialogResult.OK })
            {
                var button = new OFlatButton
                {
                    Text = result == DialogResult.OK ? "确定" : result == DialogResult.Yes ? "是" : "否",
                    DialogResult = result,
                    ButtonStyleEx = result == DialogResult.No ? FlatButtonStyleEx.Normal : FlatButtonStyleEx.Confirm,
                    Size = new Size(78, 30),
                    Location = new Point(right - 78, 7)
                };
                buttons.Controls.Add(button);
                // Each button is 78 wide with an 8-pixel gap: in the 320-wide box the first lands
                // at x 234 and the second at 148.
                right -= 86;
                // Only the first button becomes the AcceptButton; later ones leave it as set.
                AcceptButton = AcceptButton ?? button;
            }
            BackColor = label.BackColor = Color.FromArgb(30, 30, 30);
        }
    }
}
