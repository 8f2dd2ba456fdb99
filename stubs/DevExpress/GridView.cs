// Stand-in for the DevExpress grid library (no registry serves it): the grid view, its columns,
// focus, footer summaries and cell styles, over the DataGridView of the grid control.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 100;
        /// <summary>
        /// Composite format of the cell text, e.g. "{0:N2}"; empty shows the value as it is.
        /// </summary>
        public string DisplayFormat { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();
        /// <summary>
        /// The footer text of the last summary pass.
        /// </summary>
        public string SummaryText { get; internal set; } = "";
        internal PropertyDescriptor Property { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>
        /// The column of the field, null where the data has no such field.
        /// </summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public abstract class BaseView : Component
    {
        public string Name { get; set; }
        public virtual GridControl GridControl { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowFooter { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class GridView : BaseView, ISupportInitialize
    {
        private GridControl _gridControl;
        private IList _rows = new object[0];
        /// <summary>
        /// An empty view reports focused handle -1 in this stub; DevExpress uses
        /// GridControl.InvalidRowHandle, which is int.MinValue.
        /// </summary>
        private int _focusedRowHandle = -1;
        private bool _syncing;

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public override GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                _gridControl = value;
                DataGridView grid = value.Grid;
                grid.CellValueNeeded += (s, e) => e.Value = GetRowCellValue(e.RowIndex, e.ColumnIndex);
                grid.CellFormatting += Grid_CellFormatting;
                grid.CurrentCellChanged += (s, e) =>
                {
                    if (!_syncing && grid.CurrentCell != null) SetFocusedRow(grid.CurrentCell.RowIndex);
                };
                grid.ColumnWidthChanged += (s, e) => value.Footer.Invalidate();
                grid.Scroll += (s, e) => value.Footer.Invalidate();
                value.Footer.Paint += Footer_Paint;
            }
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < _rows.Count ? _rows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(_focusedRowHandle);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Makes a column for a browsable property of the bound items.
        /// </summary>
        protected virtual GridColumn CreateColumn(PropertyDescriptor property)
        {
            return new GridColumn { FieldName = property.Name, Caption = property.DisplayName };
        }

        /// <summary>
        /// Each bind clears Columns and rebuilds them from the item properties, so columns set up
        /// before DataSource, with their captions, formats and summaries, are lost; DevExpress
        /// keeps a view's existing columns and only fills an empty column set.
        /// </summary>
        internal void Bind(IList rows)
        {
            DataGridView grid = _gridControl.Grid;
            _rows = rows ?? new object[0];
            Columns.Clear();
            grid.Columns.Clear();
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(rows))
            {
                if (!property.IsBrowsable) continue;
                GridColumn column = CreateColumn(property);
                column.Property = property;
                Columns.Add(column);
                // Headers cannot be clicked to sort in this stub, unlike a DevExpress grid column,
                // which sorts by default.
                grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = column.Caption,
                    Width = column.Width,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
            }
            // These options are read only when DataSource is set here, whereas DevExpress applies
            // a changed option to the view at once.
            bool horizontal = OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            bool vertical = OptionsView.ShowVerticalLines != DefaultBoolean.False;
            grid.CellBorderStyle = horizontal && vertical ? DataGridViewCellBorderStyle.Single
                : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                : vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            _gridControl.Footer.Visible = OptionsView.ShowFooter;
            RefreshData();
        }

        /// <summary>
        /// Shows the list's current rows, keeps the focus on a row that still exists and
        /// computes the footer.
        /// </summary>
        internal void RefreshData()
        {
            DataGridView grid = _gridControl.Grid;
            int count = _rows.Count;
            int focused = count == 0 ? -1 : Math.Min(Math.Max(_focusedRowHandle, 0), count - 1);
            _syncing = true;
            try
            {
                grid.RowCount = count;
                if (focused >= 0 && grid.ColumnCount > 0) grid.CurrentCell = grid.Rows[focused].Cells[0];
                grid.Invalidate();
            }
            finally
            {
                _syncing = false;
            }
            CalculateSummaries();
            SetFocusedRow(focused);
        }

        private void SetFocusedRow(int rowHandle)
        {
            if (rowHandle == _focusedRowHandle) return;
            int previous = _focusedRowHandle;
            _focusedRowHandle = rowHandle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, rowHandle));
        }

        private object GetRowCellValue(int rowHandle, int columnIndex)
        {
            object row = GetRow(rowHandle);
            return row == null || columnIndex >= Columns.Count ? null : Columns[columnIndex].Property.GetValue(row);
        }

        private void CalculateSummaries()
        {
            if (!OptionsView.ShowFooter) return;
            foreach (GridColumn column in Columns)
            {
                GridSummaryItem item = column.SummaryItem;
                object total = null;
                if (item.SummaryType == SummaryItemType.Custom)
                {
                    var e = new CustomSummaryEventArgs { Item = item, SummaryProcess = CustomSummaryProcess.Start };
                    CustomSummaryCalculate?.Invoke(this, e);
                    e.SummaryProcess = CustomSummaryProcess.Calculate;
                    for (int i = 0; i < _rows.Count; i++)
                    {
                        e.RowHandle = i;
                        e.FieldValue = column.Property.GetValue(_rows[i]);
                        CustomSummaryCalculate?.Invoke(this, e);
                    }
                    e.SummaryProcess = CustomSummaryProcess.Finalize;
                    CustomSummaryCalculate?.Invoke(this, e);
                    total = e.TotalValue;
                }
                else if (item.SummaryType == SummaryItemType.Sum && IsNumeric(column.Property.PropertyType))
                {
                    total = _rows.Cast<object>().Sum(row => Convert.ToDecimal(column.Property.GetValue(row)));
                }
                column.SummaryText = total == null ? ""
                    : string.IsNullOrEmpty(item.DisplayFormat) ? Convert.ToString(total) : string.Format(item.DisplayFormat, total);
            }
            _gridControl.Footer.Invalidate();
        }

        private static bool IsNumeric(Type type)
        {
            TypeCode code = Type.GetTypeCode(type);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (GetRow(e.RowIndex) == null || e.ColumnIndex >= Columns.Count) return;
            GridColumn column = Columns[e.ColumnIndex];
            if (!string.IsNullOrEmpty(column.DisplayFormat) && e.Value != null)
            {
                e.Value = string.Format(column.DisplayFormat, e.Value);
                e.FormattingApplied = true;
            }
            var args = new RowCellStyleEventArgs(e.RowIndex, column, column.AppearanceCell.Clone());
            RowCellStyle?.Invoke(this, args);
            if (!args.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = args.Appearance.ForeColor;
            if (!args.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = args.Appearance.BackColor;
            if (args.Appearance.Font != null) e.CellStyle.Font = args.Appearance.Font;
        }

        private void Footer_Paint(object sender, PaintEventArgs e)
        {
            DataGridView grid = _gridControl.Grid;
            Panel footer = _gridControl.Footer;
            for (int i = 0; i < Columns.Count && i < grid.ColumnCount; i++)
            {
                Rectangle cell = grid.GetColumnDisplayRectangle(i, false);
                if (cell.Width <= 0) continue;
                TextRenderer.DrawText(e.Graphics, Columns[i].SummaryText, footer.Font,
                    new Rectangle(cell.X, 0, cell.Width - 4, footer.Height), footer.ForeColor,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
