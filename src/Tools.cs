/*
 * Static helpers: UTF-8 file save and load, a per-run unique timestamp, formatting of money,
 * durations, countdowns and digit groups, rich-text colouring, and money and fan checks against
 * PlayerData. Methods that read ConfigSaveFile or PlayerData need those singletons to exist when
 * called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 工具类
/// </summary>
public static class Tools
{
    #region 文件

    public static bool IsFileExist(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// 存文件，纯文本
    /// </summary>
    public static void SaveFile(string path, string content)
    {
        string dir = Path.GetDirectoryName(path);
        // Creates a missing parent folder; a bare file name has an empty directory and is written
        // relative to the working directory.
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        // UTF8Encoding(false) writes no byte-order mark; ReadFile reads with the same encoding.
        File.WriteAllText(path, content, new UTF8Encoding(false));
    }

    /// <summary>
    /// 读文件，返回SaveFile写入的内容
    /// </summary>
    /// <param name="isFullPath">false: the path is relative to persistentDataPath</param>
    public static string ReadFile(string path, bool isFullPath)
    {
        if (!isFullPath)
        {
            // A relative path is joined to persistentDataPath with '/'; SaveFile adds no such
            // prefix, so the two agree only when given the same full path.
            path = Application.persistentDataPath + "/" + path;
        }
        return File.ReadAllText(path, new UTF8Encoding(false));
    }

    #endregion

    #region 时间

    static int lastTimeStamp;

    /// <summary>
    /// 当前时间戳(Unix秒)，兼作id：同一秒内再取时返回上一个值+1，一次运行中不重复
    /// Plain .NET only: it runs in field initialisers, also during deserialisation.
    /// </summary>
    public static int GetCurrentTimeStamp()
    {
        // Three calls in the same clock second T return T, T+1, T+2; a call at T+1 then returns
        // T+3, since each value must exceed the last.
        lastTimeStamp = Math.Max((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), lastTimeStamp + 1);
        return lastTimeStamp;
    }

    /// <summary>
    /// 现在是否已是时间戳之后的另一天(本地日期)
    /// </summary>
    public static bool isAnotherDay(int timeStamp)
    {
        // Compares local calendar dates, so a stamp from 23:59 counts as another day one minute
        // later.
        DateTime last = DateTimeOffset.FromUnixTimeSeconds(timeStamp).LocalDateTime.Date;
        return DateTime.Now.Date != last;
    }

    /// <summary>
    /// 研发时长，时间点换算为月和周
    /// </summary>
    public static string FormatDevelopTime(int time)
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        // 不满一周按一周算
        int weeks = (time + ConstantData.REAL_TIME_WEEK - 1) / ConstantData.REAL_TIME_WEEK;
        // Four-week months: 9 weeks give "2 months 1 week" (2个月1周), 4 weeks give "1 month", and
        // time 0 gives "0 weeks".
        int month = weeks / 4;
        int week = weeks % 4;

        if (isChinese)
        {
            if (month == 0) return week + "周";
            return week == 0 ? month + "个月" : month + "个月" + week + "周";
        }

        string weekStr = week + (week == 1 ? " week" : " weeks");
        if (month == 0) return weekStr;
        string monthStr = month + (month == 1 ? " month" : " months");
        return week == 0 ? monthStr : monthStr + " " + weekStr;
    }

    /// <summary>
    /// 倒计时 mm:ss
    /// </summary>
    public static string FormatMinuteTime(int seconds)
    {
        // Negative input shows 00:00; 125 gives 02:05, and 6000 gives 100:00, as minutes are not
        // capped.
        seconds = seconds > 0 ? seconds : 0;
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    #endregion

    #region 列表

    /// <summary>
    /// "1|2|3" 转为列表，空字符串为空列表
    /// </summary>
    public static List<int> StringToList(string s)
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(s))
        {
            return list;
        }
        foreach (string item in s.Split('|'))
        {
            // int.Parse throws on any piece that is not a number, including the empty pieces of
            // "1||2" or of a trailing '|'.
            list.Add(int.Parse(item));
        }
        return list;
    }

    /// <summary>
    /// 列表转为 "1|2|3"，空列表为空字符串
    /// </summary>
    public static string ListToString(List<int> list)
    {
        // null gives an empty string, as does an empty list through string.Join.
        if (list == null)
        {
            return string.Empty;
        }
        return string.Join("|", list);
    }

    #endregion

    #region 格式化

    /// <summary>
    /// 金钱显示，用能整除的最大单位(K、M、B)，数值不丢失：3000 为 3K，1500000 为 1,500K，34567 为 34,567
    /// </summary>
    /// <param name="dot">保留的小数位，FormatMoney(1500000, 1) 为 1.5M</param>
    /// <param name="withUnit">带上"金币"/"Coins"</param>
    public static string FormatMoney(long money, int dot = 0, bool withUnit = false)
    {
        string[] units = { string.Empty, "K", "M", "B" };
        decimal value = money;
        decimal scale = 1;
        for (int i = 0; i < dot; i++)
        {
            scale *= 10;
        }

        int index = 0;
        // Divides while the scaled value stays a multiple of 1000: with dot 1, 1500000 × 10 passes
        // (1500), then 1500 × 10 = 15000 passes (1.5), giving 1.5M; 1234 × 10 fails at once,
        // leaving 1,234. B is the largest unit.
        while (index < units.Length - 1 && Math.Abs(value) >= 1000 && (value * scale) % 1000 == 0)
        {
            value /= 1000;
            index++;
        }

        // Optional # digits drop trailing zeros, so dot 2 still prints 1.5M rather than 1.50M.
        string format = dot > 0 ? "#,0." + new string('#', dot) : "#,0";
        string result = value.ToString(format, CultureInfo.InvariantCulture) + units[index];
        if (withUnit)
        {
            result += Singleton<ConfigSaveFile>.Instance.IsChinese ? "金币" : " Coins";
        }
        return result;
    }

    /// <summary>
    /// 内购价格：价格与货币符号分开显示
    /// </summary>
    public static void FormatMoneyUI(Text txtPrice, Text txtMark, float price)
    {
        // PurchaseItem.Price 已按语言选了人民币或美元
        txtMark.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? "￥" : "$";
        // Whole prices drop decimals: 6 shows as 6, 0.99 as 0.99.
        txtPrice.text = price.ToString(price % 1 == 0 ? "0" : "0.00", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 每group位加逗号，FormatComma(1234567, 3) 为 1,234,567
    /// </summary>
    public static string FormatComma(int value, int group)
    {
        // Digits come from the absolute value via long, so int.MinValue works too; a comma
        // precedes each digit whose remaining count is a multiple of group, so -1234 with group 3
        // gives -1,234.
        string digits = Math.Abs((long)value).ToString(CultureInfo.InvariantCulture);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < digits.Length; i++)
        {
            if (i > 0 && (digits.Length - i) % group == 0)
            {
                sb.Append(',');
            }
            sb.Append(digits[i]);
        }
        return (value < 0 ? "-" : string.Empty) + sb.ToString();
    }

    /// <summary>
    /// 富文本着色
    /// </summary>
    public static string Colored(ColorType type, string content)
    {
        string hex = string.Empty;
        switch (type)
        {
            case ColorType.Money:
                hex = "1e7635";
                break;
            case ColorType.CompName:
                hex = "2a6cb5";
                break;
            case ColorType.GameName:
                hex = "c1570a";
                break;
            case ColorType.SaleCount:
                hex = "95349e";
                break;
            case ColorType.Fobbiden:
                hex = "d12a2a";
                break;
        }
        return Colored(hex, content);
    }

    /// <summary>
    /// 富文本着色，hex不带#
    /// </summary>
    public static string Colored(string hexColor, string content)
    {
        return string.Format("<color=#{0}>{1}</color>", hexColor, content);
    }

    #endregion

    #region 检查

    /// <summary>
    /// 资金是否足够，只做判断，不做任何提示
    /// </summary>
    /// <param name="isKeepBankruptLine">true: 付款后资金仍不得低于破产线</param>
    public static bool CheckIsMoneyEnought(long money, bool isKeepBankruptLine = false)
    {
        long current = Singleton<PlayerData>.Instance.CurrentData.currentMoney;
        if (isKeepBankruptLine)
        {
            // With isKeepBankruptLine, paying 500 from 1000 passes only if the remaining 500 is at
            // or above BANKRUPT_MONEY_LINE.
            return current - money >= ConstantData.BANKRUPT_MONEY_LINE;
        }
        return current >= money;
    }

    /// <summary>
    /// 单款游戏的粉丝变化：掉粉不能超过现有粉丝数
    /// </summary>
    public static int CheckFansReasonable(int fans)
    {
        int current = Singleton<PlayerData>.Instance.CurrentData.currentFan;
        // With 300 fans, -500 becomes -300; gains pass unchanged.
        return fans < -current ? -current : fans;
    }

    #endregion

    /// <summary>
    /// 以1080宽为设计尺寸的缩放
    /// </summary>
    public static float GetScreenScaleTo1080()
    {
        // A 720-pixel-wide screen gives about 0.667.
        return Screen.width / 1080f;
    }

    /// <summary>
    /// 新游戏的默认名字
    /// </summary>
    public static string GetDefaultGameName()
    {
        // With 4 saved histories the next default is New Game 5 (新游戏5).
        int count = Singleton<PlayerData>.Instance.CurrentData.historyStrs.Count + 1;
        return Singleton<ConfigSaveFile>.Instance.IsChinese ? "新游戏" + count : "New Game " + count;
    }
}
