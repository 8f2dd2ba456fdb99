// Stand-in for the HSUCF.Controls control library (no registry serves it): the split container,
// the validation event arguments and the flat dialog form, written from their callers.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HSUCF.Controls
{
    /// <summary>
    /// A split container that keeps Panel1 at percentPanel1 of its size when it is resized,
    /// neither panel smaller than _minSize.
    /// </summary>
    public class SplitContainer : System.Windows.Forms.SplitContainer, ISupportInitialize
    {
        public enum hsSpliterPanelState
        {
            Panel1,
            Panel2
        }

        public int _minSize { get; set; }

        public double percentPanel1 { get; set; }

        /// <summary>
        /// The panel whose share percentPanel1 gives.
        /// </summary>
        public hsSpliterPanelState SpliterPanelState { get; set; }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int size = Orientation == Orientation.Horizontal ? Height : Width;
            if (percentPanel1 <= 0 || size < 2 * _minSize + SplitterWidth) return;
            int share = (int)(size * percentPanel1);
            int panel1 = SpliterPanelState == hsSpliterPanelState.Panel1 ? share : size - SplitterWidth - share;
            SplitterDistance = Math.Max(_minSize, Math.Min(size - SplitterWidth - _minSize, panel1));
        }
    }

    public class HSValidatingEventArgs : EventArgs
    {
        public string ErrorMessage { get; set; }

        /// <summary>
        /// True until a handler says the value is not valid.
        /// </summary>
        public bool Result { get; set; } = true;
    }

    /// <summary>
    /// A plain fixed dialog form.
    /// </summary>
    public class FlatForm : Form
    {
        public FlatForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
