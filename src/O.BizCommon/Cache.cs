/*
 * Contracts for the client cache: a reader exposes one keyed table for operators and one for
 * funds, and each record returned from a table offers IsNull() alongside its name.
 */
namespace O.BizCommon.Cache
{
    /// <summary>
    /// 客户端缓存
    /// </summary>
    public interface IClientCacheReader
    {
        ICacheTable<IOperatorCache> Operator { get; }
        ICacheTable<IFundCache> Fund { get; }
    }

    /// <summary>
    /// 缓存表:按主键取记录,没有该主键时返回 IsNull() 为真的记录
    /// </summary>
    public interface ICacheTable<T>
    {
        T GetPK(int key, bool reload);
    }

    public interface IOperatorCache
    {
        bool IsNull();
        string OperatorName { get; }
    }

    public interface IFundCache
    {
        bool IsNull();
        string FundName { get; }
    }
}
