/*
 * Runs one command given on the command line and prints its result: get and set call XmlHelper,
 * html and download call GetWebHtml, and anything else prints the usage text. The HotkeyModifiers
 * values are flags that combine bitwise, for example MOD_ALT | MOD_CONTROL gives 0x3.
 */
using System;
using System.Windows.Forms;

#region 热键注册
/// <summary>
/// 表示可以与 RegisterHotKey Win32 函数一起使用的键盘修改键。
/// </summary>
[Flags]
enum HotkeyModifiers
{
    /// <summary>
    /// 无键按下。
    /// </summary>
    MOD_None = 0x0,
    /// <summary>
    /// 在与其他键组合使用时，ALT 键将按下。
    /// </summary>
    MOD_ALT = 0x1,
    /// <summary>
    /// 在与其他键组合使用时，CTRL 键将按下。
    /// </summary>
    MOD_CONTROL = 0x2,
    /// <summary>
    /// 在与其他键组合使用时，SHIFT 键将按下。
    /// </summary>
    MOD_SHIFT = 0x4,
    /// <summary>
    /// 在与其他键组合使用时，Windows 键将按下。
    /// </summary>
    MOD_WIN = 0x8
}
#endregion//热键注册

namespace Fetion_SDK_Demo
{
    #region 程序入口
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：执行一条命令并输出结果
        /// </summary>
        /// <param name="args">get|set|html|download 及其参数</param>
        [STAThread]
        static void Main(string[] args)
        {
            // With no arguments the empty string falls through to the usage text; each command
            // reads its later arguments by index, so all of them must be given.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "get":
                    Console.WriteLine(new XmlHelper().GetElementValue(args[1], args[2], args[3]));
                    break;
                case "set":
                    // Names and values are split on commas and paired by position, so "host,port"
                    // with "a,8080" sets two attributes; unequal counts print False.
                    Console.WriteLine(new XmlHelper().UpdateElement(args[1], args[2], args[3].Split(','), args[4].Split(',')));
                    break;
                case "html":
                    Console.WriteLine(GetWebHtml.GetHtml(args[1], args.Length > 2 && args[2] == "utf-8"));
                    break;
                case "download":
                    GetWebHtml.DownloadFile(args[1], args[2]);
                    break;
                default:
                    Console.WriteLine("用法: Fetion_SDK_Demo get <xml文件> <节点> <属性> | set <xml文件> <节点> <属性,属性…> <值,值…> | html <网址> [utf-8] | download <网址> <保存路径>");
                    break;
            }
        }
    }
    #endregion//程序入口
}
