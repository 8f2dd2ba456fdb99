// Stand-in for the DevExpress grid library (no registry serves it): the summary and appearance
// types the screen's grids use, written from their callers.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>
    /// Colours and font of a cell; empty colours and a null font leave the grid's own.
    /// </summary>
    public class AppearanceObject
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }

        internal AppearanceObject Clone()
        {
            return (AppearanceObject)MemberwiseClone();
        }
    }
}

namespace DevExpress.XtraEditors
{
}

namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        None,
        Sum,
        Custom
    }

    public enum CustomSummaryProcess
    {
        Start,
        Calculate,
        Finalize
    }

    public class CustomSummaryEventArgs : EventArgs
    {
        public object Item { get; internal set; }
        public CustomSummaryProcess SummaryProcess { get; internal set; }
        public int RowHandle { get; internal set; }
        public object FieldValue { get; internal set; }
        public object TotalValue { get; set; }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
