// Stand-in for the ad SDK (not the SDK itself): it shows no ad and only logs each call.
using UnityEngine;

public class ZalrefenSdk
{
    // The "more games" address MoreFunURL gives.
    public static string moreFunURL = "http://localhost/more-games";

    static ZalrefenSdk instance;

    public static ZalrefenSdk Instance { get { return instance ?? (instance = new ZalrefenSdk()); } }

    public void ShowSequence(int sequence) { Debug.Log("Ad sequence " + sequence + " (no ad shown)"); }

    public void HideBanner() { Debug.Log("Hide banner"); }

    public string MoreFunURL() { return moreFunURL; }
}
