/*
 * Module positions step by 10000, so adding a node such as 2 yields codes like 1010002; there is
 * also one failure message.
 */
namespace O.Menu.Manage.Common
{
    /// <summary>
    /// 模块位置,与节点相加成错误码
    /// </summary>
    public enum ModulePosition
    {
        资金账号查询 = 1010000,
        补仓操作 = 1020000,
        结构化产品信息查询 = 1030000,
        补仓流水查询 = 1040000,
        补仓流水回溯 = 1050000
    }

    public static class Message
    {
        public const string QueryCapitalAccountFail = "查询资金账号失败";
    }
}
