/*
 * Holds one top-up record row for a grid: business date, serial number, operator number, amount
 * and remark. Attributes on the properties set each column's title, width, number format, color
 * and font. The operator's name is not stored. OperatorName reads it through OperatorCache, which
 * looks up the operator by OperatorNo from the client cache reader held in GContext. Properties
 * marked Browsable(false) are kept out of the browsable columns, and the date column shows
 * BusinessDate reformatted as text.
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
    /// 补仓记录信息
    /// </summary>
    public class CoverCurrentInfoEntity
    {
        IOperatorCache _operatorCache = null;

        /// <summary>
        /// 操作员缓存
        /// </summary>
        [Browsable(false)]
        public IOperatorCache OperatorCache
        {
            get
            {
                // Looks up again whenever the held entry is null or reports IsNull, so a miss is
                // not kept. A found entry is kept even if OperatorNo changes later.
                if (_operatorCache == null || _operatorCache.IsNull())
                {
                    _operatorCache = GContext.Get<IClientCacheReader>().Operator.GetPK(OperatorNo, false);
                }
                return _operatorCache;
            }
        }

        int _businessDate;
        /// <summary>
        /// 业务发生日期
        /// </summary>
        [Browsable(false)]
        public int BusinessDate
        {
            get { return _businessDate; }
            set { _businessDate = value; }
        }

        int _serialNo;
        /// <summary>
        /// 流水号
        /// </summary>
        [Browsable(false)]
        public int SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

        /// <summary>
        /// 操作日期显示
        /// </summary>
        [DisplayName("操作日期")]
        [ColumnWidth(120)]
        public string EstablishDateDisplay
        {
            // BusinessDate is an int of eight digits; the custom format inserts literal hyphens,
            // so 12345678 becomes "1234-56-78", and 0 becomes "0000-00-00".
            get { return BusinessDate.ToString("0000-00-00"); }
        }

        int _operatorNo;
        /// <summary>
        /// 操作员编号
        /// </summary>
        [Browsable(false)]
        public int OperatorNo
        {
            get { return _operatorNo; }
            set { _operatorNo = value; }
        }

        /// <summary>
        /// 操作员名称
        /// </summary>
        [DisplayName("操作员")]
        [ColumnWidth(120)]
        public string OperatorName
        {
            get
            {
                // Gives an empty name instead of throwing when no operator matches OperatorNo.
                if (OperatorCache==null || OperatorCache.IsNull()) return string.Empty;
                return OperatorCache.OperatorName;
            }
        }

        double _occurBalance;
        /// <summary>
        /// 补仓金额
        /// </summary>
        [DisplayName("补仓金额")]
        [ColumnWidth(100)]
        [CellNumberDisplayFormat(NumberDisplayFormat.ThousandMoney, "{0:N2}", RoundMode.Round)]
        [ColumnColor(OSkinManager.ColorSetEnum.TransactionBalance, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background, OSkinManager.ColorSetEnum.Background)]
        [ColumnFont(true)]
        public double OccurBalance
        {
            // Shown rounded to two decimals with thousand separators, in bold.
            get { return _occurBalance; }
            set { _occurBalance = value; }
        }

        string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnWidth(200)]
        [DisplayName("备注")]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

    }
}
