/*
 * Holds one row of structured-product data for a grid: id, establishment date, size, net assets,
 * unit value, top-up line, accumulated top-ups and tranche amounts. Attributes set each column's
 * title, width, number format, color and bold font. The name comes from FundCache, which looks up
 * the fund by FundId from the client cache reader in GContext. RiskTips derives a text level by
 * comparing Nav with ActivePrice. Set values are stored as given, and only FundName, RiskTips and
 * EstablishDateDisplay are computed.
 */
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using O.BizControl.GridControls;
using O.Common.Public;
using System.ComponentModel;
using O.Common.Skin;


namespace O.Menu.Manage.FundManage
{
    /// <summary>
    /// 结构化产品信息
    /// </summary>
    public class StructFundInfoEntity
    {
        IFundCache _fundCache = null;
        /// <summary>
        /// 产品编号缓存
        /// </summary>
        [Browsable(false)]
        public IFundCache FundCache
        {
            get
            {
                // Looks up again while the held entry is null or reports IsNull, so a miss is
                // retried on the next read. A found entry is kept even if FundId changes
                // afterward.
                if (_fundCache == null || _fundCache.IsNull())
                {
                    _fundCache = GContext.Get<IClientCacheReader>().Fund.GetPK(FundId, false);
                }
                return _fundCache;
            }
        }

        int _fundId;
        /// <summary>
        /// 产品编号
        /// </summary>
        [Browsable(false)]
        public int FundId
        {
            get { return _fundId; }
            set { _fundId = value; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        [ColumnWidth(120)]
        [DisplayName("产品名称")]
        public string FundName
        {
            // Reads the name straight from the cache entry with no IsNull guard. For an unknown
            // FundId, the result depends on what the cache returns.
            get { return FundCache.FundName; }
        }



        /// <summary>
        /// 风险提示
        /// </summary>
        [DisplayName("风险提示")]
        [ColumnWidth(110)]
        public string RiskTips
        {
            get
            {
                // Three bands by unit value against the top-up line. With ActivePrice 1.00: Nav
                // 0.98 gives the danger hint, 1.03 gives the warning, and 1.06 gives the hint to
                // keep watching.
                if (Nav <= ActivePrice)
                {
                    // Equality counts as danger: a Nav of exactly 1.00 against a line of 1.00
                    // lands here. With an ActivePrice of 0, any Nav at or below zero also lands
                    // here.
                    return "危险";
                }
                else if (Nav > ActivePrice && Nav <= 1.05 * ActivePrice)
                {
                    // The upper bound is 5% above the line, so with ActivePrice 2.00 the warning
                    // covers Nav above 2.00 up to 2.10.
                    return "警告";
                }

                // Also reached when Nav or ActivePrice is NaN, because every comparison with NaN
                // is false and both earlier tests fail.
                return "持续关注";
            }
        }


        /// <summary>
        /// Stored as an eight-digit int and shown only through EstablishDateDisplay.
        /// </summary>
        int _establishDate;

        /// <summary>
        /// 成立日期
        /// </summary>
        [Browsable(false)]
        public int EstablishDate
        {
            get { return _establishDate; }
            set { _establishDate = value; }
        }

        /// <summary>
        /// 成立日期显示
        /// </summary>
        [DisplayName("成立日期")]
        [ColumnWidth(110)]
        public string EstablishDateDisplay
        {
            // Uses the same digit-grouping format as the record entity, so 12345678 shows as
            // "1234-56-78".
            get { return EstablishDate.ToString("0000-00-00"); }
        }

        double _fundSize;
        /// <summary>
        /// 成立规模
        /// </summary>
        [DisplayName("成立规模")]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N2}", RoundMode.Round)]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionBalance, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        [ColumnWidth(120)]
        [ColumnFont(true)]
        public double FundSize
        {
            get { return _fundSize; }
            set { _fundSize = value; }
        }

        /// <summary>
        /// Shown with two decimals and thousand separators, like the other money columns.
        /// </summary>
        double _netValue;
        /// <summary>
        /// 净值
        /// </summary>
        [ColumnFont(true)]
        [DisplayName("净资产")]
        [ColumnWidth(100)]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N2}", RoundMode.Round)]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionBalance, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        public double NetValue
        {
            get { return _netValue; }
            set { _netValue = value; }
        }

        /// <summary>
        /// Formatted to four decimals, unlike the two-decimal money columns. RiskTips compares the
        /// stored double, not the rounded text shown in the grid.
        /// </summary>
        double _nav;
        /// <summary>
        /// 单位净值
        /// </summary>
        [ColumnWidth(80)]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N4}", RoundMode.Round)]
        [ColumnFont(true)]
        [DisplayName("单位净值")]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionBalance, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        public double Nav
        {
            get { return _nav; }
            set { _nav = value; }
        }

        /// <summary>
        /// The threshold that RiskTips compares Nav against. It is the one column drawn with the
        /// TransactionWarnConfirm foreground color, while the others use TransactionBalance.
        /// </summary>
        double _activePrice;
        /// <summary>
        /// 起点价格
        /// </summary>
        [DisplayName("补仓线")]
        [ColumnWidth(100)]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N2}", RoundMode.Round)]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionWarnConfirm, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        [ColumnFont(true)]
        public double ActivePrice
        {
            get { return _activePrice; }
            set { _activePrice = value; }

        }

        /// <summary>
        /// A stored total as given by the caller. Nothing here adds up the individual top-up
        /// records.
        /// </summary>
        double _repayBaldebt;
        /// <summary>
        /// 累计补仓金额
        /// </summary>
        [ColumnFont(true)]
        [DisplayName("累计补仓金额")]
        [ColumnWidth(120)]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N2}", RoundMode.Round)]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionBalance, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        public double RepayBaldebt
        {
            get { return _repayBaldebt; }
            set { _repayBaldebt = value; }
        }

        double _initialInvestment;
        /// <summary>
        /// 优先级资金
        /// </summary>
        [DisplayName("优先级资金")]
        [ColumnFont(true)]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N2}", RoundMode.Round)]
        [ColumnWidth(120)]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionBalance, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        public double InitialInvestment
        {
            get { return _initialInvestment; }
            set { _initialInvestment = value; }
        }

        double _classifyMoney;
        /// <summary>
        /// 夹层资金
        /// </summary>
        [ColumnWidth(120)]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionBalance, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        [ColumnFont(true)]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N2}", RoundMode.Round)]
        [DisplayName("夹层资金")]
        public double ClassifyMoney
        {
            get { return _classifyMoney; }
            set { _classifyMoney = value; }
        }

        /// <summary>
        /// Hidden from the browsable columns and not read by any computed property in this class.
        /// </summary>
        double _fundShare;

        /// <summary>
        /// 份额
        /// </summary>
        [Browsable(false)]
        public double FundShare
        {
            get { return _fundShare; }
            set { _fundShare = value; }
        }
       


    }
}
