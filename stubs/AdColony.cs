// Stand-in for the video ad service's plug-in: no video plays. A zone that Configure named is
// available, and showing it reports the video as watched through the callbacks.
using System;
using System.Collections.Generic;

public static class AdColony
{
    public static Action<bool> OnVideoFinished;
    public static Action<bool, string, int> OnV4VCResult;
    private static readonly List<string> zones = new List<string>();

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        zones.Clear();
        zones.AddRange(zoneIds);
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return zones.Contains(zoneId);
    }

    public static bool ShowVideoAd(string zoneId)
    {
        if (!IsVideoAvailable(zoneId))
            return false;
        if (OnVideoFinished != null)
            OnVideoFinished(true);
        return true;
    }

    public static bool IsV4VCAvailable(string zoneId)
    {
        return zones.Contains(zoneId);
    }

    public static bool ShowV4VC(bool showPopup, string zoneId)
    {
        if (!IsV4VCAvailable(zoneId))
            return false;
        if (OnVideoFinished != null)
            OnVideoFinished(true);
        if (OnV4VCResult != null)
            OnV4VCResult(true, "reward", 1);
        return true;
    }
}
