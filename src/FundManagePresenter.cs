/*
 * Connects the fund-manage view to DataService. The two queries run through the AsyncManager and
 * hand their lists back to view callbacks via CallView. Adding and backtracking top-ups call the
 * service directly on the caller's thread. Errors from async work go to the view's OnError, which
 * is given to the AsyncManager in the constructor.
 */
using System.Collections.Generic;
using O.Common.Thread;
using O.Common.GlobalContext;


namespace O.Menu.Manage.FundManage
{
    public class FundManagePresenter : IFundManagePresenter
    {
        IFundManageView _view;
        AsyncManager _async;
        DataService _service;
        public FundManagePresenter(IFundManageView view)
        {
            _view = view;
            _service = new DataService();
            // The AsyncManager must exist before any query call, since both queries go through it.
            _async = new AsyncManager(_view.OnError);
        }

        #region IFundManagePresenter 成员

        public void QueryFundInfo()
        {
            //重复检查
            if (_async.IsRunning(QueryFundInfoInner))
            {
                GContext.Get<ILogManager>().LogMenu_Warn("OMaster.BizComponent", "结构化产品信息正在查询中,请稍候！");
                return;
            }

            // Starts the structured-product query in the background; its result reaches the view
            // through FundInfoQueryCompleted.
            _async.BeginInvoke(QueryFundInfoInner);

        }

        private void QueryFundInfoInner(AsyncContext context)
        {
            List<StructFundInfoEntity> pageData = this._service.StructFundQuery();
            _async.CallView<List<StructFundInfoEntity>>(_view.FundInfoQueryCompleted, pageData);
        }

        public void QueryCoverCurrentInfo(int fundId)
        {
            //重复检查
            if (_async.IsRunning<int>(QueryCoverCurrentInfoInner))
            {
                GContext.Get<ILogManager>().LogMenu_Warn("OMaster.BizComponent", "补仓记录正在查询中,请稍候！");
                return;
            }

            _async.BeginInvoke<int>(QueryCoverCurrentInfoInner,fundId);
 
        }

        private void QueryCoverCurrentInfoInner(AsyncContext context, int fundId)
        {
            List<CoverCurrentInfoEntity> pageData = this._service.CoverCurrentQuery(fundId);
            // Hands the list to the view callback through the AsyncManager instead of calling the
            // view directly from the background work.
            _async.CallView<List<CoverCurrentInfoEntity>>(_view.CoverInfoQueryCompleted, pageData);

        }


        public void AddCoverInfo(CoverCurrentSetEntity setInfo)
        {
            // Runs synchronously, and nothing here re-queries or refreshes the view afterward.
            this._service.AddCoverCurrent(setInfo);
        }

        public void BacktrackCoverInfo(CoverCurrentInfoEntity entity)
        {
            this._service.BacktrackCoverCurrent(entity);
        }

        #endregion
    }
}
