// Stand-in for the ad service the game asks for rewarded ads: there is no ad network here, so it
// never has an ad, and an ad asked for anyway reports that it was not watched.
using System;
using UnityEngine;

public sealed class AdvertisementSystem : MonoBehaviour
{
    public bool IsAdAvailable()
    {
        return false;
    }

    public void ShowAd(Action<bool> finished)
    {
        finished(false);
    }
}
