/*
 * Shows a fund's figures in a dialog, works out an amount to cover, and lets the user confirm it.
 * The constructor takes the fund entity. OnLoad fills the read-only fields, the account list and
 * the cover amount, and each amount's ValueChanged handler copies the value into a label as text
 * with Chinese number units. The fund combo and the cover amount join the "PositionCover"
 * validation group bound to btnOK. btnOK_Click copies the inputs into CoverCurrentInfo, which the
 * caller reads after the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.BizControl;
using O.BizControl.BaseControl;
using O.Common.Public;
using O.Menu.Manage.Common;

namespace O.Menu.Manage.FundManage
{
    public class PositionCoverDialog : FlatForm
    {
        private DataService _dataService;
        private StructFundInfoEntity _fundInfo;
        private CoverCurrentSetEntity _coverCurrentInfo;

        /// <summary>
        /// Holds entered values only after btnOK_Click has run. If the dialog is cancelled, the
        /// caller gets the default entity.
        /// </summary>
        public CoverCurrentSetEntity CoverCurrentInfo
        {
            get { return _coverCurrentInfo; }
        }

        #region init

        public PositionCoverDialog(StructFundInfoEntity fundInfo)
        {
            // Created before InitializeComponent, so CoverCurrentInfo is never null, even before
            // load.
            _coverCurrentInfo = new CoverCurrentSetEntity();
            InitializeComponent();
            _fundInfo = fundInfo;
            _dataService = new DataService();
        }

        protected override void OnLoad(EventArgs e)
        {
            this.cmbCapitalAcc.DataSource = _dataService.QueryCapitalAccountInfo(_fundInfo.FundId);
            this.Refresh();
            this.cmbCapitalAcc.KeyName = "CAPITALACCOUNTID";
            this.cmbCapitalAcc.VisibleColumnNames = "CAPITALACCOUNTNO,CAPITALACCOUNTNAME";
            // Starts with no account selected, so the combo's Value may not parse in btnOK_Click.
            this.cmbCapitalAcc.ItemIndex = -1;

            this.cmbFund.FundID = this._fundInfo.FundId;
            this.cmbFund.RefreshData();

            // The explicit double-to-decimal casts throw OverflowException for NaN, infinity or
            // out-of-range values.
            this.numNetValue.Value = (decimal)_fundInfo.NetValue;
            this.numSelectCapital.Value = (decimal)_fundInfo.InitialInvestment;
            this.numInterlayProperty.Value = (decimal)_fundInfo.ClassifyMoney;
            this.numCoverLine.Value = (decimal)_fundInfo.ActivePrice;
            // The shortfall below the cover line times the share count. For example, ActivePrice
            // 1.00, Nav 0.90 and FundShare 1,000,000 give 100,000. When Nav equals ActivePrice the
            // result is 0, which then fails numCoverCaptital_HSValidating.
            this.numCoverCaptital.Value = _fundInfo.Nav > _fundInfo.ActivePrice ? 0 : (decimal)((_fundInfo.ActivePrice - _fundInfo.Nav) * _fundInfo.FundShare);
            // Called last, so Load subscribers see the filled controls.
            base.OnLoad(e);
        }

        #endregion init

        #region events

        private void numNetValue_ValueChanged(object sender, EventArgs e)
        {
            this.lblNetValue.Text = ChineseNumberHelper.DisplayValue(this.numNetValue.Value, DisplayType.DisplayCHNumberUnit, "");
        }

        private void numSelectCapital_ValueChanged(object sender, EventArgs e)
        {
            this.lblSelectCapital.Text = ChineseNumberHelper.DisplayValue(this.numSelectCapital.Value, DisplayType.DisplayCHNumberUnit, "");
        }

        private void numInterlayProperty_ValueChanged(object sender, EventArgs e)
        {
            this.lblInterlayProperty.Text = ChineseNumberHelper.DisplayValue(this.numInterlayProperty.Value, DisplayType.DisplayCHNumberUnit, "");
        }

        private void numCoverCaptital_ValueChanged(object sender, EventArgs e)
        {
            this.lblCoverCaptital.Text = ChineseNumberHelper.DisplayValue(this.numCoverCaptital.Value, DisplayType.DisplayCHNumberUnit, "");
        }

        private void oCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The account combo starts disabled and can be edited only while the box is checked.
            this.cmbCapitalAcc.Enabled = this.oCheckBox1.Checked;
        }

        private void numCoverCaptital_HSValidating(object sender, HSUCF.Controls.HSValidatingEventArgs e)
        {
            // Setting Result to false fails the "PositionCover" group that btnOK validates.
            if (InsComm.DoubleEqualZero((double)numCoverCaptital.Value))
            {
                e.ErrorMessage = "分红金额不能为零或空";
                e.Result = false;
            }
        }

        private void cmbFund_HSValidating(object sender, HSUCF.Controls.HSValidatingEventArgs e)
        {
            if (string.IsNullOrEmpty(this.cmbFund.Value))
            {
                e.ErrorMessage = "分红产品不能为空";
                e.Result = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this._coverCurrentInfo.FundId = this._fundInfo.FundId;
            // The flag is stored as the character '1' or '0'.
            this._coverCurrentInfo.AdjustFlag = this.oCheckBox1.Checked ? '1' : '0';
            int key;
            // If parsing fails, for example when no account is chosen, TryParse sets key to 0.
            int.TryParse(this.cmbCapitalAcc.Value, out key);
            this._coverCurrentInfo.CapitalAccountId = key;
            this._coverCurrentInfo.DealBaldebt = (double)this.numCoverCaptital.Value;
            this._coverCurrentInfo.Remark = this.oRemark.Text;
        }

        #endregion

        #region designer

        private System.ComponentModel.IContainer components = null;
        private OPanel buttom_panel;
        private OSeparateLabel OSeparateLabel1;
        private OFlatButton btnOK;
        private OFlatButton btnClose;
        private OLabel oLabel1;
        private OPanel pnlRemark;
        private OMemoEdit oRemark;
        private OLabelNumericUpDown numNetValue;
        private OLabel lblNetValue;
        private OLabelComboBox cmbCapitalAcc;
        private ComboFund cmbFund;
        private OLabel lblSelectCapital;
        private OLabelNumericUpDown numInterlayProperty;
        private OLabel lblInterlayProperty;
        private OLabelNumericUpDown numCoverLine;
        private OLabelNumericUpDown numCoverCaptital;
        private OLabel lblCoverCaptital;
        private OCheckBox oCheckBox1;
        private OLabel oLabel3;
        private OLabelNumericUpDown numSelectCapital;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Most amount fields start disabled, so the user can edit only the
        /// cover amount, the checkbox, the account combo and the remark.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttom_panel = new OPanel();
            this.OSeparateLabel1 = new OSeparateLabel();
            this.btnOK = new OFlatButton();
            this.cmbFund = new ComboFund();
            this.numCoverCaptital = new OLabelNumericUpDown();
            this.btnClose = new OFlatButton();
            this.oLabel1 = new OLabel();
            this.pnlRemark = new OPanel();
            this.oRemark = new OMemoEdit();
            this.numNetValue = new OLabelNumericUpDown();
            this.lblNetValue = new OLabel();
            this.cmbCapitalAcc = new OLabelComboBox();
            this.lblSelectCapital = new OLabel();
            this.numInterlayProperty = new OLabelNumericUpDown();
            this.lblInterlayProperty = new OLabel();
            this.numCoverLine = new OLabelNumericUpDown();
            this.lblCoverCaptital = new OLabel();
            this.oCheckBox1 = new OCheckBox();
            this.oLabel3 = new OLabel();
            this.numSelectCapital = new OLabelNumericUpDown();
            this.buttom_panel.SuspendLayout();
            this.pnlRemark.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttom_panel
            // 
            this.buttom_panel.Controls.Add(this.OSeparateLabel1);
            this.buttom_panel.Controls.Add(this.btnOK);
            this.buttom_panel.Controls.Add(this.btnClose);
            this.buttom_panel.Dock = DockStyle.Bottom;
            this.buttom_panel.Location = new Point(0, 524);
            this.buttom_panel.Margin = new Padding(0);
            this.buttom_panel.Name = "buttom_panel";
            this.buttom_panel.Size = new Size(378, 51);
            this.buttom_panel.TabIndex = 1035;
            // 
            // OSeparateLabel1
            // 
            this.OSeparateLabel1.Dock = DockStyle.Top;
            this.OSeparateLabel1.Location = new Point(0, 0);
            this.OSeparateLabel1.Name = "OSeparateLabel1";
            this.OSeparateLabel1.SeparateLine3 = OBorderColorStyle.Line;
            this.OSeparateLabel1.Size = new Size(378, 1);
            this.OSeparateLabel1.TabIndex = 2;
            this.OSeparateLabel1.UseBorderColorStyle = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.ButtonStyleEx = FlatButtonStyleEx.Confirm;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.EnabledValidate = true;
            this.btnOK.Font = new Font("", 10F);
            this.btnOK.Location = new Point(206, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(78, 30);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "";
            this.btnOK.ValidateGroup = "PositionCover";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // cmbFund
            // 
            this.cmbFund.CompanyID = null;
            this.cmbFund.Enabled = false;
            this.cmbFund.Font = new Font("", 10F);
            this.cmbFund.LabelText = "";
            this.cmbFund.Location = new Point(41, 54);
            this.cmbFund.MarketLimit = "";
            this.cmbFund.Name = "cmbFund";
            this.cmbFund.Size = new Size(314, 28);
            this.cmbFund.TabIndex = 1;
            this.btnOK.SetValidateGroup(this.cmbFund, "PositionCover");
            this.cmbFund.HSValidating += new EventHandler<HSValidatingEventArgs>(this.cmbFund_HSValidating);
            // 
            // numCoverCaptital
            // 
            this.numCoverCaptital.DecimalPlaces = 2;
            this.numCoverCaptital.ErrorMessage = "";
            this.numCoverCaptital.Font = new Font("", 10F);
            this.numCoverCaptital.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numCoverCaptital.LabelText = "";
            this.numCoverCaptital.LabelUnitWidth = 24;
            this.numCoverCaptital.LabelWidth = 100;
            this.numCoverCaptital.Location = new Point(11, 303);
            this.numCoverCaptital.Margin = new Padding(0);
            this.numCoverCaptital.Name = "numCoverCaptital";
            this.numCoverCaptital.NumericUpDownUnit = "";
            this.numCoverCaptital.Size = new Size(345, 28);
            this.numCoverCaptital.TabIndex = 6;
            this.numCoverCaptital.ThousandsSeparator = true;
            this.btnOK.SetValidateGroup(this.numCoverCaptital, "PositionCover");
            this.numCoverCaptital.HSValidating += new EventHandler<HSValidatingEventArgs>(this.numCoverCaptital_HSValidating);
            this.numCoverCaptital.ValueChanged += new EventHandler(this.numCoverCaptital_ValueChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.ButtonStyleEx = FlatButtonStyleEx.Normal;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Font = new Font("", 10F);
            this.btnClose.Location = new Point(289, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(78, 30);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "";
            // 
            // oLabel1
            // 
            this.oLabel1.AutoSize = true;
            this.oLabel1.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.oLabel1.ImeMode = ImeMode.NoControl;
            this.oLabel1.Location = new Point(71, 424);
            this.oLabel1.Name = "oLabel1";
            this.oLabel1.Size = new Size(35, 14);
            this.oLabel1.TabIndex = 1044;
            this.oLabel1.Text = "";
            // 
            // pnlRemark
            // 
            this.pnlRemark.BorderColorStyle = PnlBorderColorEnum.InputBorder;
            this.pnlRemark.Controls.Add(this.oRemark);
            this.pnlRemark.Location = new Point(112, 420);
            this.pnlRemark.Name = "pnlRemark";
            this.pnlRemark.Padding = new Padding(1);
            this.pnlRemark.Size = new Size(243, 84);
            this.pnlRemark.TabIndex = 1043;
            // 
            // oRemark
            // 
            this.oRemark.AppearanceFont = new Font("", 10F);
            this.oRemark.Dock = DockStyle.Fill;
            this.oRemark.Location = new Point(1, 1);
            this.oRemark.Margin = new Padding(1);
            this.oRemark.MaxLength = 255;
            this.oRemark.Name = "oRemark";
            this.oRemark.ReadOnly = false;
            this.oRemark.ScrollBars = ScrollBars.Vertical;
            this.oRemark.Size = new Size(241, 82);
            this.oRemark.TabIndex = 9;
            this.oRemark.UseBackColor = true;
            this.oRemark.UseFont = true;
            this.oRemark.UseForeColor = true;
            this.oRemark.UseOptimizedRendering = true;
            // 
            // numNetValue
            // 
            this.numNetValue.DecimalPlaces = 2;
            this.numNetValue.Enabled = false;
            this.numNetValue.ErrorMessage = "";
            this.numNetValue.Font = new Font("", 10F);
            this.numNetValue.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numNetValue.LabelText = "";
            this.numNetValue.LabelUnitWidth = 24;
            this.numNetValue.Location = new Point(41, 87);
            this.numNetValue.Margin = new Padding(0);
            this.numNetValue.Name = "numNetValue";
            this.numNetValue.NumericUpDownUnit = "";
            this.numNetValue.Size = new Size(315, 28);
            this.numNetValue.TabIndex = 2;
            this.numNetValue.ThousandsSeparator = true;
            this.numNetValue.ValueChanged += new EventHandler(this.numNetValue_ValueChanged);
            // 
            // lblNetValue
            // 
            this.lblNetValue.BorderColorStyle = LblBorderColorEnum.InputBorder;
            this.lblNetValue.BorderWidth = new Padding(1);
            this.lblNetValue.Enabled = false;
            this.lblNetValue.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblNetValue.Location = new Point(111, 115);
            this.lblNetValue.Margin = new Padding(0);
            this.lblNetValue.Name = "lblNetValue";
            this.lblNetValue.Padding = new Padding(4, 0, 0, 0);
            this.lblNetValue.Size = new Size(245, 28);
            this.lblNetValue.TabIndex = 1047;
            this.lblNetValue.Text = "";
            this.lblNetValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbCapitalAcc
            // 
            this.cmbCapitalAcc.Enabled = false;
            this.cmbCapitalAcc.Font = new Font("", 10F);
            this.cmbCapitalAcc.LabelText = "";
            this.cmbCapitalAcc.Location = new Point(41, 387);
            this.cmbCapitalAcc.Name = "cmbCapitalAcc";
            this.cmbCapitalAcc.Size = new Size(314, 28);
            this.cmbCapitalAcc.TabIndex = 8;
            // 
            // lblSelectCapital
            // 
            this.lblSelectCapital.BorderColorStyle = LblBorderColorEnum.InputBorder;
            this.lblSelectCapital.BorderWidth = new Padding(1);
            this.lblSelectCapital.Enabled = false;
            this.lblSelectCapital.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectCapital.Location = new Point(111, 176);
            this.lblSelectCapital.Margin = new Padding(0);
            this.lblSelectCapital.Name = "lblSelectCapital";
            this.lblSelectCapital.Padding = new Padding(4, 0, 0, 0);
            this.lblSelectCapital.Size = new Size(245, 28);
            this.lblSelectCapital.TabIndex = 1055;
            this.lblSelectCapital.Text = "";
            this.lblSelectCapital.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numInterlayProperty
            // 
            this.numInterlayProperty.DecimalPlaces = 2;
            this.numInterlayProperty.Enabled = false;
            this.numInterlayProperty.ErrorMessage = "";
            this.numInterlayProperty.Font = new Font("", 10F);
            this.numInterlayProperty.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numInterlayProperty.LabelText = "";
            this.numInterlayProperty.LabelUnitWidth = 24;
            this.numInterlayProperty.Location = new Point(41, 209);
            this.numInterlayProperty.Margin = new Padding(0);
            this.numInterlayProperty.Name = "numInterlayProperty";
            this.numInterlayProperty.NumericUpDownUnit = "";
            this.numInterlayProperty.Size = new Size(315, 28);
            this.numInterlayProperty.TabIndex = 4;
            this.numInterlayProperty.ThousandsSeparator = true;
            this.numInterlayProperty.ValueChanged += new EventHandler(this.numInterlayProperty_ValueChanged);
            // 
            // lblInterlayProperty
            // 
            this.lblInterlayProperty.BorderColorStyle = LblBorderColorEnum.InputBorder;
            this.lblInterlayProperty.BorderWidth = new Padding(1);
            this.lblInterlayProperty.Enabled = false;
            this.lblInterlayProperty.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblInterlayProperty.Location = new Point(111, 237);
            this.lblInterlayProperty.Margin = new Padding(0);
            this.lblInterlayProperty.Name = "lblInterlayProperty";
            this.lblInterlayProperty.Padding = new Padding(4, 0, 0, 0);
            this.lblInterlayProperty.Size = new Size(245, 28);
            this.lblInterlayProperty.TabIndex = 1057;
            this.lblInterlayProperty.Text = "";
            this.lblInterlayProperty.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numCoverLine
            // 
            this.numCoverLine.DecimalPlaces = 2;
            this.numCoverLine.Enabled = false;
            this.numCoverLine.ErrorMessage = "";
            this.numCoverLine.Font = new Font("", 10F);
            this.numCoverLine.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numCoverLine.LabelText = "";
            this.numCoverLine.LabelUnitWidth = 24;
            this.numCoverLine.Location = new Point(41, 270);
            this.numCoverLine.Margin = new Padding(0);
            this.numCoverLine.Name = "numCoverLine";
            this.numCoverLine.Size = new Size(315, 28);
            this.numCoverLine.TabIndex = 5;
            this.numCoverLine.ThousandsSeparator = true;
            // 
            // lblCoverCaptital
            // 
            this.lblCoverCaptital.BorderColorStyle = LblBorderColorEnum.InputBorder;
            this.lblCoverCaptital.BorderWidth = new Padding(1);
            this.lblCoverCaptital.Enabled = false;
            this.lblCoverCaptital.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblCoverCaptital.Location = new Point(111, 331);
            this.lblCoverCaptital.Margin = new Padding(0);
            this.lblCoverCaptital.Name = "lblCoverCaptital";
            this.lblCoverCaptital.Padding = new Padding(4, 0, 0, 0);
            this.lblCoverCaptital.Size = new Size(245, 28);
            this.lblCoverCaptital.TabIndex = 1060;
            this.lblCoverCaptital.Text = "";
            this.lblCoverCaptital.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // oCheckBox1
            // 
            this.oCheckBox1.ImeMode = ImeMode.NoControl;
            this.oCheckBox1.Location = new Point(112, 365);
            this.oCheckBox1.Name = "oCheckBox1";
            this.oCheckBox1.Size = new Size(18, 16);
            this.oCheckBox1.TabIndex = 7;
            this.oCheckBox1.UseVisualStyleBackColor = false;
            this.oCheckBox1.CheckedChanged += new EventHandler(this.oCheckBox1_CheckedChanged);
            // 
            // oLabel3
            // 
            this.oLabel3.AutoSize = true;
            this.oLabel3.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.oLabel3.ImeMode = ImeMode.NoControl;
            this.oLabel3.Location = new Point(15, 365);
            this.oLabel3.Name = "oLabel3";
            this.oLabel3.Size = new Size(91, 14);
            this.oLabel3.TabIndex = 1062;
            this.oLabel3.Text = "";
            // 
            // numSelectCapital
            // 
            this.numSelectCapital.DecimalPlaces = 2;
            this.numSelectCapital.Enabled = false;
            this.numSelectCapital.ErrorMessage = "";
            this.numSelectCapital.Font = new Font("", 10F);
            this.numSelectCapital.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numSelectCapital.LabelText = "";
            this.numSelectCapital.LabelUnitWidth = 24;
            this.numSelectCapital.Location = new Point(41, 148);
            this.numSelectCapital.Margin = new Padding(0);
            this.numSelectCapital.Name = "numSelectCapital";
            this.numSelectCapital.NumericUpDownUnit = "";
            this.numSelectCapital.Size = new Size(315, 28);
            this.numSelectCapital.TabIndex = 3;
            this.numSelectCapital.ThousandsSeparator = true;
            this.numSelectCapital.ValueChanged += new EventHandler(this.numSelectCapital_ValueChanged);
            // 
            // PositionCoverDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(378, 575);
            this.Controls.Add(this.numSelectCapital);
            this.Controls.Add(this.oLabel3);
            this.Controls.Add(this.oCheckBox1);
            this.Controls.Add(this.numCoverCaptital);
            this.Controls.Add(this.lblCoverCaptital);
            this.Controls.Add(this.numCoverLine);
            this.Controls.Add(this.numInterlayProperty);
            this.Controls.Add(this.lblInterlayProperty);
            this.Controls.Add(this.lblSelectCapital);
            this.Controls.Add(this.cmbFund);
            this.Controls.Add(this.numNetValue);
            this.Controls.Add(this.lblNetValue);
            this.Controls.Add(this.cmbCapitalAcc);
            this.Controls.Add(this.oLabel1);
            this.Controls.Add(this.buttom_panel);
            this.Controls.Add(this.pnlRemark);
            this.Name = "PositionCoverDialog";
            this.Text = "";
            this.buttom_panel.ResumeLayout(false);
            this.pnlRemark.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
