// Stand-in for the DevExpress grid library (no registry serves it): the grid control, a
// DataGridView in virtual mode over the bound list with a footer strip for the column summaries.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public object Tag { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView();
        internal readonly Panel Footer = new Panel();
        private object _dataSource;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.VirtualMode = true;
            Grid.ReadOnly = true;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.RowHeadersVisible = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Footer.Dock = DockStyle.Bottom;
            Footer.Height = 24;
            Footer.Visible = false;
            Controls.Add(Grid);
            Controls.Add(Footer);
        }

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        /// <summary>
        /// The bound list; setting it makes the main view's columns from the list's item type.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                (MainView as GridView)?.Bind(value as IList);
            }
        }

        /// <summary>
        /// Shows the bound list's current contents.
        /// </summary>
        public void RefreshDataSource()
        {
            (MainView as GridView)?.RefreshData();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
