/*
 * A fund drop-down holding at most one entry: RefreshData looks FundID up in the fund table of the
 * registered client cache and shows its name, or empties the list when the cache entry reports
 * IsNull.
 */
using System;
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;

namespace O.BizControl
{
    /// <summary>
    /// 产品下拉框:从产品缓存载入 FundID 所指的产品,Value 为产品编号,缓存中没有该产品时为空串
    /// </summary>
    public class ComboFund : OLabelComboBox, IHSValidate
    {
        public int FundID { get; set; }

        public int? CompanyID { get; set; }

        public string MarketLimit { get; set; }

        public event EventHandler<HSValidatingEventArgs> HSValidating;

        public void RefreshData()
        {
            IFundCache fund = GContext.Get<IClientCacheReader>().Fund.GetPK(FundID, false);
            KeyName = "FundId";
            VisibleColumnNames = "FundName";
            // KeyName and VisibleColumnNames are set before DataSource, so the new items are built
            // with them.
            DataSource = fund.IsNull() ? new object[0] : new[] { new { FundId = FundID, fund.FundName } };
            ItemIndex = fund.IsNull() ? -1 : 0;
        }

        public void OnHSValidating(HSValidatingEventArgs e)
        {
            HSValidating?.Invoke(this, e);
        }
    }
}
