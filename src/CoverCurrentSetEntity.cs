/*
 * Carries the input for adding a top-up: fund id, amount, flag, capital account id and remark. The
 * presenter's AddCoverInfo passes it to the data service. It is a plain holder with no logic and
 * no grid attributes.
 */
using O.BizControl.GridControls;
using O.Common.Public;
using O.Common.Skin;
using O.BizCommon.Cache;
using O.Common.GlobalContext;

namespace O.Menu.Manage.FundManage
{
    public class CoverCurrentSetEntity
    {
        int _fundId;
        /// <summary>
        /// 产品编号
        /// </summary>
        public int FundId
        {
            get { return _fundId; }
            set { _fundId = value; }
        }

        double _dealBaldebt;
        /// <summary>
        /// 补仓金额
        /// </summary>
        public double DealBaldebt
        {
            get { return _dealBaldebt; }
            set { _dealBaldebt = value; }
        }

        /// <summary>
        /// Left unset, this is '\0', the default char value.
        /// </summary>
        char _adjustFlag;
        /// <summary>
        /// 补仓标志
        /// </summary>
        public char AdjustFlag
        {
            get { return _adjustFlag; }
            set { _adjustFlag = value; }
        }

        int _capitalAccountId;
        /// <summary>
        /// 产品账户编号
        /// </summary>
        public int CapitalAccountId
        {
            get { return _capitalAccountId; }
            set { _capitalAccountId = value; }
        }
        

        /// <summary>
        /// Null unless set.
        /// </summary>
        string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }


    }
}
