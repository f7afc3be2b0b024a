/// <summary>
/// 方法：对外开放接口函数;
/// 参数详细约定：
///          1. 通过资源档案获取界面语言设定
///            语言 + "" 形式组成
///           2：获取界面语言抬头接口函数
/// </summary>

using System;
using System.Text;
using System.Threading;
using System.Resources;
using System.Reflection;

namespace BrasaLor
{
    /// <summary>
    /// 3种语言支持类型:语言_区域
    /// 语言-小写；区域-大写
    /// </summary>
    public class MulUtilty
    {
        /// <summary>
        /// Reads the same "BrasaLor.MulPrompt" resources as the generated MulPrompt class. This one
        /// instance is shared by every GetPrompt call.
        /// </summary>
        static ResourceManager rm = new ResourceManager("BrasaLor.MulPrompt", Assembly.GetExecutingAssembly());
        static string SDefault_Culture = "en_US";

        /// <summary>
        /// 接口函数1:获取当前界面语言类型
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentCulture()
        {
            // A tag such as "en-US" becomes "en_US" so that it matches an enum member name.
            string s = Thread.CurrentThread.CurrentCulture.IetfLanguageTag;//如en-US
            s = s.Replace('-', '_');      //如en_US
            try
            {
                // Enum.Parse is case-sensitive and throws for any tag outside the three members,
                // such as "de_DE". The catch then returns en_US.
                SupportMul sm = (SupportMul)Enum.Parse(typeof(SupportMul), s);
                return sm.ToString();
            }
            catch
            {
                return SDefault_Culture;
            }
        }

        /// <summary>
        /// 接口函数2:获取提示信息匹配函数
        /// </summary>
        /// <param name="as_sign">提示信息标致符</param>
        /// <returns></returns>
        public static string GetPrompt(string as_sign)
        {
            // Uses CurrentCulture, not CurrentUICulture. GetString returns null when the key is
            // not found.
            return rm.GetString(as_sign, Thread.CurrentThread.CurrentCulture);
        }
        /// <summary>
        /// 语言类型枚举支持变量
        /// </summary>
        enum SupportMul
        {
            zh_CN = 0,
            en_US = 1,
            pl_PL = 2
        }
    }
}
