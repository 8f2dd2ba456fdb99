/*
 * Flat buttons for the client. OFlatButton colours itself from a style value. When validation is
 * on, it asks each registered control in its own group to validate before letting the click
 * through, and the first failure is shown as a tip and stops the click. Controls take part by
 * implementing IHSValidate and being added with SetValidateGroup. OButtonEx is a flat toolbar
 * button whose Refresh style sets its caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HSUCF.Controls;

namespace O.BizControl.BaseControl
{
    public enum FlatButtonStyleEx
    {
        Normal,
        Blue,
        Gray,
        Confirm
    }

    public enum OButtonStyle
    {
        Normal,
        Refresh
    }

    /// <summary>
    /// 可在点击前校验的控件
    /// </summary>
    public interface IHSValidate
    {
        void OnHSValidating(HSValidatingEventArgs e);
    }

    /// <summary>
    /// 扁平按钮;EnabledValidate 时点击先校验同组控件,有一个不通过即提示并中止点击
    /// </summary>
    public class OFlatButton : Button
    {
        /// <summary>
        /// Registered controls with their group names, kept in registration order, which is also
        /// the order they are validated in; registering a control twice keeps both entries.
        /// </summary>
        private readonly List<KeyValuePair<Control, string>> _validateControls = new List<KeyValuePair<Control, string>>();
        private FlatButtonStyleEx _buttonStyleEx;

        public OFlatButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            // Runs the ButtonStyleEx setter, so a new button starts with the Normal background
            // (55, 55, 55) and white text.
            ButtonStyleEx = FlatButtonStyleEx.Normal;
        }

        public FlatButtonStyleEx ButtonStyleEx
        {
            get { return _buttonStyleEx; }
            set
            {
                _buttonStyleEx = value;
                switch (value)
                {
                    case FlatButtonStyleEx.Blue:
                        BackColor = Color.FromArgb(0, 122, 204);
                        break;
                    case FlatButtonStyleEx.Gray:
                        BackColor = Color.FromArgb(90, 90, 90);
                        break;
                    case FlatButtonStyleEx.Confirm:
                        BackColor = Color.FromArgb(214, 120, 0);
                        break;
                    default:
                        BackColor = Color.FromArgb(55, 55, 55);
                        break;
                }
                ForeColor = Color.White;
            }
        }

        public bool EnabledValidate { get; set; }

        public string ValidateGroup { get; set; }

        /// <summary>
        /// 把控件放入校验组
        /// </summary>
        public void SetValidateGroup(Control control, string group)
        {
            _validateControls.Add(new KeyValuePair<Control, string>(control, group));
        }

        protected override void OnClick(EventArgs e)
        {
            if (EnabledValidate)
            {
                foreach (KeyValuePair<Control, string> item in _validateControls)
                {
                    IHSValidate control = item.Key as IHSValidate;
                    // Group names compare as strings, so a null ValidateGroup matches only
                    // controls registered with a null group; controls that do not implement
                    // IHSValidate are skipped.
                    if (item.Value != ValidateGroup || control == null) continue;
                    HSValidatingEventArgs args = new HSValidatingEventArgs();
                    control.OnHSValidating(args);
                    if (!args.Result)
                    {
                        OMsgBoxUtility.ShowTips(FindForm(), args.ErrorMessage);
                        // Returning before base.OnClick means Click handlers do not run while a
                        // control in the group fails.
                        return;
                    }
                }
            }
            base.OnClick(e);
        }
    }

    /// <summary>
    /// 工具栏图标按钮
    /// </summary>
    public class OButtonEx : Button
    {
        private OButtonStyle _buttonStyle;

        public OButtonEx()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ForeColor = Color.Gainsboro;
        }

        public OButtonStyle ButtonStyle
        {
            get { return _buttonStyle; }
            set
            {
                _buttonStyle = value;
                // Only Refresh changes Text; switching back to Normal keeps the caption as it is.
                Text = value == OButtonStyle.Refresh ? "刷新" : Text;
            }
        }
    }
}
