/*
 * xUnit tests drive the fund top-up screen through the Screen helper against the in-process back
 * office: they open the screen, focus grid rows, click buttons, set message-box answers before the
 * click that raises them, and fill the top-up dialog from an OnShown handler. They then check the
 * bound fund and cover lists, the column footers and the recorded messages. Several tests first
 * change back-office state directly through TopUp or a reversal call, so the screen only sees the
 * change after a reload. Two tests call FundManagePresenter with a recording view, and the last
 * two check the entity's risk bands and date text and the unit formatting of amounts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using O.BizControl;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.Common.LogicServiceOP;
using O.Common.Public;
using O.Menu.Manage.FundManage;
using Xunit;

namespace FundManage.Tests
{
    public class FundManageTests
    {
        /// <summary>
        /// Dates are compared as yyyy-MM-dd text, the form EstablishDateDisplay gives, so a cover
        /// recorded during the test must show today's date.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        /// <summary>
        /// Tops a fund up through the back-office function itself, not through the screen, with
        /// AdjustFlag '0' and CapitalAccountId left at 0; the -1 timeout is ignored by the
        /// in-process LSFunction.Call.
        /// </summary>
        static void TopUp(int fundId, double amount) =>
            GContext.Get<LSControllerOP>().LS_证券投资管理_结构化产品补仓.Call(
                new LSINPUT_证券投资管理_结构化产品补仓 { FundId = fundId, AdjustFlag = '0', DealBaldebt = amount }, -1);

        [Fact]
        public void OpeningShowsFundsRiskTipsTotalsAndTheFocusedFundsHistory()
        {
            using (var screen = new Screen())
            {
                Assert.Equal("资金补仓", screen.Main.Text);
                Assert.Equal(new[] { "稳健增利1号", "恒信分级2号", "远航结构化3号" }, screen.Funds.Select(f => f.FundName));
                Assert.Equal(new[] { "危险", "警告", "持续关注" }, screen.Funds.Select(f => f.RiskTips));
                Assert.Null(screen.FundView.Columns["FundId"]);
                // FormattedValue runs the grid's CellFormatting, so this checks the column's
                // display format, not the raw double.
                Assert.Equal("100,000,000.00", Screen.Grid(screen.Field<Control>("gcFundInfo")).Rows[0].Cells[3].FormattedValue);
                // FundName has no summary, so its footer is empty; the RepayBaldebt total of
                // 1,500,000 is all the first fund's, the same as the sum of its two covers below.
                string[] footers = { "FundName", "FundSize", "NetValue", "RepayBaldebt", "InitialInvestment", "ClassifyMoney" };
                Assert.Equal(new[] { "", "350,000,000.00", "384,500,000.00", "1,500,000.00", "225,000,000.00", "80,000,000.00" },
                    footers.Select(c => screen.FundView.Columns[c].SummaryText));

                // The first fund is focused on opening, so its covers are the ones loaded.
                Assert.Equal(new[] { "2026-11-20", "2026-12-05" }, screen.Covers.Select(c => c.EstablishDateDisplay));
                Assert.Equal(new[] { "王磊", "李娜" }, screen.Covers.Select(c => c.OperatorName));
                Assert.Equal("1,500,000.00", screen.CoverView.Columns["OccurBalance"].SummaryText);
                Assert.Equal("", screen.CoverView.Columns["OperatorName"].SummaryText);
            }
        }

        [Fact]
        public void SwitchingFundsLoadsTheirHistory()
        {
            using (var screen = new Screen())
            {
                // Focusing the second fund reloads the covers; with zero rows the Sum footer is 0,
                // formatted as 0.00, not empty.
                screen.Focus("gcFundInfo", 1);
                Screen.Wait(() => screen.Covers.Count == 0);
                Assert.Equal("0.00", screen.CoverView.Columns["OccurBalance"].SummaryText);

                screen.Focus("gcFundInfo", 0);
                Screen.Wait(() => screen.Covers.Count == 2);
            }
        }

        [Fact]
        public void RefreshButtonAndTheHostsF5ShowTheBackOfficesChanges()
        {
            using (var screen = new Screen())
            {
                // The second fund starts at 0, so after btnRefresh its RepayBaldebt is this 100
                // alone.
                TopUp(102, 100);
                screen.Click("btnRefresh");
                Screen.Wait(() => screen.Funds[1].RepayBaldebt == 100);

                TopUp(101, 200);
                // F5 is sent through Control.OnKeyDown by reflection, as a key press on the main
                // form; it reloads both lists.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(screen.Main, new object[] { new KeyEventArgs(Keys.F5) });
                Screen.Wait(() => screen.Covers.Count == 3);
                // 1,500,000 + 200 = 1,500,200 for the first fund, and the footer adds the second
                // fund's 100: 1,500,300.
                Assert.Equal(1500200, screen.Funds[0].RepayBaldebt);
                Assert.Equal("1,500,300.00", screen.FundView.Columns["RepayBaldebt"].SummaryText);
            }
        }

        [Fact]
        public void TopUpThroughTheDialogRecordsTheProposedAmount()
        {
            using (var screen = new Screen())
            {
                // The handler is set up before btnCover is clicked because the dialog opens
                // modally from that click and is filled and confirmed from inside it.
                Screen.OnShown<PositionCoverDialog>(dialog =>
                {
                    // The proposed 2,000,000 shows as 200.00万, and the fund's net value of
                    // 93,000,000 as 9300.00万.
                    Assert.Equal(2000000m, Screen.Get<OLabelNumericUpDown>(dialog, "numCoverCaptital").Value);
                    Assert.Equal("200.00万", Screen.Get<OLabel>(dialog, "lblCoverCaptital").Text);
                    Assert.Equal("9300.00万", Screen.Get<OLabel>(dialog, "lblNetValue").Text);
                    Assert.Equal("101", Screen.Get<ComboFund>(dialog, "cmbFund").Value);
                    Screen.Get<OMemoEdit>(dialog, "oRemark").Text = "跌破补仓线";
                    Screen.Get<OFlatButton>(dialog, "btnOK").PerformClick();
                    // With oCheckBox1 left unticked the dialog sends AdjustFlag '0' and
                    // CapitalAccountId 0.
                    Assert.Equal(new object[] { '0', 0 }, new object[] { dialog.CoverCurrentInfo.AdjustFlag, dialog.CoverCurrentInfo.CapitalAccountId });
                });
                screen.Click("btnCover");

                Screen.Wait(() => screen.Covers.Count == 3);
                CoverCurrentInfoEntity added = screen.Covers[2];
                Assert.Equal(new object[] { Today, "王磊", 2000000.0, "跌破补仓线" },
                    new object[] { added.EstablishDateDisplay, added.OperatorName, added.OccurBalance, added.Remark });
                // 1,500,000 + 2,000,000 = 3,500,000; Nav is a computed double, so it is compared
                // to six decimal places.
                Assert.Equal(3500000, screen.Funds[0].RepayBaldebt);
                Assert.Equal(0.95, screen.Funds[0].Nav, 6);
            }
        }

        [Fact]
        public void TopUpThroughAChosenCapitalAccountOfTheFund()
        {
            using (var screen = new Screen())
            {
                Screen.OnShown<PositionCoverDialog>(dialog =>
                {
                    var accounts = Screen.Get<OLabelComboBox>(dialog, "cmbCapitalAcc");
                    // The account combo starts with nothing chosen; its items show account number
                    // then name, and Value gives the chosen row's CapitalAccountId, 2 for the
                    // second.
                    Assert.Equal("", accounts.Value);
                    Assert.Equal(new object[] { "3101000101 稳健增利1号主账户", "3101000102 稳健增利1号备付账户" },
                        accounts.Controls.OfType<ComboBox>().Single().Items.Cast<object>());
                    Screen.Get<OCheckBox>(dialog, "oCheckBox1").Checked = true;
                    accounts.ItemIndex = 1;
                    Assert.Equal("2", accounts.Value);
                    Screen.Get<OMemoEdit>(dialog, "oRemark").Text = "备付账户补仓";
                    Screen.Get<OFlatButton>(dialog, "btnOK").PerformClick();
                    CoverCurrentSetEntity set = dialog.CoverCurrentInfo;
                    // With the box ticked the dialog sends AdjustFlag '1' and the chosen account,
                    // which the back office accepts because the account belongs to fund 101.
                    Assert.Equal(new object[] { 101, '1', 2, 2000000.0, "备付账户补仓" },
                        new object[] { set.FundId, set.AdjustFlag, set.CapitalAccountId, set.DealBaldebt, set.Remark });
                });
                screen.Click("btnCover");
                Screen.Wait(() => screen.Covers.Count == 3);
            }
        }

        [Fact]
        public void TheDialogStaysOpenOnAZeroAmountOrAFundMissingFromTheCache()
        {
            using (var screen = new Screen())
            {
                // 恒信分级2号 stands above its top-up line, so the dialog proposes 0
                screen.Focus("gcFundInfo", 1);
                Screen.Wait(() => screen.Covers.Count == 0);
                Screen.OnShown<PositionCoverDialog>(dialog =>
                {
                    Assert.Equal(0m, Screen.Get<OLabelNumericUpDown>(dialog, "numCoverCaptital").Value);
                    // OK dismisses the warning; the dialog must stay open with DialogResult None,
                    // so the handler cancels it itself to let ShowDialog return.
                    screen.Answer(DialogResult.OK);
                    Screen.Get<OFlatButton>(dialog, "btnOK").PerformClick();
                    Assert.True(dialog.Visible);
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                    dialog.DialogResult = DialogResult.Cancel;
                });
                screen.Click("btnCover");

                // Fund 999 is not in the dialog's fund cache, so OK must refuse with the
                // empty-fund message even though the amount is set.
                var unknown = new StructFundInfoEntity { FundId = 999, ActivePrice = 1, Nav = 0.9, FundShare = 1000 };
                using (var dialog = new PositionCoverDialog(unknown))
                {
                    Screen.OnShown<PositionCoverDialog>(d =>
                    {
                        screen.Answer(DialogResult.OK);
                        Screen.Get<OFlatButton>(d, "btnOK").PerformClick();
                        d.DialogResult = DialogResult.Cancel;
                    });
                    Assert.Equal(DialogResult.Cancel, dialog.ShowDialog(screen.Main));
                }
                // Both warnings in order, zero amount first; nothing was sent, so the second
                // fund's RepayBaldebt is still 0.
                Assert.Equal(new[] { "分红金额不能为零或空", "分红产品不能为空" }, screen.Messages);
                Assert.Equal(0, screen.Funds[1].RepayBaldebt);
            }
        }

        [Fact]
        public void ARejectedTopUpReachesTheUserWithTheBackOfficesErrorInfo()
        {
            using (var screen = new Screen())
            {
                Screen.OnShown<PositionCoverDialog>(dialog =>
                {
                    // Ticking the box without choosing an account sends CapitalAccountId 0, which
                    // the back office refuses; the refusal comes out of the click as an OException
                    // carrying the back office's text and error number.
                    Screen.Get<OCheckBox>(dialog, "oCheckBox1").Checked = true;
                    Screen.Get<OFlatButton>(dialog, "btnOK").PerformClick();
                });
                var error = Assert.Throws<OException>(() => screen.Click("btnCover"));
                Assert.Equal("资金账号[0]不属于产品[稳健增利1号]", error.Message);
                Assert.Equal(1020002, error.Code);

                screen.Answer(DialogResult.OK);
                OMsgBoxUtility.ShowException(screen.Main, error);
                // ShowException shows the message, then a line with the error code.
                Assert.Equal("资金账号[0]不属于产品[稳健增利1号]\r\n错误码: 1020002", screen.Messages.Single());
            }
        }

        [Fact]
        public void ReversingATopUpAsksFirstAndTakesItBackOut()
        {
            using (var screen = new Screen())
            {
                screen.Focus("gcCoverInfo", 1);
                // Answering No to the confirmation must leave the second cover at 500,000.
                screen.Answer(DialogResult.No);
                screen.Click("btnBacktrack");
                Screen.Settle();
                Assert.Equal(500000, screen.Covers[1].OccurBalance);

                // Yes confirms and OK dismisses the success message; the reversal zeroes the cover
                // and takes it off the fund: 1,500,000 - 500,000 = 1,000,000 repaid and 93,000,000
                // - 500,000 net value.
                screen.Answer(DialogResult.Yes, DialogResult.OK);
                screen.Click("btnBacktrack");
                Screen.Wait(() => screen.Covers[1].OccurBalance == 0);
                Assert.Equal(1000000, screen.Funds[0].RepayBaldebt);
                Assert.Equal(93000000 - 500000, screen.Funds[0].NetValue);

                screen.Answer(DialogResult.OK);
                screen.Click("btnBacktrack");
                // The third try, on the now-zero cover, is refused before any confirmation, so
                // only the last notice follows the two confirmations and the success message.
                Assert.Equal(new[] { "确定要执行资管回退吗?", "确定要执行资管回退吗?", "资管回退成功!", "未冲正的资管，无需回退!" }, screen.Messages);
            }
        }

        [Fact]
        public void ABackOfficeRejectionOfAReversalIsShown()
        {
            using (var screen = new Screen())
            {
                // Reversing the cover directly first leaves the screen showing it unreversed, so
                // the screen asks, sends the reversal, and the back office refuses it.
                GContext.Get<LSControllerOP>().LS_证券投资管理_结构化产品补仓回溯.Call(
                    new LSINPUT_证券投资管理_结构化产品补仓回溯 { BusinessDate = 20261205, SerialNo = 2 }, -1);
                screen.Focus("gcCoverInfo", 1);
                screen.Answer(DialogResult.Yes, DialogResult.OK);
                screen.Click("btnBacktrack");
                Screen.Wait(() => screen.Messages.Count == 2);
                // The second message is the back office's ErrorInfo followed by the error-code
                // line.
                Assert.Equal("补仓流水[20261205-2]已回溯\r\n错误码: 1050002", screen.Messages[1]);
            }
        }

        class RecordingView : IFundManageView
        {
            /// <summary>
            /// Errors is locked both when added and when the test polls it.
            /// </summary>
            public readonly List<Exception> Errors = new List<Exception>();
            /// <summary>
            /// Stays 0 until FundInfoQueryCompleted runs, which the test waits on.
            /// </summary>
            public int FundsThread;
            public void OnError(Exception ex) { lock (Errors) Errors.Add(ex); }
            public void FundInfoQueryCompleted(List<StructFundInfoEntity> entities) { FundsThread = Thread.CurrentThread.ManagedThreadId; }
            public void CoverInfoQueryCompleted(List<CoverCurrentInfoEntity> entities) { }
        }

        [Fact]
        public void AFailedQueryReachesTheViewsErrorHandler()
        {
            // Only Screen.Register is called and no screen is opened; the cover query for a fund
            // the back office lacks must reach OnError as an OException with the back office's
            // message and code.
            Screen.Register();
            var view = new RecordingView();
            new FundManagePresenter(view).QueryCoverCurrentInfo(999);
            Screen.Wait(() => { lock (view.Errors) return view.Errors.Count == 1; });
            var error = Assert.IsType<OException>(view.Errors[0]);
            Assert.Equal(new object[] { "产品[999]不存在", 1040002 }, new object[] { error.Message, error.Code });
        }

        [Fact]
        public void QueryResultsReachTheViewOnTheUIThread()
        {
            using (new Screen())
            {
                var view = new RecordingView();
                new FundManagePresenter(view).QueryFundInfo();
                Screen.Wait(() => view.FundsThread != 0);
                // With a screen open, the test thread is the UI thread, and the funds result must
                // be delivered on it.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, view.FundsThread);
            }
        }

        [Fact]
        public void AQueryAskedForWhileOneRunsIsOnlyLogged()
        {
            using (var screen = new Screen())
            {
                // Console.Error is process-wide, so it is restored in finally to keep later output
                // out of this StringWriter.
                TextWriter console = Console.Error;
                var log = new StringWriter();
                Console.SetError(log);
                TopUp(101, 1);
                try
                {
                    // The first RefreshView starts the funds query; the second, made while it
                    // runs, is refused with a log line rather than queued.
                    screen.Panel.RefreshView();
                    screen.Panel.RefreshView();
                }
                finally
                {
                    Console.SetError(console);
                }
                Assert.Contains("OMaster.BizComponent: 结构化产品信息正在查询中,请稍候！", log.ToString());
                Screen.Wait(() => screen.Funds[0].RepayBaldebt == 1500001);
                // the refused query does not run later
                TopUp(101, 1);
                // The first reload must have been the only one: RepayBaldebt stays 1,500,001 after
                // the second direct top-up.
                Screen.Settle();
                Assert.Equal(1500001, screen.Funds[0].RepayBaldebt);
            }
        }

        [Fact]
        public void RiskTipsBandsMeetAtTheLineAndAtFivePercentAboveIt()
        {
            // With ActivePrice 1.0, Nav 1.0 and 1.05 each fall in the lower of the two bands they
            // border.
            Assert.Equal(new[] { "危险", "危险", "警告", "警告", "持续关注" },
                new[] { 0.5, 1.0, 1.01, 1.05, 1.06 }.Select(nav => new StructFundInfoEntity { ActivePrice = 1.0, Nav = nav }.RiskTips));
            // EstablishDate is a yyyyMMdd integer.
            Assert.Equal("2023-06-01", new StructFundInfoEntity { EstablishDate = 20230601 }.EstablishDateDisplay);
        }

        [Fact]
        public void AmountsShowInWanAndYiUnits()
        {
            // 240,000,000 / 10^8 = 2.40亿, -2,000,000 / 10^4 = -200.00万 with the sign kept, and
            // 9999.99, under 10,000, shows with no unit.
            Assert.Equal(new[] { "2.40亿", "-200.00万", "9999.99" },
                new[] { 240000000m, -2000000m, 9999.99m }.Select(v => ChineseNumberHelper.DisplayValue(v, DisplayType.DisplayCHNumberUnit, "")));
        }
    }
}
