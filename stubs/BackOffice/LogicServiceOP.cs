// Stand-in for the client side of the back-office server's investment-management logic services
// (the server cannot be had): each function is answered in process by BackOfficeServer.
using O.Common.LogicService;

namespace O.Common.LogicServiceOP
{
    public class LSControllerOP
    {
        public LSControllerOP(BackOfficeServer server)
        {
            LS_证券投资管理_结构化产品查询 = new LSFunction<LSINPUT_证券投资管理_结构化产品查询, LSOUTPUT<LSROW_证券投资管理_结构化产品查询>>(server.QueryStructFunds);
            LS_证券投资管理_补仓流水查询 = new LSFunction<LSINPUT_证券投资管理_补仓流水查询, LSOUTPUT<LSROW_证券投资管理_补仓流水查询>>(server.QueryCovers);
            LS_证券投资管理_结构化产品补仓 = new LSFunction<LSINPUT_证券投资管理_结构化产品补仓, LSOUTPUT>(server.AddCover);
            LS_证券投资管理_结构化产品补仓回溯 = new LSFunction<LSINPUT_证券投资管理_结构化产品补仓回溯, LSOUTPUT>(server.BacktrackCover);
        }

        public LSFunction<LSINPUT_证券投资管理_结构化产品查询, LSOUTPUT<LSROW_证券投资管理_结构化产品查询>> LS_证券投资管理_结构化产品查询 { get; private set; }
        public LSFunction<LSINPUT_证券投资管理_补仓流水查询, LSOUTPUT<LSROW_证券投资管理_补仓流水查询>> LS_证券投资管理_补仓流水查询 { get; private set; }
        public LSFunction<LSINPUT_证券投资管理_结构化产品补仓, LSOUTPUT> LS_证券投资管理_结构化产品补仓 { get; private set; }
        public LSFunction<LSINPUT_证券投资管理_结构化产品补仓回溯, LSOUTPUT> LS_证券投资管理_结构化产品补仓回溯 { get; private set; }
    }

    public class LSINPUT_证券投资管理_结构化产品查询
    {
    }

    public class LSROW_证券投资管理_结构化产品查询
    {
        public int FundId { get; set; }
        public double ActivePrice { get; set; }
        public double ClassifyMoney { get; set; }
        public int EstablishDate { get; set; }
        public double InitialInvestment { get; set; }
        public double Jjzgm { get; set; }
        public double Nav { get; set; }
        public double NetValue { get; set; }
        public double RepayBaldebt { get; set; }
        public double FundShare { get; set; }
    }

    public class LSINPUT_证券投资管理_补仓流水查询
    {
        public int FundId { get; set; }
    }

    public class LSROW_证券投资管理_补仓流水查询
    {
        public int BusinessDate { get; set; }
        public double OccurBalance { get; set; }
        public int OperatorNo { get; set; }
        public string Remark { get; set; }
        public int SerialNo { get; set; }
    }

    public class LSINPUT_证券投资管理_结构化产品补仓
    {
        public int FundId { get; set; }
        /// <summary>
        /// '1': the top-up goes through CapitalAccountId, which must be an account of the fund.
        /// </summary>
        public char AdjustFlag { get; set; }
        public int CapitalAccountId { get; set; }
        public double DealBaldebt { get; set; }
        public string Remark { get; set; }
    }

    public class LSINPUT_证券投资管理_结构化产品补仓回溯
    {
        public int BusinessDate { get; set; }
        public int SerialNo { get; set; }
    }
}
