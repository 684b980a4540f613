// Stand-in for the ad service (not the real one): no ad is fetched or shown; each interstitial that
// the scripts ask for through SendMessage("ShowInterstitial") is only printed.
using UnityEngine;

public class InterstitialAd : MonoBehaviour
{
    public void ShowInterstitial() => Debug.Log("Ad: interstitial shown");
}
