// Stand-in for the client side of the back-office server's logic services (the server cannot be
// had): each function is answered in process by BackOfficeServer.
using System;
using System.Collections.Generic;

namespace O.Common.LogicService
{
    /// <summary>
    /// One logic-service function.
    /// </summary>
    public class LSFunction<TInput, TOutput>
    {
        private readonly Func<TInput, TOutput> _server;

        public LSFunction(Func<TInput, TOutput> server)
        {
            _server = server;
        }

        /// <summary>
        /// The in-process server answers at once, so the timeout is never reached.
        /// </summary>
        public TOutput Call(TInput input, int timeout)
        {
            return _server(input);
        }
    }

    /// <summary>
    /// The reply of a function that can reject a request: ErrorNo 0, or the reason in ErrorInfo.
    /// </summary>
    public class LSOUTPUT
    {
        public int ErrorNo { get; set; }
        public string ErrorInfo { get; set; }
    }

    public class LSOUTPUT<TRow> : LSOUTPUT
    {
        public List<TRow> Rows { get; set; } = new List<TRow>();
    }

    public class LSController
    {
        public LSController(BackOfficeServer server)
        {
            LS_产品_根据产品查询资金账号 = new LSFunction<LSINPUT_产品_根据产品查询资金账号, List<LSROW_产品_根据产品查询资金账号>>(server.QueryCapitalAccounts);
        }

        public LSFunction<LSINPUT_产品_根据产品查询资金账号, List<LSROW_产品_根据产品查询资金账号>> LS_产品_根据产品查询资金账号 { get; private set; }
    }

    public class LSINPUT_产品_根据产品查询资金账号
    {
        public int CompanyId { get; set; }
        public int FundId { get; set; }
    }

    public class LSROW_产品_根据产品查询资金账号
    {
        public int CapitalAccountId { get; set; }
        public string CapitalAccountNo { get; set; }
        public string CapitalAccountName { get; set; }
    }
}
