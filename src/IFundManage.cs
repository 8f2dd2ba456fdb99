using System.Collections.Generic;

namespace O.Menu.Manage.FundManage 
{
    /// <summary>
    /// 展现层接口
    /// </summary>
    public interface IFundManagePresenter
    {
        /// <summary>
        /// 查询资金信息
        /// </summary>
        void QueryFundInfo();

        /// <summary>
        /// 查询补仓信息
        /// </summary>
        /// <param name="fundId"></param>
        void QueryCoverCurrentInfo(int fundId);

        /// <summary>
        /// 新增补仓
        /// </summary>
        /// <param name="setInfo"></param>
        void AddCoverInfo(CoverCurrentSetEntity setInfo);

        /// <summary>
        /// 补仓流水回溯
        /// </summary>
        /// <param name="entity"></param>
        void BacktrackCoverInfo(CoverCurrentInfoEntity entity);
    }

    /// <summary>
    /// 资金管理视图
    /// </summary>
    public interface IFundManageView 
    {
        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="ex"></param>
        void OnError(System.Exception ex);

        /// <summary>
        /// 资金信息
        /// </summary>
        /// <param name="entities"></param>
        void FundInfoQueryCompleted(List<StructFundInfoEntity> entities);

        /// <summary>
        /// 补仓信息
        /// </summary>
        /// <param name="entities"></param>
        void CoverInfoQueryCompleted(List<CoverCurrentInfoEntity> entities);
    }
}
