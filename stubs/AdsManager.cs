// Stand-in for the ad service: no ads are fetched or shown. Each call prints the ad action it
// stands for. Nothing here sets "Removeads", so the game goes on showing ads.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void HideBanner() => Debug.Log("Ads: hide banner");
    public void ShowBannerAtTop() => Debug.Log("Ads: show banner at top");
    public void nativeaddLarge() => Debug.Log("Ads: show large native ad");
    public void Nativealargedestroy() => Debug.Log("Ads: destroy large native ad");
    public void LevelFailleddd() => Debug.Log("Ads: level failed ad");
    public void LevelCompleteee() => Debug.Log("Ads: level complete ad");
    public void LevelPauseddd() => Debug.Log("Ads: level paused ad");
    public void LevelQuittt() => Debug.Log("Ads: quit ad");
    public void BackPressads() => Debug.Log("Ads: back press ad");
    public void Rewardedvideo() => Debug.Log("Ads: rewarded video");
}
