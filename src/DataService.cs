/*
 * Wraps remote logic-service calls for a fund-management screen: reading a product's capital
 * accounts, adding a 补仓 record, listing structured products, listing a fund's 补仓 records and
 * backtracking one of them. Each method builds an input object, fetches a controller from
 * GContext, calls it and then checks the result. Any result rows are copied into the screen's
 * entity types. Every method raises failures as OException, with a code formed by adding a
 * ModulePosition value to SmartNode.服务端. The class holds no state, so the methods can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using O.BizControl.BaseControl;
using O.BizControl.Common;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.LogicServiceOP;
using O.Common.Public;
using O.Menu.Manage.Common;

namespace O.Menu.Manage.FundManage
{
    /// <summary>
    /// 提供数据操作方法
    /// </summary>
    public class DataService
    {
        #region 通用查询

        /// <summary>
        /// 查询产品的资金账号
        /// </summary>
        public List<CapitalAccountEntity> QueryCapitalAccountInfo(int fundid)
        {
            // Everything inside the try is caught below, including the OException thrown for a
            // null result. It is wrapped again in a new OException with the same code, so callers
            // only ever receive an OException.
            try
            {
                // CompanyId is read from the IAppSession held in the global context, which scopes
                // the query to the current session's company. That session has to be registered in
                // GContext before this method is called.
                var input = new LSINPUT_产品_根据产品查询资金账号()
                {
                    CompanyId = GContext.Get<IAppSession>().CompanyId,
                    FundId = fundid
                };
                // This call goes through LSController rather than LSControllerOP, and its result
                // is enumerated directly, with no ErrorNo check.
                var output = GContext.Get<LSController>().LS_产品_根据产品查询资金账号.Call(input, -1);

                //若调用接口返回为空，则弹出提示窗体提示
                if (output == null)
                {
                    // The code is the sum of the module's position value and the server-node
                    // value, so each method reports its own code.
                    throw new OException((int)ModulePosition.资金账号查询 + (int)SmartNode.服务端, Message.QueryCapitalAccountFail, true);
                }

                // Only the id, number and name are copied. An empty service result gives an empty
                // list rather than an error.
                return output.Select(p => new CapitalAccountEntity()
                {
                    CapitalAccountId = p.CapitalAccountId,
                    CapitalAccountNo = p.CapitalAccountNo,
                    CapitalAccountName = p.CapitalAccountName
                }).ToList();
            }
            catch (Exception ex)
            {
                throw new OException((int)ModulePosition.资金账号查询 + (int)SmartNode.服务端, ex, true);
            }
        }

        #endregion

        #region 补仓

        /// <summary>
        /// 新增补仓
        /// </summary>
        public void AddCoverCurrent(CoverCurrentSetEntity setEntity)
        {
            try
            {
                // All five fields come straight from setEntity. A null setEntity fails here, and
                // that failure is wrapped by the catch below.
                var input = new LSINPUT_证券投资管理_结构化产品补仓()
                {
                    FundId = setEntity.FundId,
                    AdjustFlag = setEntity.AdjustFlag,
                    CapitalAccountId = setEntity.CapitalAccountId,
                    DealBaldebt = setEntity.DealBaldebt,
                    Remark = setEntity.Remark
                };
                var output = GContext.Get<LSControllerOP>().LS_证券投资管理_结构化产品补仓.Call(input, -1);

                //若调用接口返回为空，则弹出提示窗体提示
                if (output == null)
                {
                    throw new OException((int)ModulePosition.补仓操作 + (int)SmartNode.服务端, Message.QueryCapitalAccountFail, true);
                }

                // Any nonzero ErrorNo counts as a failure, and the service's ErrorInfo text
                // becomes the exception message.
                if (output.ErrorNo != 0)
                {
                    throw new OException((int)ModulePosition.补仓操作 + (int)SmartNode.服务端, output.ErrorInfo, true);
                }
            }
            catch (Exception ex)
            {
                throw new OException((int)ModulePosition.补仓操作 + (int)SmartNode.服务端, ex, true);
            }
        }

        /// <summary>
        /// 查询结构化产品信息
        /// </summary>
        public List<StructFundInfoEntity> StructFundQuery()
        {
            try
            {
                // The initializer is empty, so the request carries no filter.
                var input = new LSINPUT_证券投资管理_结构化产品查询()
                {
                };
                var output = GContext.Get<LSControllerOP>().LS_证券投资管理_结构化产品查询.Call(input, -1);

                //若调用接口返回为空，则弹出提示窗体提示
                if (output == null)
                {
                    throw new OException((int)ModulePosition.结构化产品信息查询 + (int)SmartNode.服务端, Message.QueryCapitalAccountFail, true);
                }

                if (output.ErrorNo != 0)
                {
                    throw new OException((int)ModulePosition.结构化产品信息查询 + (int)SmartNode.服务端, output.ErrorInfo, true);
                }

                // FundSize is filled from the service's Jjzgm field. Every other field is copied
                // from the field of the same name.
                return output.Rows.Select(p => new StructFundInfoEntity()
                {
                    FundId = p.FundId,
                    ActivePrice = p.ActivePrice,
                    ClassifyMoney = p.ClassifyMoney,
                    EstablishDate = p.EstablishDate,
                    InitialInvestment = p.InitialInvestment,
                    FundSize = p.Jjzgm,
                    Nav = p.Nav,
                    NetValue = p.NetValue,
                    RepayBaldebt = p.RepayBaldebt,
                    FundShare = p.FundShare
                }).ToList();
            }
            catch (Exception ex)
            {
                throw new OException((int)ModulePosition.结构化产品信息查询 + (int)SmartNode.服务端, ex, true);
            }
        }

        /// <summary>
        /// 查询补仓信息
        /// </summary>
        public List<CoverCurrentInfoEntity> CoverCurrentQuery(int fundId)
        {
            try
            {
                // The records are filtered only by the given fund id.
                var input = new LSINPUT_证券投资管理_补仓流水查询()
                {
                    FundId = fundId
                };
                var output = GContext.Get<LSControllerOP>().LS_证券投资管理_补仓流水查询.Call(input, -1);

                //若调用接口返回为空，则弹出提示窗体提示
                if (output == null)
                {
                    throw new OException((int)ModulePosition.补仓流水查询 + (int)SmartNode.服务端, Message.QueryCapitalAccountFail, true);
                }

                if (output.ErrorNo != 0)
                {
                    throw new OException((int)ModulePosition.补仓流水查询 + (int)SmartNode.服务端, output.ErrorInfo, true);
                }

                // Each row keeps SerialNo and BusinessDate, which BacktrackCoverCurrent later
                // needs to identify a record.
                return output.Rows.Select(p => new CoverCurrentInfoEntity()
                {
                    BusinessDate = p.BusinessDate,
                    OccurBalance = p.OccurBalance,
                    OperatorNo = p.OperatorNo,
                    Remark = p.Remark,
                    SerialNo = p.SerialNo
                }).ToList();
            }
            catch (Exception ex)
            {
                throw new OException((int)ModulePosition.补仓流水查询 + (int)SmartNode.服务端, ex, true);
            }
        }

        /// <summary>
        /// 补仓流水回溯
        /// </summary>
        public void BacktrackCoverCurrent(CoverCurrentInfoEntity entity)
        {
            try
            {
                // The record to backtrack is identified by its BusinessDate and SerialNo pair, as
                // held in an entity returned by CoverCurrentQuery.
                var input = new LSINPUT_证券投资管理_结构化产品补仓回溯()
                {
                    BusinessDate = entity.BusinessDate,
                    SerialNo = entity.SerialNo
                };
                var output = GContext.Get<LSControllerOP>().LS_证券投资管理_结构化产品补仓回溯.Call(input, -1);

                //若调用接口返回为空，则弹出提示窗体提示
                if (output == null)
                {
                    throw new OException((int)ModulePosition.补仓流水回溯 + (int)SmartNode.服务端, Message.QueryCapitalAccountFail, true);
                }

                // The method returns nothing, so a zero ErrorNo with no exception is the only sign
                // of success.
                if (output.ErrorNo != 0)
                {
                    throw new OException((int)ModulePosition.补仓流水回溯 + (int)SmartNode.服务端, output.ErrorInfo, true);
                }
            }
            catch (Exception ex)
            {
                // Service errors thrown above end up here too, and are wrapped again with the same
                // code.
                throw new OException((int)ModulePosition.补仓流水回溯 + (int)SmartNode.服务端, ex, true);
            }
        }
        #endregion
    }
}
