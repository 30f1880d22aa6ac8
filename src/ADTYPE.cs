/// <summary>
/// 广告类型，名称即发给Android的参数
/// </summary>
public enum ADTYPE
{
    BANNER,
    INTERSTITIAL,
    REWARD
}
