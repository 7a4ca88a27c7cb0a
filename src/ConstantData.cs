/// <summary>
/// 全局常量
/// </summary>
public static class ConstantData
{
    #region 开关

    // 调试模式：研究全开、销量x100、必出神作、投注60秒一轮
    public const bool IS_DEBUG_MODE = false;
    // 是否开启内购；关闭时海景办公楼、电竞广告、创新课程改为看视频解锁
    public const bool IS_ALLOW_PURCHASE = true;

    #endregion

    #region 时间

    // 每过A_SEC秒(累计Time.deltaTime)走一个时间点
    public const float A_SEC = 0.5f;
    // 一周的时间点数：一周2秒、一月8秒、一年96秒；研究和培训的16点为一个月
    public const int REAL_TIME_WEEK = 4;

    // 游戏研发基础时间(时间点)，6周
    public const int DEV_GAME_BASE_TIME = 24;
    // 看视频加速的时间点，2周
    public const int DEV_GAME_BOOST_TIME = 8;
    // 研发最短时间点，2周
    public const int DEV_GAME_MIN_TIME = 8;

    #endregion

    #region 新档初始值

    // 第1年1月第1周
    public const int DEFAULT_TIME = 0;
    // 初始资金：够研发第一款游戏，并撑过一年多的基础开支
    public const int DEFAULT_MONEY = 50000;
    // 初始科技点：够新手引导研究一个主题(10)
    public const int DEFAULT_SC = 20;
    /// <summary>
    /// New saves start with no fans.
    /// </summary>
    public const int DEFAULT_FAN = 0;
    // 初始地点：车库
    public const int DEFAULT_WP = 1;

    #endregion

    #region 资金

    // 每月基础开支
    public const int BASE_OUTCOME = 3000;
    // 资金低于此线即破产
    public const int BANKRUPT_MONEY_LINE = 0;

    // 猎头招聘价格 = 基础价 + 当天已招聘次数 * 涨价
    public const int HEAD_HUNTER_BASE_PRICE = 50000;
    /// <summary>
    /// Each hire already made that day adds this once more to the base price, so the first three
    /// headhunter hires of a day cost 50000, 100000 and 150000.
    /// </summary>
    public const int HEAD_HUNTER_RAISE_PRICE = 50000;
    // 每天免费招聘次数
    public const int MAX_FREE_DRAW_STUFF_TIME = 3;
    // 每年涨薪百分比(Stuff.Salary每次加10%)
    public const int EMPLOYEE_RAISE_PERCENT = 10;

    #endregion

    #region 评测

    // 媒体评测数量
    public const int GAME_REVIEW_COUNT = 5;
    // 神作评分(45+)
    public const int GOOD_GAME_RANK = 45;
    // 最低评分
    public const int MIN_REVIEW_POINT = 15;
    // 作弊评论ID，不与1~50的评论重复
    public const int HACK_DEFAULT_COMMENT = 100;
    // 作弊后的评分，五个评测都是2分
    public const int HACK_DEFAULT_POINT = 10;
    // 技术等级达到此值后才可能出现免费技术(至少要有2项可选)
    public const int FREE_SKILL_LINE = 3;
    // 计入销量的粉丝上限
    public const int MAX_FANS_NUMBER = 1000000;

    #endregion

    #region 存档

    // 存档文件名, persistentDataPath/NAME.json
    public const string JSON_CONFIG_PATH = "config";
    /// <summary>
    /// A save file name in the same persistentDataPath/NAME.json form. It starts with the same
    /// player_ text as the numbered saves, but a name like player_0 or player_1 can never equal
    /// player_index.
    /// </summary>
    public const string JSON_INDEX_PATH = "player_index";
    // 后接存档序号, player_0.json
    public const string JSON_PLAYER_PATH = "player_";
    /// <summary>
    /// Another save file name in the same form, kept apart from both the config file and the
    /// player_ files.
    /// </summary>
    public const string JSON_RANDOM_PATH = "stuff_random";

    // 主场景
    public const string SCENE_MAIN = "Main";

    #endregion

    #region UI

    // 收支提示显示秒数
    public const float FinacialShowTime = 2f;
    // 刘海屏顶部留白
    public const float IPHONE_X_NOTCH = -100f;
    // 销量图最多显示的柱数
    public const int LineCount = 8;
    // 内购项目排在第一位
    public const int PURCHASE_ITEM_INDEX = 0;
    // 明星工作室排行显示的公司数
    public const int RANK_MAX_COM = 10;

    #endregion

    #region 抽奖 投注

    // 每天免费抽奖次数
    public const int LOTTERY_FREE_TIME = 3;
    // 每天看视频抽奖次数
    public const int LOTTERY_VIDEO_TIME = 5;
    // 免费抽奖冷却(秒)
    public const int LOTTERY_COUNTDOWN = 300;

    // 默认投注位
    public const int DEFAULT_BET_POSITION = 1;
    // 看视频最多解锁的投注位
    public const int MAX_UNLOCK_BET_POSITION = 2;
    // 每轮投注时间(秒)
    public const int BET_WAIT_TIME = 300;
    // 开奖前停止投注的时间(秒)
    public const int BET_BLOCK_TIME = 30;
    // 开奖记录条数
    public const int MAX_BET_HISTORY = 10;

    #endregion
}
