// Stand-in for the MTA analytics SDK (MtaService, MtaAppMonitor): records and logs each call;
// nothing is sent anywhere.
using System.Collections.Generic;
using System.Linq;

public static class MtaService
{
    public enum MTAStatReportStrategy { INSTANT }

    /// <summary>Every call made, as text, in order.</summary>
    public static readonly List<string> calls = new List<string>();

    private static void Record(string call)
    {
        calls.Add(call);
        UnityEngine.Debug.Log("MtaService." + call);
    }

    public static void SetDebugEnable(bool enable) { Record("SetDebugEnable(" + enable + ")"); }
    public static void SetCustomUserId(string userId) { Record("SetCustomUserId(" + userId + ")"); }
    public static void SetInstallChannel(string channel) { Record("SetInstallChannel(" + channel + ")"); }
    public static void SetStatSendStrategy(MTAStatReportStrategy strategy) { Record("SetStatSendStrategy(" + strategy + ")"); }
    public static void StartStatServiceWithAppKey(string appKey) { Record("StartStatServiceWithAppKey(" + appKey + ")"); }
    public static void ReportAppMonitorStat(MtaAppMonitor monitor) { Record("ReportAppMonitorStat(" + monitor.InterfaceName + ")"); }
    public static void TrackCustomKVEvent(string eventId, Dictionary<string, string> properties)
    {
        Record("TrackCustomKVEvent(" + eventId + ", " + string.Join(",", properties.Select(p => p.Key + "=" + p.Value)) + ")");
    }
}

public class MtaAppMonitor
{
    public const int SUCCESS_RESULT_TYPE = 0;
    public string InterfaceName { get; private set; }
    public long RequestSize { get; set; }
    public long ResponseSize { get; set; }
    public long MillisecondsConsume { get; set; }
    public int ResultType { get; set; }
    public int ReturnCode { get; set; }
    public int Sampling { get; set; }
    public MtaAppMonitor(string interfaceName) { InterfaceName = interfaceName; }
}
