namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Negative values are non-error states: Nomal is -2 and Waiting is -1. UnKnow is 0 and Succeed
    /// is 1, and codes from 2 upward give specific outcomes. Keep the numbers fixed.
    /// </summary>
    public enum SoftDownloadErrorState
    {
        /// <summary>
        /// 正常
        /// </summary>
        Nomal = -2,
        /// <summary>
        /// 等待
        /// </summary>
        Waiting = -1,
        /// <summary>
        /// 未知错误
        /// </summary>
        UnKnow = 0,
        /// <summary>
        /// 成功
        /// </summary>
        Succeed = 1,
        /// <summary>
        /// 未登录
        /// </summary>
        NotLogin = 2,
        /// <summary>
        /// urlPattern解析出的Id 在返回的Xml中不存在
        /// </summary>
        NotContainItemId = 3,
        /// <summary>
        /// 无法解析网页,应该抛出一个弹框,提示用户登录
        /// </summary>
        WebCannotAnalyse = 4,

        /// <summary>
        /// 无法下载收费软件
        /// </summary>
        Charge = 5,
        /// <summary>
        /// 登录异常(服务端返回)
        /// </summary>
        LoginException = 6,

        /// <summary>
        /// iTunes版本太低无法工作
        /// </summary>
        iTunesLowVersion = 7,
        /// <summary>
        /// 无法分析iTunes版本号
        /// </summary>
        iTunesCannotAnalyseVersion = 8,

        /// <summary>
        /// These two codes separate the free and charged cases of the same age check.
        /// </summary>
        AgeMustLarge17Free = 9,
        AgeMustLarge17Charge = 10,
        CannotPurchase = 11,
        FailedAuthorize = 12,
        Purchased = 13,
        LoginInOtherStore = 14,
        NeedToLogin = 15,
        CannotVerification = 16,
    }
}
