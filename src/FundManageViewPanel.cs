/*
 * Shows a two-pane screen: the upper grid lists fund members and the lower grid lists cover
 * records for the focused member, with money totals in each footer. The presenter created in
 * OnLoad runs every query and action. FundInfoQueryCompleted and CoverInfoQueryCompleted take
 * query results and refill the two lists bound to the grids. Refreshing the member list always
 * reloads the cover list for whichever row is focused afterwards, while moving focus reloads it
 * only when the member id changes. The cover and backtrack buttons call the presenter and then
 * re-query the member list so both grids show the change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.Public;
using O.Menu.Manage.Common;

namespace O.Menu.Manage.FundManage
{
    /// <summary>
    /// 资管成员管理
    /// </summary>
    public class FundManageViewPanel : OUserControl, IFundManageView
    {
        #region 变量
        /// <summary>
        /// Created in OnLoad rather than in the constructor, so every handler and callback that
        /// uses it assumes the control has already loaded.
        /// </summary>
        private IFundManagePresenter _pre = null;

        /// <summary>
        /// 资管列表
        /// </summary>
        private List<StructFundInfoEntity> _fundInfo = null;
        /// <summary>
        /// 冲正当前账户列表
        /// </summary>
        private List<CoverCurrentInfoEntity> _coverCurrentInfo = null;
        /// <summary>
        /// 选中资管编号
        /// </summary>
        private int _focusFundId = 0;
        /// <summary>
        /// 冲正列表累加列
        /// </summary>
        private decimal[] coverSummaryColumns = null;
        /// <summary>
        /// 资管列表累加列
        /// </summary>
        private decimal[] fundSummaryColumns = null;
        /// <summary>
        /// 选择资管信息
        /// </summary>
        private StructFundInfoEntity _selectFundInfo = null;
        #endregion

        #region 控件
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OFlatButton btnMatchModify;
        private OTabControl oTabControl1;
        private TabPage tabCover;
        private OSplitContainer oSplitContainer1;
        private OGridControl gcFundInfo;
        private OGridView gvFundInfo;
        private OGridControl gcCoverInfo;
        private OGridView gvCoverInfo;
        private OPanel pnlTop;
        private OFlatButton btnCover;
        private OSeparateLabel oSeparateLabel2;
        private OButtonEx btnRefresh;
        private OPanel pnlBottom;
        private OSeparateLabel OSeparateLabel1;
        private OFlatButton btnBacktrack;
        #endregion

        #region 构造析构
        /// <summary>
        /// 构造函数
        /// </summary>
        public FundManageViewPanel()
        {
            // Both lists are created once and bound as grid data sources in OnLoad; the fill
            // methods clear and refill these same instances, so the grids keep their binding and
            // only need RefreshDataSource.
            _fundInfo = new List<StructFundInfoEntity>();
            _coverCurrentInfo = new List<CoverCurrentInfoEntity>();
            // Gives the cover dialog a non-null entity until a member row has been focused.
            _selectFundInfo = new StructFundInfoEntity();
            InitializeComponent();
        }
        #endregion

        #region 事件
        #region 加载事件
        protected override void OnLoad(EventArgs e)
        {
            // The presenter is given this view, and it must exist before the first query below.
            _pre = new FundManagePresenter(this);
            gcCoverInfo.DataSource = _coverCurrentInfo;
            gcFundInfo.DataSource = _fundInfo;

            // Runs after the data sources are bound; columns are looked up by field name, so each
            // named field must be a column of its grid.
            SetSummaryItems();
            // Starts the load chain: the member list is filled, then RefreshDataSource requests
            // the focused member's cover records.
            _pre.QueryFundInfo();

            base.OnLoad(e);
        }
        #endregion

        #region 异常
        /// <summary>
        /// 异常防止程序崩溃
        /// </summary>
        /// <param name="ex"></param>
        public void OnError(Exception ex)
        {
            // Errors from background work arrive on a worker thread; showing the message box is
            // marshalled onto the UI thread.
            if (this.InvokeRequired)
            {
                // BeginInvoke returns at once and re-enters OnError on the UI thread, where
                // InvokeRequired is false and the message box is shown.
                this.BeginInvoke(new Action<Exception>(OnError), ex);
            }
            else
            {
                OMsgBoxUtility.ShowException(this.FindForm(), ex);
            }
        }
        #endregion

        #region 冲正仓位
        /// <summary>
        /// 冲正仓位
        /// </summary>
        private void btnCover_Click(object sender, EventArgs e)
        {
            // An empty member list leaves nothing to cover, so the dialog is not opened.
            if (_fundInfo.Count == 0)
            {
                OMsgBoxUtility.ShowTips(this.FindForm(), "资管列表为空!");
                return;
            }
            using (PositionCoverDialog dialog = new PositionCoverDialog(_selectFundInfo))
            {
                if (DialogResult.OK == dialog.ShowDialog(this.FindForm()))
                {
                    // Only an OK result saves the record built by the dialog; the member list is
                    // then re-queried, which also reloads the cover list.
                    _pre.AddCoverInfo(dialog.CoverCurrentInfo);
                    _pre.QueryFundInfo();
                }
            }
        }
        #endregion

        #region 刷新
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloading members also reloads the focused member's cover records through
            // RefreshDataSource.
            _pre.QueryFundInfo();
        }
        #endregion

        #region 查询成员仓位
        /// <summary>
        /// 资管列表重定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvFundInfo_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            StructFundInfoEntity fundInfo = gvFundInfo.GetFocusedRow() as StructFundInfoEntity;

            // No row is focused, for example while the grid is empty.
            if (fundInfo == null)
            {
                return;
            }
            // Cover records are reloaded only when the member id differs from the one last loaded;
            // focusing a member with the same id does nothing.
            if (_focusFundId != fundInfo.FundId)
            {
                _focusFundId = fundInfo.FundId;
                _selectFundInfo = fundInfo;
                _pre.QueryCoverCurrentInfo(_focusFundId);
            }
        }
        #endregion

        #region 资管列表汇总项事件
        /// <summary>
        /// 资管列表汇总项事件
        /// </summary>
        private void gvFundInfo_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            GridView view = (sender as GridView);
            // The tag set in SetSummaryItems selects the accumulator slot: tags 1 to 5 index the
            // six-slot array and 99 marks a column whose total is blank.
            int uTag = Convert.ToInt32((e.Item as GridSummaryItem).Tag);

            // Initialization
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                // Slot 0 is never used; a new tag above 5 would need a larger array.
                fundSummaryColumns = new decimal[6];
            }

            // Calculation
            if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                StructFundInfoEntity row = view.GetRow(e.RowHandle) as StructFundInfoEntity;
                if (row == null)
                {
                    return;
                }
                if (uTag != 99)
                {
                    // Each tag adds into its own slot, so several columns can share one array, and
                    // a null field converts to 0. Example: FundSize rows of 100 and 250.5 leave
                    // slot 1 at 350.5.
                    fundSummaryColumns[uTag] = fundSummaryColumns[uTag] + Convert.ToDecimal(e.FieldValue);
                }
                else
                {
                    e.TotalValue = "";
                }
            }

            // Finalization - the state when all summary values are calculated and it is necessary to obtain the total value 
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                if (uTag != 99)
                {
                    // The raw decimal sum is formatted as money for the footer text.
                    e.TotalValue = NumberHelper.DisplayMoney(fundSummaryColumns[uTag], MoneyShowStyle.MoneySeparatorHasDigit);
                }
                else
                {
                    e.TotalValue = "";
                }
            }
        }
        #endregion

        #region 冲正列表汇总项事件
        /// <summary>
        /// 冲正列表汇总项事件
        /// </summary>
        private void gvCoverInfo_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            GridView view = (sender as GridView);
            // Same tag scheme as the member grid: tag 1 is the OccurBalance slot and 99 gives a
            // blank total.
            int uTag = Convert.ToInt32((e.Item as GridSummaryItem).Tag);

            // Initialization
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                // Two slots are enough because OccurBalance uses tag 1 and slot 0 is unused. A new
                // custom column with a tag of 2 or more would need a larger array.
                coverSummaryColumns = new decimal[2];
            }

            // Calculation
            if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                CoverCurrentInfoEntity row = view.GetRow(e.RowHandle) as CoverCurrentInfoEntity;
                if (row == null)
                {
                    return;
                }
                if (uTag != 99)
                {
                    // Example: OccurBalance values of 500 and -200 leave slot 1 at 300.
                    coverSummaryColumns[uTag] = coverSummaryColumns[uTag] + Convert.ToDecimal(e.FieldValue);
                }
                else
                {
                    e.TotalValue = "";
                }
            }

            // Finalization - the state when all summary values are calculated and it is necessary to obtain the total value 
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                // Tags other than 1 and 99 leave the footer value unset.
                switch (uTag)
                {
                    case 1:
                        e.TotalValue = NumberHelper.DisplayMoney(coverSummaryColumns[uTag], MoneyShowStyle.MoneySeparatorHasDigit);
                        break;
                    case 99:
                        e.TotalValue = "";
                        break;
                }
            }
        }
        #endregion

        #region 资管列表行样式
        /// <summary>
        /// 资管列表设置行样式
        /// </summary>
        private void gvFundInfo_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            StructFundInfoEntity fundInfo = gvFundInfo.GetRow(e.RowHandle) as StructFundInfoEntity;
            if (fundInfo == null)
            {
                return;
            }
            // Only the IsExpect cell turns red, and only when RiskTips is exactly the string
            // "有风险"; every other cell keeps its default appearance.
            if (fundInfo.RiskTips == "有风险" && e.Column.FieldName == "IsExpect")
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }
        #endregion

        #region 冲正回退
        /// <summary>
        /// 冲正回退
        /// </summary>
        private void btnBacktrack_Click(object sender, EventArgs e)
        {
            // Works on the focused cover record; with no focused record the button does nothing.
            CoverCurrentInfoEntity coverInfo = gvCoverInfo.GetFocusedRow() as CoverCurrentInfoEntity;
            if (coverInfo == null)
            {
                return;
            }
            // A zero OccurBalance means nothing was covered, so there is nothing to roll back.
            if (InsComm.DoubleEqualZero(coverInfo.OccurBalance))
            {
                OMsgBoxUtility.ShowTips(this.FindForm(), "未冲正的资管，无需回退!");
                return;
            }
            // The user must confirm before the presenter is called.
            if (!OMsgBoxUtility.ShowConfirmYesNo(this.FindForm(), "确定要执行资管回退吗?"))
            {
                return;
            }

            // If BacktrackCoverInfo throws, the refresh and the success message are skipped and
            // the exception goes to OnError instead.
            try
            {
                _pre.BacktrackCoverInfo(coverInfo);
                // 刷新视图
                this.RefreshView();

                OMsgBoxUtility.ShowSuccess(this.FindForm(), "资管回退成功!");
            }
            catch (Exception ex)
            {
                this.OnError(ex);
            }
        }
        #endregion
        #endregion

        #region 方法
        #region 设置累加项
        /// <summary>
        /// Marks the money columns as Custom summaries whose numeric tags the
        /// CustomSummaryCalculate handlers use as array slots, and tags the name columns 99 with an
        /// empty display format. Tags must stay inside the arrays allocated there: 1 to 5 for
        /// members and 1 for covers.
        /// </summary>
        private void SetSummaryItems()
        {
            #region 资管列表
            // 成立规模
            gvFundInfo.Columns["FundSize"].SummaryItem.SummaryType = SummaryItemType.Custom;
            gvFundInfo.Columns["FundSize"].SummaryItem.Tag = 1;

            // 净资产
            gvFundInfo.Columns["NetValue"].SummaryItem.SummaryType = SummaryItemType.Custom;
            gvFundInfo.Columns["NetValue"].SummaryItem.Tag = 2;

            // 累计补仓金额
            gvFundInfo.Columns["RepayBaldebt"].SummaryItem.SummaryType = SummaryItemType.Custom;
            gvFundInfo.Columns["RepayBaldebt"].SummaryItem.Tag = 3;

            // 优先级资金
            gvFundInfo.Columns["InitialInvestment"].SummaryItem.SummaryType = SummaryItemType.Custom;
            gvFundInfo.Columns["InitialInvestment"].SummaryItem.Tag = 4;

            // 夹层资金
            gvFundInfo.Columns["ClassifyMoney"].SummaryItem.SummaryType = SummaryItemType.Custom;
            gvFundInfo.Columns["ClassifyMoney"].SummaryItem.Tag = 5;

            // 成员名称
            gvFundInfo.Columns["FundName"].SummaryItem.SummaryType = SummaryItemType.Sum;
            gvFundInfo.Columns["FundName"].SummaryItem.Tag = 99;
            gvFundInfo.Columns["FundName"].SummaryItem.DisplayFormat = "";
            #endregion

            #region 冲正列表
            // 补仓金额
            gvCoverInfo.Columns["OccurBalance"].SummaryItem.SummaryType = SummaryItemType.Custom;
            gvCoverInfo.Columns["OccurBalance"].SummaryItem.Tag = 1;

            // 操作员
            gvCoverInfo.Columns["OperatorName"].SummaryItem.SummaryType = SummaryItemType.Sum;
            gvCoverInfo.Columns["OperatorName"].SummaryItem.Tag = 99;
            gvCoverInfo.Columns["OperatorName"].SummaryItem.DisplayFormat = "";
            #endregion
        }
        #endregion

        #region 填充资管列表
        /// <summary>
        /// 填充资管列表
        /// </summary>
        public void FundInfoQueryCompleted(List<StructFundInfoEntity> fundInfoList)
        {
            //窗体不能已经强制销毁
            if (this.IsDisposed)
            {
                // Results that arrive after the control is disposed are dropped, because the grids
                // can no longer be refreshed.
                return;
            }
            // AddRange throws on a null list, and by then the old rows have already been cleared.
            _fundInfo.Clear();
            _fundInfo.AddRange(fundInfoList);
            this.RefreshDataSource();
        }
        /// <summary>
        /// 刷新资管列表
        /// </summary>
        private void RefreshDataSource()
        {
            // After the refresh the grid's focused row decides the selection; _selectFundInfo
            // becomes null when no row is focused.
            gcFundInfo.RefreshDataSource();
            StructFundInfoEntity fundInfo = gvFundInfo.GetFocusedRow() as StructFundInfoEntity;

            _selectFundInfo = fundInfo;
            // FundId 0 is handled like no selection: the cover list is emptied locally instead of
            // queried.
            if (fundInfo == null || fundInfo.FundId == 0)
            {
                _focusFundId = 0;
                _coverCurrentInfo.Clear();
                gcCoverInfo.RefreshDataSource();
                return;
            }
            _focusFundId = fundInfo.FundId;
            // Unlike the focus handler, this always re-queries, so a refresh reloads cover records
            // even when the focused member has not changed.
            _pre.QueryCoverCurrentInfo(_focusFundId);
        }
        #endregion

        #region 填充冲正列表
        /// <summary>
        /// 填充冲正列表
        /// </summary>
        public void CoverInfoQueryCompleted(List<CoverCurrentInfoEntity> coverInfoList)
        {
            //窗体不能已经强制销毁
            if (this.IsDisposed)
            {
                return;
            }
            // Replaces the cover rows in place in the list bound to gcCoverInfo in OnLoad.
            _coverCurrentInfo.Clear();
            _coverCurrentInfo.AddRange(coverInfoList);
            gcCoverInfo.RefreshDataSource();
        }
        #endregion

        #region 刷新视图
        /// <summary>
        /// 刷新视图
        /// </summary>
        public void RefreshView()
        {
            // Same path as the refresh button: reloading members also reloads the focused member's
            // cover records.
            _pre.QueryFundInfo();
        }
        #endregion
        #endregion

        #region 窗体认可
        protected override void Dispose(bool disposing)
        {
            // Runs only when disposing managed resources and a container has actually been
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Builds the layout: a horizontal split whose upper panel holds the member grid under a
        /// toolbar with the cover and refresh buttons, and whose lower panel holds a tab with the
        /// cover grid above a toolbar with the backtrack button. It also wires the grid events for
        /// summaries, cell style and focus changes, and the three button clicks.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMatchModify = new OFlatButton();
            this.oTabControl1 = new OTabControl();
            this.tabCover = new TabPage();
            this.gcCoverInfo = new OGridControl();
            this.gvCoverInfo = new OGridView();
            this.oSplitContainer1 = new OSplitContainer();
            this.gcFundInfo = new OGridControl();
            this.gvFundInfo = new OGridView();
            this.pnlTop = new OPanel();
            this.btnRefresh = new OButtonEx();
            this.oSeparateLabel2 = new OSeparateLabel();
            this.btnCover = new OFlatButton();
            this.pnlBottom = new OPanel();
            this.btnBacktrack = new OFlatButton();
            this.OSeparateLabel1 = new OSeparateLabel();
            ((System.ComponentModel.ISupportInitialize)(this.oTabControl1)).BeginInit();
            this.oTabControl1.SuspendLayout();
            this.tabCover.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcCoverInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCoverInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).BeginInit();
            this.oSplitContainer1.Panel1.SuspendLayout();
            this.oSplitContainer1.Panel2.SuspendLayout();
            this.oSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcFundInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFundInfo)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMatchModify
            // 
            this.btnMatchModify.ButtonStyleEx = FlatButtonStyleEx.Blue;
            this.btnMatchModify.Font = new Font("微软雅黑", 10F);
            this.btnMatchModify.Location = new Point(20, 5);
            this.btnMatchModify.Name = "btnMatchModify";
            this.btnMatchModify.Size = new Size(75, 30);
            this.btnMatchModify.TabIndex = 12;
            this.btnMatchModify.Text = "匹配修改";
            // 
            // oTabControl1
            // 
            this.oTabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.oTabControl1.Controls.Add(this.tabCover);
            this.oTabControl1.Location = new Point(0, 0);
            this.oTabControl1.Name = "oTabControl1";
            this.oTabControl1.SelectedIndex = 0;
            this.oTabControl1.Size = new Size(707, 187);
            this.oTabControl1.TabIndex = 18;
            // 
            // tabCover
            // 
            this.tabCover.BackColor = Color.FromArgb(15, 15, 15);
            this.tabCover.Controls.Add(this.gcCoverInfo);
            this.tabCover.Location = new Point(0, 27);
            this.tabCover.Name = "tabCover";
            this.tabCover.Size = new Size(707, 160);
            this.tabCover.TabIndex = 0;
            this.tabCover.Text = "冲正信息";
            // 
            // gcCoverInfo
            // 
            this.gcCoverInfo.Dock = DockStyle.Fill;
            this.gcCoverInfo.Location = new Point(0, 0);
            this.gcCoverInfo.MainView = this.gvCoverInfo;
            this.gcCoverInfo.Name = "gcCoverInfo";
            this.gcCoverInfo.Size = new Size(707, 160);
            this.gcCoverInfo.TabIndex = 18;
            this.gcCoverInfo.UseDisabledStatePainter = false;
            this.gcCoverInfo.ViewCollection.AddRange(new BaseView[] {
            this.gvCoverInfo});
            // 
            // gvCoverInfo
            // 
            this.gvCoverInfo.GridControl = this.gcCoverInfo;
            this.gvCoverInfo.GridViewName = "FundManageViewPanel_gvCoverInfo";
            this.gvCoverInfo.IsCustomSort = false;
            this.gvCoverInfo.Name = "gvCoverInfo";
            this.gvCoverInfo.OFindControlView = null;
            this.gvCoverInfo.OptionsSelection.MultiSelect = false;
            this.gvCoverInfo.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gvCoverInfo.OptionsView.ShowFooter = true;
            this.gvCoverInfo.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gvCoverInfo.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gvCoverInfo.RefreshDataAction = null;
            this.gvCoverInfo.CustomSummaryCalculate += new CustomSummaryEventHandler(this.gvCoverInfo_CustomSummaryCalculate);
            // 
            // oSplitContainer1
            // 
            this.oSplitContainer1._minSize = 40;
            this.oSplitContainer1.Cursor = Cursors.Default;
            this.oSplitContainer1.Dock = DockStyle.Fill;
            this.oSplitContainer1.DoubleBuffered = true;
            this.oSplitContainer1.Location = new Point(0, 0);
            this.oSplitContainer1.Name = "oSplitContainer1";
            this.oSplitContainer1.Orientation = Orientation.Horizontal;
            // 
            // oSplitContainer1.Panel1
            // 
            this.oSplitContainer1.Panel1.Controls.Add(this.gcFundInfo);
            this.oSplitContainer1.Panel1.Controls.Add(this.pnlTop);
            // 
            // oSplitContainer1.Panel2
            // 
            this.oSplitContainer1.Panel2.Controls.Add(this.pnlBottom);
            this.oSplitContainer1.Panel2.Controls.Add(this.oTabControl1);
            this.oSplitContainer1.percentPanel1 = 0.33D;
            this.oSplitContainer1.Size = new Size(707, 440);
            this.oSplitContainer1.SpliterPanelState = HSUCF.Controls.SplitContainer.hsSpliterPanelState.Panel1;
            this.oSplitContainer1.SplitterDistance = 220;
            this.oSplitContainer1.SplitterWidth = 2;
            this.oSplitContainer1.TabIndex = 20;
            // 
            // gcFundInfo
            // 
            this.gcFundInfo.Dock = DockStyle.Fill;
            this.gcFundInfo.Location = new Point(0, 40);
            this.gcFundInfo.MainView = this.gvFundInfo;
            this.gcFundInfo.Name = "gcFundInfo";
            this.gcFundInfo.Size = new Size(707, 180);
            this.gcFundInfo.TabIndex = 15;
            this.gcFundInfo.UseDisabledStatePainter = false;
            this.gcFundInfo.ViewCollection.AddRange(new BaseView[] {
            this.gvFundInfo});
            // 
            // gvFundInfo
            // 
            this.gvFundInfo.GridControl = this.gcFundInfo;
            this.gvFundInfo.GridViewName = "FundManageViewPanel_gvFundInfo";
            this.gvFundInfo.IsCustomSort = false;
            this.gvFundInfo.Name = "gvFundInfo";
            this.gvFundInfo.OFindControlView = null;
            this.gvFundInfo.OptionsSelection.MultiSelect = false;
            this.gvFundInfo.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gvFundInfo.OptionsView.ShowFooter = true;
            this.gvFundInfo.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gvFundInfo.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gvFundInfo.RefreshDataAction = null;
            this.gvFundInfo.RowCellStyle += new RowCellStyleEventHandler(this.gvFundInfo_RowCellStyle);
            this.gvFundInfo.CustomSummaryCalculate += new CustomSummaryEventHandler(this.gvFundInfo_CustomSummaryCalculate);
            this.gvFundInfo.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gvFundInfo_FocusedRowChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColorStyle = PnlBackColorEnum.ToolBar;
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Controls.Add(this.oSeparateLabel2);
            this.pnlTop.Controls.Add(this.btnCover);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(707, 40);
            this.pnlTop.TabIndex = 16;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnRefresh.ButtonStyle = OButtonStyle.Refresh;
            this.btnRefresh.Location = new Point(663, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(32, 28);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // oSeparateLabel2
            // 
            this.oSeparateLabel2.Dock = DockStyle.Bottom;
            this.oSeparateLabel2.Location = new Point(0, 39);
            this.oSeparateLabel2.Name = "oSeparateLabel2";
            this.oSeparateLabel2.SeparateLine3 = OBorderColorStyle.Separate;
            this.oSeparateLabel2.Size = new Size(707, 1);
            this.oSeparateLabel2.TabIndex = 17;
            this.oSeparateLabel2.UseBorderColorStyle = true;
            // 
            // btnCover
            // 
            this.btnCover.ButtonStyleEx = FlatButtonStyleEx.Blue;
            this.btnCover.Font = new Font("微软雅黑", 10F);
            this.btnCover.Location = new Point(15, 5);
            this.btnCover.Name = "btnCover";
            this.btnCover.Size = new Size(75, 30);
            this.btnCover.TabIndex = 1;
            this.btnCover.Text = "有风险";
            this.btnCover.Click += new EventHandler(this.btnCover_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColorStyle = PnlBackColorEnum.ToolBar;
            this.pnlBottom.Controls.Add(this.btnBacktrack);
            this.pnlBottom.Controls.Add(this.OSeparateLabel1);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 180);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(707, 38);
            this.pnlBottom.TabIndex = 22;
            // 
            // btnBacktrack
            // 
            this.btnBacktrack.ButtonStyleEx = FlatButtonStyleEx.Gray;
            this.btnBacktrack.Font = new Font("微软雅黑", 9F);
            this.btnBacktrack.Location = new Point(15, 5);
            this.btnBacktrack.Name = "btnBacktrack";
            this.btnBacktrack.Size = new Size(77, 28);
            this.btnBacktrack.TabIndex = 17;
            this.btnBacktrack.Text = "冲正回退";
            this.btnBacktrack.Click += new EventHandler(this.btnBacktrack_Click);
            // 
            // OSeparateLabel1
            // 
            this.OSeparateLabel1.Dock = DockStyle.Top;
            this.OSeparateLabel1.Location = new Point(0, 0);
            this.OSeparateLabel1.Name = "OSeparateLabel1";
            this.OSeparateLabel1.SeparateLine3 = OBorderColorStyle.Separate;
            this.OSeparateLabel1.Size = new Size(707, 1);
            this.OSeparateLabel1.TabIndex = 16;
            this.OSeparateLabel1.UseBorderColorStyle = true;
            // 
            // FundManageViewPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.oSplitContainer1);
            this.Name = "FundManageViewPanel";
            this.Size = new Size(707, 440);
            ((System.ComponentModel.ISupportInitialize)(this.oTabControl1)).EndInit();
            this.oTabControl1.ResumeLayout(false);
            this.tabCover.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcCoverInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCoverInfo)).EndInit();
            this.oSplitContainer1.Panel1.ResumeLayout(false);
            this.oSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).EndInit();
            this.oSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcFundInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFundInfo)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
