// Stand-in for the ad, billing and sign-in services behind the game's ads manager. Ads, sign-in,
// Play Games and Facebook only print what was asked; a video counts as watched and a promoted game
// as downloaded; a purchase answers unpaid unless a test's own call sets paid.
using UnityEngine;

public enum RewardType {
  WatchToResume,
  DoubleReward,
  Coins,
  Unlock
}

public class AdsManager : MonoBehaviour {

  public class Product {
    public string id;
  }

  public static AdsManager Instance;
  // In the order the handler's InAppPurchase numbers them: all levels, all characters, both, coin packs 1 to 5.
  public Product[] productIds = {
    new Product { id = "unlock_all_levels" },
    new Product { id = "unlock_all_characters" },
    new Product { id = "unlock_all_levels_characters" },
    new Product { id = "coin_pack_1" },
    new Product { id = "coin_pack_2" },
    new Product { id = "coin_pack_3" },
    new Product { id = "coin_pack_4" },
    new Product { id = "coin_pack_5" }
  };

  public void ShowRateDialog(int level) {
    Debug.Log("ShowRateDialog " + level);
  }

  public void ShowShareDialog(int level) {
    Debug.Log("ShowShareDialog " + level);
  }
}

public class MyAdsManager : AdsManager {

  public static MyAdsManager myScript;
  // The store's answer; only a test's own call sets it.
  public bool paid;

  void Awake() {
    myScript = this;
    Instance = this;
  }

  public void InAppPurchase(int index) {
    Debug.Log("InAppPurchase " + productIds[index].id + (paid ? " paid" : " unpaid"));
    if (paid)
      ExternalInterfaceHandler.Instance.OnReturn();
  }

  public void ShowRewardedVideoAds(RewardType type) {
    Debug.Log("ShowRewardedVideoAds " + type);
    ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(type);
  }

  public void Call_DownloadGameReward() {
    Debug.Log("Call_DownloadGameReward");
    ExternalInterfaceHandler.Instance.OnReturn();
  }

  public void Call_Authenticate() { Debug.Log("Call_Authenticate"); }
  public void Call_GPAuthenticate() { Debug.Log("Call_GPAuthenticate"); }
  public void HideGPlusBtn() { Debug.Log("HideGPlusBtn"); }
  public void ShowGPlusBtn() { Debug.Log("ShowGPlusBtn"); }
  public void Call_FbShare() { Debug.Log("Call_FbShare"); }
  public void Call_FBLike() { Debug.Log("Call_FBLike"); }
  public void Call_AchShow() { Debug.Log("Call_AchShow"); }
  public void Call_LbShow() { Debug.Log("Call_LbShow"); }
  public void Push_LB(int score) { Debug.Log("Push_LB " + score); }
  public void AchievementUnlock(int id) { Debug.Log("AchievementUnlock " + id); }
  public void MenuAd(int level) { Debug.Log("MenuAd " + level); }
  public void IngameAd(int level) { Debug.Log("IngameAd " + level); }
  public void LevelCompAd(int level) { Debug.Log("LevelCompAd " + level); }
  public void LevelFailAd(int level) { Debug.Log("LevelFailAd " + level); }
}
