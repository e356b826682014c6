/*
 * Shows a Chartboost interstitial when scene index 0 starts, and on every third call of
 * showInterstitial, counted in Global.
 */
using UnityEngine;
using ChartboostSDK;

public class AdManager : MonoBehaviour {

    void Start()
    {
        if (Application.loadedLevel == 0)
            Chartboost.showInterstitial(CBLocation.Default);
        
    }
    public void showInterstitial() {

        // The check runs before the increment: counter 0 shows an ad, 1 and 2 do not, and 3 shows
        // one again.
        if (Singleton<Global>.Instance.adCounter % 3 == 0)
            Chartboost.showInterstitial (CBLocation.Default);

        Singleton<Global>.Instance.adCounter++;

		}


}
