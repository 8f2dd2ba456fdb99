/*
 * Defines the three risk-control status strings: OK, warning, and top-up required.
 */
namespace O.Menu.Manage.FundManage
{
    public class Const
    {
        #region "风险参数控制(登录交易)"
        public const string CNS_RISK_OK = "OK";
        public const string CNS_RISK_预警 = "预警";
        public const string CNS_RISK_补仓 = "补仓";
        #endregion
    }

}
