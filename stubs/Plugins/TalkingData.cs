// Stand-in for the TalkingData analytics plugin: each event is written to the log.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    /// <summary>
    /// appId is neither logged nor kept and nothing leaves the process, where the TalkingData SDK
    /// starts a session under that id and sends its events to the service.
    /// </summary>
    public static void OnStart(string appId, string channelId) { Debug.Log("TalkingData: start " + channelId); }
    public static void OnEnd() { Debug.Log("TalkingData: end"); }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        var parts = new List<string>();
        if (parameters != null) foreach (var kv in parameters) parts.Add(kv.Key + "=" + kv.Value);
        Debug.Log("TalkingData: event " + actionId + " " + string.Join(",", parts));
    }
}

public class TDGAAccount
{
    readonly string id;
    TDGAAccount(string accountId) { id = accountId; }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TalkingData: account " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetLevel(int level) { Debug.Log("TalkingData: " + id + " level " + level); }
    public void SetAccountName(string name) { Debug.Log("TalkingData: " + id + " name " + name); }
    public void SetGameServer(string server) { Debug.Log("TalkingData: " + id + " server " + server); }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { Debug.Log("TalkingData: mission begin " + missionId); }
    public static void OnCompleted(string missionId) { Debug.Log("TalkingData: mission completed " + missionId); }
    public static void OnFailed(string missionId, string cause) { Debug.Log("TalkingData: mission failed " + missionId + " " + cause); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        Debug.Log("TalkingData: purchase " + item + " x" + itemNumber + " for " + priceInVirtualCurrency);
    }
}
