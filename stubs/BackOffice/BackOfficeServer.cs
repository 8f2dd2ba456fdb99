// Stand-in for the back-office server (it cannot be had): the structured funds, capital accounts,
// top-up records, operators and the signed-in session, loaded from backoffice.xml and kept in
// memory. It also serves the client cache and the session, which read the same data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using O.Common.LogicServiceOP;

namespace O.Common.LogicService
{
    public class BackOfficeServer : IAppSession, IClientCacheReader
    {
        private class FundRecord
        {
            public int Id, EstablishDate;
            public string Name;
            public double Jjzgm, FundShare, NetValue, ActivePrice, InitialInvestment, ClassifyMoney, RepayBaldebt;
        }

        private class AccountRecord
        {
            public int Id, FundId, CompanyId;
            public string No, Name;
        }

        private class CoverRecord
        {
            public int BusinessDate, SerialNo, FundId, OperatorNo;
            public double OccurBalance;
            public string Remark;
        }

        /// <summary>
        /// A cache entry by name; a key that is not there gives a null name.
        /// </summary>
        private class NameEntry : IOperatorCache, IFundCache
        {
            private readonly string _name;

            public NameEntry(string name)
            {
                _name = name;
            }

            public bool IsNull() { return _name == null; }
            public string OperatorName { get { return _name; } }
            public string FundName { get { return _name; } }
        }

        private class NameTable : ICacheTable<IOperatorCache>, ICacheTable<IFundCache>
        {
            private readonly Func<int, string> _name;

            public NameTable(Func<int, string> name)
            {
                _name = name;
            }

            IOperatorCache ICacheTable<IOperatorCache>.GetPK(int key, bool reload) { return new NameEntry(_name(key)); }
            IFundCache ICacheTable<IFundCache>.GetPK(int key, bool reload) { return new NameEntry(_name(key)); }
        }

        // every request locks this: queries come from worker threads while the dialog writes
        private readonly object _sync = new object();
        private readonly int _operatorNo;
        private readonly Dictionary<int, string> _operators;
        private readonly List<FundRecord> _funds;
        private readonly List<AccountRecord> _accounts;
        private readonly List<CoverRecord> _covers;

        public BackOfficeServer(string dataFile)
        {
            XElement root = XDocument.Load(dataFile).Root;
            CompanyId = (int)root.Attribute("companyId");
            _operatorNo = (int)root.Attribute("operatorNo");
            _operators = root.Elements("operator").ToDictionary(e => (int)e.Attribute("no"), e => (string)e.Attribute("name"));
            _funds = root.Elements("fund").Select(e => new FundRecord
            {
                Id = (int)e.Attribute("id"),
                Name = (string)e.Attribute("name"),
                EstablishDate = (int)e.Attribute("establishDate"),
                Jjzgm = (double)e.Attribute("jjzgm"),
                FundShare = (double)e.Attribute("fundShare"),
                NetValue = (double)e.Attribute("netValue"),
                ActivePrice = (double)e.Attribute("activePrice"),
                InitialInvestment = (double)e.Attribute("initialInvestment"),
                ClassifyMoney = (double)e.Attribute("classifyMoney"),
                RepayBaldebt = (double)e.Attribute("repayBaldebt")
            }).ToList();
            _accounts = root.Elements("account").Select(e => new AccountRecord
            {
                Id = (int)e.Attribute("id"),
                FundId = (int)e.Attribute("fundId"),
                CompanyId = (int)e.Attribute("companyId"),
                No = (string)e.Attribute("no"),
                Name = (string)e.Attribute("name")
            }).ToList();
            _covers = root.Elements("cover").Select(e => new CoverRecord
            {
                BusinessDate = (int)e.Attribute("businessDate"),
                SerialNo = (int)e.Attribute("serialNo"),
                FundId = (int)e.Attribute("fundId"),
                OperatorNo = (int)e.Attribute("operatorNo"),
                OccurBalance = (double)e.Attribute("occurBalance"),
                Remark = (string)e.Attribute("remark")
            }).ToList();
            Operator = new NameTable(no => Locked(() => _operators.ContainsKey(no) ? _operators[no] : null));
            Fund = new NameTable(id => Locked(() => FindFund(id)?.Name));
        }

        /// <summary>
        /// The signed-in company.
        /// </summary>
        public int CompanyId { get; private set; }

        public ICacheTable<IOperatorCache> Operator { get; private set; }

        public ICacheTable<IFundCache> Fund { get; private set; }

        public List<LSROW_产品_根据产品查询资金账号> QueryCapitalAccounts(LSINPUT_产品_根据产品查询资金账号 input)
        {
            return Locked(() => _accounts.Where(a => a.FundId == input.FundId && a.CompanyId == input.CompanyId)
                .Select(a => new LSROW_产品_根据产品查询资金账号 { CapitalAccountId = a.Id, CapitalAccountNo = a.No, CapitalAccountName = a.Name })
                .ToList());
        }

        public LSOUTPUT<LSROW_证券投资管理_结构化产品查询> QueryStructFunds(LSINPUT_证券投资管理_结构化产品查询 input)
        {
            return Locked(() => new LSOUTPUT<LSROW_证券投资管理_结构化产品查询>
            {
                Rows = _funds.Select(f => new LSROW_证券投资管理_结构化产品查询
                {
                    FundId = f.Id,
                    ActivePrice = f.ActivePrice,
                    ClassifyMoney = f.ClassifyMoney,
                    EstablishDate = f.EstablishDate,
                    InitialInvestment = f.InitialInvestment,
                    Jjzgm = f.Jjzgm,
                    Nav = f.NetValue / f.FundShare,
                    NetValue = f.NetValue,
                    RepayBaldebt = f.RepayBaldebt,
                    FundShare = f.FundShare
                }).ToList()
            });
        }

        public LSOUTPUT<LSROW_证券投资管理_补仓流水查询> QueryCovers(LSINPUT_证券投资管理_补仓流水查询 input)
        {
            return Locked(() => FindFund(input.FundId) == null
                ? Reject<LSOUTPUT<LSROW_证券投资管理_补仓流水查询>>("产品[{0}]不存在", input.FundId)
                : new LSOUTPUT<LSROW_证券投资管理_补仓流水查询>
                {
                    Rows = _covers.Where(c => c.FundId == input.FundId).Select(c => new LSROW_证券投资管理_补仓流水查询
                    {
                        BusinessDate = c.BusinessDate,
                        OccurBalance = c.OccurBalance,
                        OperatorNo = c.OperatorNo,
                        Remark = c.Remark,
                        SerialNo = c.SerialNo
                    }).ToList()
                });
        }

        /// <summary>
        /// Records a top-up of today by the signed-in operator; the fund's net value and its
        /// total top-up rise by the amount.
        /// </summary>
        public LSOUTPUT AddCover(LSINPUT_证券投资管理_结构化产品补仓 input)
        {
            return Locked(() =>
            {
                FundRecord fund = FindFund(input.FundId);
                if (fund == null) return Reject<LSOUTPUT>("产品[{0}]不存在", input.FundId);
                if (!(input.DealBaldebt > 0)) return Reject<LSOUTPUT>("补仓金额必须大于0");
                if (input.AdjustFlag == '1' && !_accounts.Any(a => a.Id == input.CapitalAccountId && a.FundId == fund.Id))
                {
                    return Reject<LSOUTPUT>("资金账号[{0}]不属于产品[{1}]", input.CapitalAccountId, fund.Name);
                }
                _covers.Add(new CoverRecord
                {
                    BusinessDate = int.Parse(DateTime.Today.ToString("yyyyMMdd")),
                    SerialNo = _covers.Count == 0 ? 1 : _covers.Max(c => c.SerialNo) + 1,
                    FundId = fund.Id,
                    OperatorNo = _operatorNo,
                    OccurBalance = input.DealBaldebt,
                    Remark = input.Remark
                });
                fund.RepayBaldebt += input.DealBaldebt;
                fund.NetValue += input.DealBaldebt;
                return new LSOUTPUT();
            });
        }

        /// <summary>
        /// Takes a top-up back out of its fund and leaves the record with a zero amount.
        /// </summary>
        public LSOUTPUT BacktrackCover(LSINPUT_证券投资管理_结构化产品补仓回溯 input)
        {
            return Locked(() =>
            {
                CoverRecord cover = _covers.FirstOrDefault(c => c.BusinessDate == input.BusinessDate && c.SerialNo == input.SerialNo);
                if (cover == null) return Reject<LSOUTPUT>("补仓流水[{0}-{1}]不存在", input.BusinessDate, input.SerialNo);
                if (cover.OccurBalance == 0) return Reject<LSOUTPUT>("补仓流水[{0}-{1}]已回溯", input.BusinessDate, input.SerialNo);
                FundRecord fund = FindFund(cover.FundId);
                fund.RepayBaldebt -= cover.OccurBalance;
                fund.NetValue -= cover.OccurBalance;
                cover.OccurBalance = 0;
                return new LSOUTPUT();
            });
        }

        private FundRecord FindFund(int id)
        {
            return _funds.FirstOrDefault(f => f.Id == id);
        }

        private static T Reject<T>(string format, params object[] args) where T : LSOUTPUT, new()
        {
            return new T { ErrorNo = 1, ErrorInfo = string.Format(format, args) };
        }

        private T Locked<T>(Func<T> request)
        {
            lock (_sync)
            {
                return request();
            }
        }
    }
}
