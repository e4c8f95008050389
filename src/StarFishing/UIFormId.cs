namespace StarFishing
{
    /// <summary> 界面编号。</summary>
    public enum UIFormId
    {
        /// <summary> 弹出框界面。</summary>
        DialogForm = 1,

        /// <summary> UIWattingLogin</summary>
        UIWattingLogin = 2,

        /// <summary> 个人信息界面</summary>
        PersonalInfoUIForm = 3,

        /// <summary> 电池界面</summary>
        UIBattery = 5,

        /// <summary> 帮助界面</summary>
        HelpPanelUIForm = 6,

        /// <summary> 用户信息和背包</summary>
        UserInfoAndBagUIForm = 7,

        /// <summary> 登录界面</summary>
        UILoginForm = 8,

        /// <summary> 注册界面</summary>
        UIRegisterForm = 9,

        /// <summary> 物品信息界面</summary>
        ItemInfoUIForm = 10,

        /// <summary> 兑换码界面</summary>
        UIRedeemCodeForm = 11,

        /// <summary> UIBindForm</summary>
        UIBindForm = 12,

        /// <summary> UINoticeForm</summary>
        UINoticeForm = 13,

        /// <summary> 主菜单的按钮界面</summary>
        UIMainMenuBtns = 14,

        /// <summary> 绑定手机界面</summary>
        UIBindPhoneUIForm = 15,

        /// <summary> 赠送记录界面</summary>
        UISendGiftUIForm = 16,

        /// <summary> 兑换界面</summary>
        UIExchangeForm = 17,

        /// <summary> UIGMLeftTools</summary>
        UIGMLeftTools = 18,

        /// <summary> UILottery</summary>
        UILottery = 19,

        /// <summary> UIGetItem</summary>
        UIGetItem = 20,

        /// <summary> UIWeaponForm</summary>
        UIWeaponForm = 21,

        /// <summary> UIRankDialog</summary>
        UIRankDialog = 22,

        /// <summary> UIMail</summary>
        UIMail = 23,

        /// <summary> UISendGiftRealyUIForm</summary>
        UISendGiftRealyUIForm = 24,

        /// <summary> 选择头像界面 </summary>
        UISelectHeadUIForm = 25,

        /// <summary> UI改变名称 </summary>
        UIChangeNameUIForm = 26,

        /// <summary> UIGMRightTools </summary>
        UIGMRightTools = 27,

        /// <summary> UIMainMenuModeUIForm </summary>
        UIMainMenuModeUIForm = 28,

        /// <summary> 经典模式-进入房间界面 </summary>
        UIClassicModeUIForm = 29,

        /// <summary> UI房间内界面 </summary>
        UIMainMatchUIForm = 30,

        /// <summary> UI鱼潮界面 </summary>
        UIFishTide = 31,

        /// <summary> UIOtherBatteryInfo </summary>
        UIOtherBatteryInfo = 32,

        /// <summary> 转盘界面UI </summary>
        UIRotaryTable = 33,

        /// <summary> 聊天界面 </summary>
        UIChat = 34,

        /// <summary> 设置界面UI </summary>
        UISettingUIForm = 35,

        /// <summary> 设置保险柜密码界面 </summary>
        UIBankSetPasswordUIForm = 36,

        /// <summary> 确认信息界面 </summary>
        UIConfirmInfoForm = 37,

        /// <summary> 更新界面UI </summary>
        UIUpgrade = 38,

        /// <summary> 7天签到界面 </summary>
        UISevenDaysSignIn = 39,

        /// <summary> 引导界面 </summary>
        UIGuide = 40,

        /// <summary> 快速开始 </summary>
        UIQuickGame = 41,

        /// <summary> 竞技场规则 </summary>
        UIAreanRule = 42,

        /// <summary> 竞技场排名 </summary>
        UIArenaRank = 43,

        /// <summary> UIBingo </summary>
        UIBingo = 44,

        /// <summary> UINoticeTip </summary>
        UINoticeTipUIForm = 45,

        /// <summary> UIEveryCompetitionUIForm </summary>
        UIEveryCompetitionUIForm = 46,

        /// <summary> UIMainBackground </summary>
        UIMainBackground = 47,

        /// <summary>
        /// Every id is set explicitly, and 4 is not used. Adding or reordering members does not
        /// change existing values, so a new form should take an unused number.
        /// </summary>
        UIGMQuickGame = 48,
    }
}
