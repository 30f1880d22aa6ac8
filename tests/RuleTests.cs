using System;
using System.Collections.Generic;
using Xunit;

public class RuleTests
{
    [Fact]
    public void TimeFormatsAndSameDay()
    {
        Assert.Equal("12:34", TimeTools.GetMinuteTimeStr(754));
        Assert.Equal("01:05", TimeTools.GetMinuteTimeStr(65));
        // 3600 seconds, a full hour, gives an empty string rather than "60:00".
        Assert.Equal(string.Empty, TimeTools.GetMinuteTimeStr(3600));
        // Minutes are not folded into hours: 1 h 15 min 5 s gives 75:05.
        Assert.Equal("75:05", TimeTools.GetMinuteStrByTs(new TimeSpan(1, 15, 5)));
        // Days fold into hours: 1 d 2 h gives 26.
        Assert.Equal("26:03:04", TimeTools.GetHourStrByTs(new TimeSpan(1, 2, 3, 4)));
        Assert.True(TimeTools.IsSameDay(new DateTime(2026, 1, 1, 0, 0, 1), new DateTime(2026, 1, 1, 23, 59, 59)));
        Assert.False(TimeTools.IsSameDay(new DateTime(2026, 1, 1, 23, 59, 59), new DateTime(2026, 1, 2, 0, 0, 1)));
    }

    [Fact]
    public void AndroidAnswersOneAndZeroReachTheAdCallbackAndOthersTheNativeCallback()
    {
        List<object> ads = new List<object>();
        List<object> natives = new List<object>();
        PlatformControl.sdkCallBack = result => ads.Add(result);
        PlatformControl.nativeCallBack = result => natives.Add(result);

        // Only "1" and "0" reach the ad callback, as true and false; every other answer goes to
        // the native callback as the raw string.
        foreach (string answer in new[] { "1", "0", "CLICK", "2", "other" })
        {
            new PlatformControl().AndroidCallUnity(answer);
        }

        Assert.Equal(new object[] { true, false }, ads);
        Assert.Equal(new object[] { "CLICK", "2", "other" }, natives);
    }
}
