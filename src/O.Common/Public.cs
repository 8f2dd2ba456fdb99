/*
 * Shared business helpers: an exception carrying a numeric code and a notify flag,
 * invariant-culture money and Chinese-unit formatting, and a near-zero test for doubles.
 */
using System;
using System.Globalization;

namespace O.Common.Public
{
    /// <summary>
    /// 带错误码的业务异常
    /// </summary>
    public class OException : Exception
    {
        /// <summary>
        /// 错误码:模块位置加节点
        /// </summary>
        public int Code { get; private set; }

        /// <summary>
        /// 是否提示给用户
        /// </summary>
        public bool Notify { get; private set; }

        public OException(int code, string message, bool notify)
            : base(message)
        {
            Code = code;
            Notify = notify;
        }

        /// <summary>
        /// 包装内部异常,沿用其消息
        /// </summary>
        public OException(int code, Exception inner, bool notify)
            : base(inner.Message, inner)
        {
            Code = code;
            Notify = notify;
        }
    }

    public enum MoneyShowStyle
    {
        /// <summary>
        /// 千分位,两位小数
        /// </summary>
        MoneySeparatorHasDigit
    }

    public static class NumberHelper
    {
        public static string DisplayMoney(decimal value, MoneyShowStyle style)
        {
            // Always two decimals with comma grouping, whatever the user's locale: 1234567.891
            // gives 1,234,567.89.
            return value.ToString("#,##0.00", CultureInfo.InvariantCulture);
        }
    }

    public static class InsComm
    {
        /// <summary>
        /// 金额精度内视为零
        /// </summary>
        public static bool DoubleEqualZero(double value)
        {
            // The threshold is strict: 0.0000005 counts as zero and 0.000001 does not.
            return Math.Abs(value) < 0.000001;
        }
    }

    public enum DisplayType
    {
        /// <summary>
        /// 以万、亿为单位显示
        /// </summary>
        DisplayCHNumberUnit
    }

    public static class ChineseNumberHelper
    {
        public static string DisplayValue(decimal value, DisplayType type, string unit)
        {
            decimal abs = Math.Abs(value);
            // The thresholds test the absolute value, so negatives pick the same unit: -150000000
            // gives -1.50亿 followed by the unit.
            if (abs >= 100000000m)
            {
                return (value / 100000000m).ToString("0.00", CultureInfo.InvariantCulture) + "亿" + unit;
            }
            if (abs >= 10000m)
            {
                // 12345 gives 1.23万 followed by the unit.
                return (value / 10000m).ToString("0.00", CultureInfo.InvariantCulture) + "万" + unit;
            }
            // Values just under 10000 can round up in the text: 9999.999 prints as 10000.00
            // without 万.
            return value.ToString("0.00", CultureInfo.InvariantCulture) + unit;
        }
    }

    public enum NumberDisplayFormat
    {
        /// <summary>
        /// 千分位金额
        /// </summary>
        ThousandMoney
    }

    public enum RoundMode
    {
        Round
    }
}
