/*
 * A skin-coloured grid and a grid view that configures columns from attributes. OGridControl gives
 * the grid body, headers and footer the skin background, Gainsboro text and the toolbar colour.
 * OGridView reads any width, number-format, colour and font attributes on each bound property when
 * it creates that property's column, and applies them, so row classes describe their own column
 * look.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using O.BizControl.BaseControl;
using O.Common.Public;
using O.Common.Skin;

namespace O.BizControl.GridControls
{
    /// <summary>
    /// 表格控件(按皮肤配色)
    /// </summary>
    public class OGridControl : GridControl
    {
        public OGridControl()
        {
            Color background = OSkinManager.GetColor(OSkinManager.ColorSetEnum.Background);
            // Body, cell and header backgrounds all share the skin Background colour, which
            // GetColor returns as (15, 15, 15).
            Grid.BackgroundColor = Grid.DefaultCellStyle.BackColor = Grid.ColumnHeadersDefaultCellStyle.BackColor = background;
            Grid.DefaultCellStyle.ForeColor = Grid.ColumnHeadersDefaultCellStyle.ForeColor = Footer.ForeColor = Color.Gainsboro;
            Grid.EnableHeadersVisualStyles = false;
            Grid.BorderStyle = BorderStyle.None;
            Footer.BackColor = OPanel.ToolBarColor;
        }

        public bool UseDisabledStatePainter { get; set; }
    }

    /// <summary>
    /// 表格视图:建列时按实体属性上的特性设置列宽、数字格式、颜色与字体
    /// </summary>
    public class OGridView : GridView
    {
        public string GridViewName { get; set; }

        public bool IsCustomSort { get; set; }

        public Control OFindControlView { get; set; }

        public Action RefreshDataAction { get; set; }

        protected override GridColumn CreateColumn(PropertyDescriptor property)
        {
            // The base column is built first and then adjusted, so attribute settings override its
            // defaults.
            GridColumn column = base.CreateColumn(property);
            // Only the first attribute of each kind is used; a property without one keeps the
            // column's default.
            ColumnWidthAttribute width = property.Attributes.OfType<ColumnWidthAttribute>().FirstOrDefault();
            if (width != null) column.Width = width.Width;
            CellNumberDisplayFormatAttribute format = property.Attributes.OfType<CellNumberDisplayFormatAttribute>().FirstOrDefault();
            if (format != null) column.DisplayFormat = format.Format;
            ColumnColorAttribute color = property.Attributes.OfType<ColumnColorAttribute>().FirstOrDefault();
            if (color != null)
            {
                // Both colours are resolved through the skin, so a TransactionBalance fore colour
                // gives (255, 204, 0).
                column.AppearanceCell.ForeColor = OSkinManager.GetColor(color.ForeColor);
                column.AppearanceCell.BackColor = OSkinManager.GetColor(color.BackColor);
            }
            ColumnFontAttribute font = property.Attributes.OfType<ColumnFontAttribute>().FirstOrDefault();
            // Bold(false) leaves the font alone; Bold(true) builds a bold copy of the grid
            // control's font.
            if (font != null && font.Bold) column.AppearanceCell.Font = new Font(GridControl.Font, FontStyle.Bold);
            return column;
        }
    }

    /// <summary>
    /// 列宽
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnWidthAttribute : Attribute
    {
        /// <summary>
        /// The value CreateColumn assigns to the column's Width.
        /// </summary>
        public ColumnWidthAttribute(int width)
        {
            Width = width;
        }

        public int Width { get; private set; }
    }

    /// <summary>
    /// 单元格数字格式:格式串本身已含千分位与四舍五入
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CellNumberDisplayFormatAttribute : Attribute
    {
        public CellNumberDisplayFormatAttribute(NumberDisplayFormat displayFormat, string format, RoundMode roundMode)
        {
            Format = format;
        }

        public string Format { get; private set; }
    }

    /// <summary>
    /// 列颜色:前景、背景;选中行的颜色由表格的选中样式决定
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnColorAttribute : Attribute
    {
        public ColumnColorAttribute(OSkinManager.ColorSetEnum foreColor, OSkinManager.ColorSetEnum backColor,
            OSkinManager.ColorSetEnum selectedForeColor, OSkinManager.ColorSetEnum selectedBackColor)
        {
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public OSkinManager.ColorSetEnum ForeColor { get; private set; }
        public OSkinManager.ColorSetEnum BackColor { get; private set; }
    }

    /// <summary>
    /// 列字体
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnFontAttribute : Attribute
    {
        /// <summary>
        /// ColumnFont(false) is accepted but makes no change in CreateColumn.
        /// </summary>
        public ColumnFontAttribute(bool bold)
        {
            Bold = bold;
        }

        public bool Bold { get; private set; }
    }
}
