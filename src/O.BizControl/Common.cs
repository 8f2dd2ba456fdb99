/*
 * Declares one error-node value, 服务端 = 2, and the capital-account entity carrying an id, number
 * and name.
 */
namespace O.BizControl.Common
{
    /// <summary>
    /// 出错节点
    /// </summary>
    public enum SmartNode
    {
        服务端 = 2
    }

    /// <summary>
    /// 资金账号
    /// </summary>
    public class CapitalAccountEntity
    {
        public int CapitalAccountId { get; set; }
        public string CapitalAccountNo { get; set; }
        public string CapitalAccountName { get; set; }
    }
}
