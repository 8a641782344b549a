/*
 * Routes game UI requests to an ads, purchase, sign-in and leaderboard manager, and applies the
 * results to saved player preferences. A caller passes a button state and an optional callback to
 * OnExternalCallFromGame, which stores both and forwards the request. When the external side
 * reports back through OnReturn or OnVideoAdsViewSuccess, rewards or unlocks are written to
 * PlayerPrefs and the stored callback is told which state finished. Ad placement calls go through
 * OnAdsRelatedCalls, which first loads the clicked level number that the private ad helpers pass
 * on. The handler is reached through a lazily created singleton that survives scene loads.
 */
using UnityEngine;

public enum eADS_STATE {
  Menu,
  GamePlay,
  LevelComplete,
  LevelFailed
}

public enum eBUTTON_CALL_STATE {
  None,

  //UISIGNIN
  FirstTimeSignIn,
  SignIn,
  FBConnect,
  HideGPlus,
  ShowGPlus,
  PromoCode,

  //UIVIDEOADS
  ResumeVideoAds,
  RewardVideoAds,
  CoinVideoAds,
  CharacterUnlockVideoAds,

  //UIINAPP
  CoinPack1,
  CoinPack2,
  CoinPack3,
  CoinPack4,
  CoinPack5,
  CoinPack6,
  CoinPack7,
  CoinPack8,
  CoinPack9,
  CoinPack10,


  RemoveAds,
  UnlockAllCharacter,
  UnlockAllLevels,
  UnlockAllLevels_Character,
  Discount,
  ResumeInApp,

  DownloadGame_FreeCash,
  MoreGames,

  //PGS
  ShowAchievement,
  ShowLeaderboard,

  SubmitAchievement,
  SubmitScore,

  FBShare,
  FBLike,

  UnlockLevels_Native,
  UnlockCharacters_Native,
}

public class ExternalInterfaceHandler : MonoBehaviour {

  /// <summary>
  /// Receives the state that completed: either the one resolved in OnReturn or the video-ad state
  /// from OnVideoAdsViewSuccess.
  /// </summary>
  public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
  public ExternalInterfaceCallBack OnInterfaceCallback;

  private static ExternalInterfaceHandler mInstance = null;
  /// <summary>
  /// Overwritten on every OnExternalCallFromGame call, so only the most recent request is
  /// remembered.
  /// </summary>
  private eBUTTON_CALL_STATE mButtonState;

  private string _status=string.Empty;

  private bool isTesting;
  /// <summary>
  /// Level number read from the ClickedLevel preference by OnAdsRelatedCalls. It stays 0 until that
  /// method runs, and the public ad helpers use whatever value was read last.
  /// </summary>
  int AdLevelNo;

  public static ExternalInterfaceHandler Instance {
    get {
      // Created on first access: a new GameObject kept across scene loads gets this component.
      // Only this getter assigns mInstance.
      if (mInstance == null) {
        var _obj = new GameObject();
        _obj.name = "ExternalInterfaceHandler";
        DontDestroyOnLoad(_obj);
        _obj.AddComponent<ExternalInterfaceHandler>();
        mInstance = _obj.GetComponent<ExternalInterfaceHandler>();
      }
      return mInstance;
    }
  }

  public void OnAdsRelatedCalls(eADS_STATE mAdsState) {
    // Read before the switch because every ad helper below passes AdLevelNo to the manager.
    AdLevelNo = PlayerPrefs.GetInt("ClickedLevel");
    switch (mAdsState) {
      case eADS_STATE.GamePlay:
        InGame_Ad_INT();
        break;
      case eADS_STATE.LevelComplete:
        LC_AD();
        break;
      case eADS_STATE.LevelFailed:
        LF_AD();
        break;
      case eADS_STATE.Menu:
        Menu_Ad_INT();
        break;
    }
  }

  public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null) {
    // Any callback still pending from an earlier request is replaced, and passing none clears it,
    // so OnReturn then notifies nobody.
    OnInterfaceCallback = onCallBack;
    mButtonState = _touchState;
    switch (_touchState) {
      case eBUTTON_CALL_STATE.SignIn:

        // Each case checks the manager reference first; with no manager present the request does
        // nothing beyond storing the state and callback above.
        if (MyAdsManager.myScript)
          MyAdsManager.myScript.Call_Authenticate();

        break;
      case eBUTTON_CALL_STATE.FirstTimeSignIn:

        // Authentication runs only while the FirstSingIn flag is 0. The flag is set to 1 even when
        // no manager exists, so later calls skip this sign-in until the preference is reset.
        if (PlayerPrefs.GetInt("FirstSingIn") == 0) {
          if (MyAdsManager.myScript)
            MyAdsManager.myScript.Call_GPAuthenticate();

          PlayerPrefs.SetInt("FirstSingIn", 1);
        }

        break;
      // This state, like PromoCode, RemoveAds, ResumeInApp and CoinPack6 to CoinPack10, only
      // stores the state and callback above.
      case eBUTTON_CALL_STATE.FBConnect:
        break;
      case eBUTTON_CALL_STATE.HideGPlus:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.HideGPlusBtn();

        break;
      case eBUTTON_CALL_STATE.ShowGPlus:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.ShowGPlusBtn();

        break;
      case eBUTTON_CALL_STATE.PromoCode:
        break;
      case eBUTTON_CALL_STATE.ResumeVideoAds:

        // Each video-ad case passes a reward type, and OnVideoAdsViewSuccess later maps that type
        // back to a coin grant or a callback.
        if (MyAdsManager.myScript)
          MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.WatchToResume);

        break;
		case eBUTTON_CALL_STATE.RewardVideoAds:


				if (MyAdsManager.myScript)
					MyAdsManager.myScript.ShowRewardedVideoAds (RewardType.DoubleReward);

				break;
			case eBUTTON_CALL_STATE.CoinVideoAds:

				if (MyAdsManager.myScript)
					MyAdsManager.myScript.ShowRewardedVideoAds (RewardType.Coins);

				break;
      case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.Unlock);

        break;
      case eBUTTON_CALL_STATE.CoinPack1:

        // Coin packs 1 to 5 use purchase indices 3 to 7; for example, CoinPack3 calls
        // InAppPurchase(5). Indices 0 to 2 belong to the unlock purchases below.
        if (MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(3);

				break;
			case eBUTTON_CALL_STATE.CoinPack2:

				if (MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(4);

				break;
			case eBUTTON_CALL_STATE.CoinPack3:

				if (MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(5);

				break;
			case eBUTTON_CALL_STATE.CoinPack4:

				if (MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(6);

				break;
			case eBUTTON_CALL_STATE.CoinPack5:

				if (MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(7);

				break;
      case eBUTTON_CALL_STATE.CoinPack6:
        break;
      case eBUTTON_CALL_STATE.CoinPack7:
        break;
      case eBUTTON_CALL_STATE.CoinPack8:
        break;
      case eBUTTON_CALL_STATE.CoinPack9:
        break;
      case eBUTTON_CALL_STATE.CoinPack10:
        break;
      case eBUTTON_CALL_STATE.RemoveAds:
        break;
      case eBUTTON_CALL_STATE.UnlockAllCharacter:

         if (MyAdsManager.myScript)
          MyAdsManager.myScript.InAppPurchase(1);

        break;
      case eBUTTON_CALL_STATE.UnlockAllLevels:

       if (MyAdsManager.myScript)
          MyAdsManager.myScript.InAppPurchase(0);

        break;
      case eBUTTON_CALL_STATE.UnlockAllLevels_Character:

         if (MyAdsManager.myScript)
          MyAdsManager.myScript.InAppPurchase(2);

        break;
      case eBUTTON_CALL_STATE.ResumeInApp:
        break;
      case eBUTTON_CALL_STATE.DownloadGame_FreeCash:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.Call_DownloadGameReward();

        break;
			case eBUTTON_CALL_STATE.MoreGames:

			Application.OpenURL ("https://play.google.com/store/search?q=welnenix&hl=en");

        break;
		case eBUTTON_CALL_STATE.FBShare:

			if (MyAdsManager.myScript)
				MyAdsManager.myScript.Call_FbShare ();

			break;
		case eBUTTON_CALL_STATE.FBLike:

			if (MyAdsManager.myScript)
				MyAdsManager.myScript.Call_FBLike ();

			break;

        case eBUTTON_CALL_STATE.UnlockLevels_Native:
            // These two cases call the native pop-up object directly instead of going through the
            // ads manager.
            NativePopUp.myScript.UnLockAllLevels();
           break;
        case eBUTTON_CALL_STATE.UnlockCharacters_Native:
                NativePopUp.myScript.UnLockAllGuns();
            break;      
    }
  }

  /// <summary>
  /// Leaderboard and achievement requests; unlike OnExternalCallFromGame, these touch neither the
  /// stored state nor the callback. ScoreVal is the score for SubmitScore and the argument passed
  /// to AchievementUnlock for SubmitAchievement, and the two show requests ignore it.
  /// </summary>
  public void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState, int ScoreVal = 0) {
    switch (_touchState) {
      case eBUTTON_CALL_STATE.ShowAchievement:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.Call_AchShow();

        break;
      case eBUTTON_CALL_STATE.ShowLeaderboard:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.Call_LbShow();

        break;
      case eBUTTON_CALL_STATE.SubmitScore:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.Push_LB(ScoreVal);

        break;

      case eBUTTON_CALL_STATE.SubmitAchievement:

        if (MyAdsManager.myScript)
          MyAdsManager.myScript.AchievementUnlock(ScoreVal);

        break;
    }
  }

  public void OnReturn(eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None, string _status = "") {

    // With no state given, this falls back to mButtonState, the last button pressed in
    // OnExternalCallFromGame, as a store's purchase callback returns without a state.
    if (mState == eBUTTON_CALL_STATE.None)
      mState = mButtonState;

    // Only the unlock and free-cash states change saved data; other states leave it unchanged and
    // go straight to the callback.
    switch (mState) {
      case eBUTTON_CALL_STATE.UnlockAllCharacter:
        PlayerPrefs.SetInt ("Player2Buyed", 1);
        PlayerPrefs.SetInt ("Player3Buyed", 1);
        PlayerPrefs.SetInt ("Player4Buyed", 1);
        PlayerPrefs.SetInt ("Player5Buyed", 1);
        PlayerPrefs.SetInt ("Player6Buyed", 1);
        break;
      case eBUTTON_CALL_STATE.UnlockAllLevels:
		// Sets the unlocked level count to 15 outright rather than raising it by a step.
		PlayerPrefs.SetInt ("UnLockedLevels", 15);
        break;
      case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
      		PlayerPrefs.SetInt ("UnLockedLevels", 15);
		        PlayerPrefs.SetInt ("Player2Buyed", 1);
        	PlayerPrefs.SetInt ("Player3Buyed", 1);
        	PlayerPrefs.SetInt ("Player4Buyed", 1);
        	PlayerPrefs.SetInt ("Player5Buyed", 1);
        	PlayerPrefs.SetInt ("Player6Buyed", 1);
        break;
      case eBUTTON_CALL_STATE.Discount:
        break;
      case eBUTTON_CALL_STATE.ResumeInApp:
        break;
      case eBUTTON_CALL_STATE.DownloadGame_FreeCash:

        // Adds the download reward to the saved total; for example, a total of 1200 and a reward
        // of 300 store 1500.
        int FreeCash = PlayerPrefs.GetInt("TotalScore")+FreeCashHandler.myScript.DownloadGameReward;
        PlayerPrefs.SetInt("TotalScore",FreeCash);

        break;
    }

    // The callback gets the resolved state, so a fallback from None reports the remembered button.
    // Clearing it afterwards means each request notifies its caller at most once through this
    // path.
    if (OnInterfaceCallback != null) {
      OnInterfaceCallback(mState);
    }
    OnInterfaceCallback = null;
  }

  /// <summary>
  /// Coin rewards are added straight to TotalScore without invoking the callback. Resume and unlock
  /// rewards only notify the stored callback and leave it set.
  /// </summary>
  public void OnVideoAdsViewSuccess(RewardType mRewardType) {
    if (mRewardType == RewardType.Coins) {
      // Coins add 500 and DoubleReward adds 1000, so a total of 200 becomes 700 or 1200.
      int earnMoney = PlayerPrefs.GetInt("TotalScore") + 500;
      PlayerPrefs.SetInt("TotalScore", earnMoney);
    }else if (mRewardType == RewardType.DoubleReward) {
      int earnMoney = PlayerPrefs.GetInt("TotalScore") + 1000;
      PlayerPrefs.SetInt("TotalScore", earnMoney);
    } else if (mRewardType == RewardType.WatchToResume) {
      if (OnInterfaceCallback != null) {
        OnInterfaceCallback(eBUTTON_CALL_STATE.ResumeVideoAds);
      }
    } else if (mRewardType == RewardType.Unlock) {
      if (OnInterfaceCallback != null) {
        OnInterfaceCallback(eBUTTON_CALL_STATE.CharacterUnlockVideoAds);
      }
    }
  }

  /// <summary>
  /// Returns the label saved under the product id at buttonId, or "Buy" when no manager exists or
  /// nothing is saved under that id.
  /// </summary>
  public string getStringForBuyButtons(int buttonId) {
    string str = "Buy";

    if (MyAdsManager.myScript)
      str = PlayerPrefs.GetString(AdsManager.Instance.productIds[buttonId].id, "Buy");

    return str;
  }

  public void InGame_Ad_INT() {
    if (MyAdsManager.myScript)
      MyAdsManager.myScript.IngameAd(AdLevelNo);
  }

  public void Menu_Ad_INT() {
    if (MyAdsManager.myScript)
      MyAdsManager.myScript.MenuAd(AdLevelNo);
  }

  void LC_AD() {
    // Returning early also skips the rate and share dialogs below, which otherwise run after every
    // level-complete ad with the same level number.
    if (MyAdsManager.myScript == null) {
      return;
    }

    MyAdsManager.myScript.LevelCompAd(AdLevelNo);
    Debug.Log("Level No ::" + AdLevelNo);

    AdsManager.Instance.ShowRateDialog(AdLevelNo);
    AdsManager.Instance.ShowShareDialog(AdLevelNo);
  }

  void LF_AD() {
    if (MyAdsManager.myScript)
      MyAdsManager.myScript.LevelFailAd(AdLevelNo);
  }
}
