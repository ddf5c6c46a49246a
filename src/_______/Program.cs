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
