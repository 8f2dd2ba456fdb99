/*
 * Maps skin colour names to fixed colours; any value not listed in the switch, including
 * Background, gets the dark default (15, 15, 15).
 */
using System.Drawing;

namespace O.Common.Skin
{
    /// <summary>
    /// 皮肤颜色
    /// </summary>
    public static class OSkinManager
    {
        public enum ColorSetEnum
        {
            /// <summary>
            /// 交易金额
            /// </summary>
            TransactionBalance,
            /// <summary>
            /// 背景
            /// </summary>
            Background,
            /// <summary>
            /// 交易警示
            /// </summary>
            TransactionWarnConfirm
        }

        public static Color GetColor(ColorSetEnum color)
        {
            // A new enum member without a case here yields the background colour.
            switch (color)
            {
                case ColorSetEnum.TransactionBalance:
                    return Color.FromArgb(255, 204, 0);
                case ColorSetEnum.TransactionWarnConfirm:
                    return Color.FromArgb(255, 96, 64);
                default:
                    return Color.FromArgb(15, 15, 15);
            }
        }
    }
}
