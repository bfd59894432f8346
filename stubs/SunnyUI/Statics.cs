// Stand-in for SunnyUI's static helpers (namespace Sunny.UI), which NuGet does not serve here.
using System;

namespace Sunny.UI
{
    public static class UIStyles
    {
        public static bool DPIScale { get; set; }
        public static bool GlobalFont { get; set; }
        public static string GlobalFontName { get; set; } = "Microsoft YaHei";

        // 替身不缩放界面：DPIScale 只保存其值
        public static void SetDPIScale()
        {
        }
    }

    /// <summary>
    /// 本替身自己的界面文字（询问框的标题与按钮）在中文与英文之间切换。
    /// </summary>
    public static class UILocalizeHelper
    {
        internal static string AskTitle = "询问";
        internal static string OK = "确定";
        internal static string Cancel = "取消";

        public static void SetCH()
        {
            AskTitle = "询问"; OK = "确定"; Cancel = "取消";
        }

        public static void SetEN()
        {
            AskTitle = "Ask"; OK = "OK"; Cancel = "Cancel";
        }
    }

    public static class StringEx
    {
        /// <summary>
        /// Splits text at each separator; removeEmpty drops empty fields, otherwise they stay in place.
        /// </summary>
        public static string[] Split(this string text, string separator, bool removeEmpty = false)
        {
            return text.Split(new[] { separator }, removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }
    }
}
