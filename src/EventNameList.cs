/// <summary>
/// 事件名，值与常量名相同
/// </summary>
public class EventNameList
{
    //显示主界面特效
    public const string EV_SHOW_MAIN_EFFECT = "EV_SHOW_MAIN_EFFECT";
    //刷新礼包倒计时
    public const string EV_REFRESH_GIFT_PACKAGE_TIME = "EV_REFRESH_GIFT_PACKAGE_TIME";
}
