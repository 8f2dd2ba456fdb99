/*
 * Composite input controls. OLabelNumericUpDown places a caption, a numeric box and a unit side by
 * side. It forwards the box's ValueChanged with itself as sender and takes part in OFlatButton
 * group validation by raising HSValidating. OLabelComboBox turns each item of a list data source
 * into one display line built from the named properties, and maps the selected index back to the
 * same list position to read the key property.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HSUCF.Controls;

namespace O.BizControl.BaseControl
{
    /// <summary>
    /// 标题、数字框与单位
    /// </summary>
    public class OLabelNumericUpDown : UserControl, IHSValidate
    {
        private readonly OLabel _label = new OLabel { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleRight };
        /// <summary>
        /// The range of ±999,999,999,999,999 replaces the NumericUpDown default of 0 to 100;
        /// assigning a value outside it throws ArgumentOutOfRangeException.
        /// </summary>
        private readonly NumericUpDown _number = new NumericUpDown { Dock = DockStyle.Fill, Minimum = -999999999999999m, Maximum = 999999999999999m };
        private readonly OLabel _unit = new OLabel { Dock = DockStyle.Right, TextAlign = ContentAlignment.MiddleLeft };

        public OLabelNumericUpDown()
        {
            // The filled box is added first so it is docked last, taking only the space left after
            // the label docks left and the unit docks right.
            Controls.Add(_number);
            Controls.Add(_unit);
            Controls.Add(_label);
            _number.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }

        public event EventHandler ValueChanged;

        public event EventHandler<HSValidatingEventArgs> HSValidating;

        public string LabelText
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        public int LabelWidth
        {
            get { return _label.Width; }
            set { _label.Width = value; }
        }

        public string NumericUpDownUnit
        {
            get { return _unit.Text; }
            set { _unit.Text = value; }
        }

        public int LabelUnitWidth
        {
            get { return _unit.Width; }
            set { _unit.Width = value; }
        }

        /// <summary>
        /// 按小数位数取整后存放,所存即所见
        /// </summary>
        public decimal Value
        {
            get { return _number.Value; }
            // Rounds with the places in effect at assignment, using Math.Round's default to-even
            // rule: with DecimalPlaces 2, 1.005 stores 1.00 and 1.015 stores 1.02, so set
            // DecimalPlaces before Value.
            set { _number.Value = Math.Round(value, DecimalPlaces); }
        }

        public int DecimalPlaces
        {
            get { return _number.DecimalPlaces; }
            set { _number.DecimalPlaces = value; }
        }

        public decimal Increment
        {
            get { return _number.Increment; }
            set { _number.Increment = value; }
        }

        public bool ThousandsSeparator
        {
            get { return _number.ThousandsSeparator; }
            set { _number.ThousandsSeparator = value; }
        }

        public string ErrorMessage { get; set; }

        public void OnHSValidating(HSValidatingEventArgs e)
        {
            // With no handler attached, the arguments are left as the caller created them.
            HSValidating?.Invoke(this, e);
        }
    }

    /// <summary>
    /// 标题与下拉框:按 VisibleColumnNames 显示数据源各项,Value 为所选项 KeyName 属性的值
    /// </summary>
    public class OLabelComboBox : UserControl
    {
        private readonly OLabel _label = new OLabel { Dock = DockStyle.Left, Width = 70, TextAlign = ContentAlignment.MiddleRight };
        private readonly ComboBox _combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private IList _dataSource;
        private string _visibleColumnNames;

        public OLabelComboBox()
        {
            Controls.Add(_combo);
            Controls.Add(_label);
        }

        public string LabelText
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                // Anything that is not an IList, including null, leaves the list empty.
                _dataSource = value as IList;
                FillItems();
            }
        }

        /// <summary>
        /// 值所取的属性名,不分大小写
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// 逗号分隔的显示属性名,不分大小写
        /// </summary>
        public string VisibleColumnNames
        {
            get { return _visibleColumnNames; }
            set
            {
                _visibleColumnNames = value;
                FillItems();
            }
        }

        public int ItemIndex
        {
            get { return _combo.SelectedIndex; }
            set { _combo.SelectedIndex = value; }
        }

        /// <summary>
        /// 所选项的键值,未选时为空串
        /// </summary>
        public string Value
        {
            // Reads the KeyName property from the data-source item at the selected position, which
            // lines up because FillItems adds one line per item in order; a missing property or a
            // null KeyName gives an empty string.
            get { return ItemIndex < 0 ? string.Empty : Convert.ToString(GetValue(_dataSource[ItemIndex], KeyName)); }
        }

        private void FillItems()
        {
            int index = _combo.SelectedIndex;
            _combo.Items.Clear();
            if (_dataSource == null) return;
            // Empty entries are dropped and each name is trimmed, so "No, Name" on an item with No
            // 001 and Name A shows "001 A"; names that match no property show as empty text.
            string[] columns = (_visibleColumnNames ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (object item in _dataSource)
            {
                _combo.Items.Add(string.Join(" ", columns.Select(c => Convert.ToString(GetValue(item, c.Trim())))));
            }
            // The old selection survives a refill only if it is still in range: index 3 with two
            // new items becomes -1.
            _combo.SelectedIndex = index < _combo.Items.Count ? index : -1;
        }

        private static object GetValue(object item, string name)
        {
            // The lookup ignores case, and a null name finds nothing.
            PropertyDescriptor property = name == null ? null : TypeDescriptor.GetProperties(item).Find(name, true);
            return property == null ? null : property.GetValue(item);
        }
    }
}
