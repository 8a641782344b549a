using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {

  static GameTests() {
    new GameObject("MyAdsManager").AddComponent<MyAdsManager>();
    new GameObject("FreeCashHandler").AddComponent<FreeCashHandler>();
    new GameObject("NativePopUp").AddComponent<NativePopUp>();
  }

  ExternalInterfaceHandler handler = ExternalInterfaceHandler.Instance;
  StringWriter console = new StringWriter();
  List<eBUTTON_CALL_STATE> returned = new List<eBUTTON_CALL_STATE>();

  public GameTests() {
    PlayerPrefs.DeleteAll();
    MyAdsManager.myScript.paid = false;
    handler.OnInterfaceCallback = null;
    Console.SetOut(console);
  }

  void Press(eBUTTON_CALL_STATE button) {
    handler.OnExternalCallFromGame(button, returned.Add);
  }

  void AssertCharactersBought(int bought) {
    for (int player = 2; player <= 6; player++)
      Assert.Equal(bought, PlayerPrefs.GetInt("Player" + player + "Buyed"));
  }

  [Fact]
  public void MenuEntryAnimationSlidesInAndEndsInMenu() {
    GameObject menu = new GameObject();
    menu.SetActive(false);
    MenuAnimationHandler animation = menu.AddComponent<MenuAnimationHandler>();
    animation.obj_Title = new GameObject();
    animation.obj_SlideBtns = new[] { new GameObject(), new GameObject() };
    animation.obj_ScaleBtns = new[] { new GameObject() };
    animation.SpiderMan = new GameObject();
    animation.obj_Title.transform.localPosition = new Vector3(10, 20, 0);
    animation.obj_SlideBtns[1].transform.localPosition = new Vector3(0, -100, 0);
    animation.SpiderMan.transform.localPosition = new Vector3(30, 40, 0);
    menu.SetActive(true);
    StaticVariables.mPopUpState = ePOPUP.None;

    // After one step the title is at x -490 (from 10), the second slide button at x 500 (from 0),
    // the character at y 540 (from 40), scale buttons at zero, and the state still None.
    IEnumerator steps = animation.onEntryAnimation(1);
    steps.MoveNext();
    Assert.Equal(new Vector3(-490, 20, 0), animation.obj_Title.transform.localPosition);
    Assert.Equal(new Vector3(500, -100, 0), animation.obj_SlideBtns[1].transform.localPosition);
    Assert.Equal(new Vector3(30, 540, 0), animation.SpiderMan.transform.localPosition);
    Assert.Equal(Vector3.zero, animation.obj_ScaleBtns[0].transform.localScale);
    Assert.Equal(ePOPUP.None, StaticVariables.mPopUpState);

    // Running the remaining steps returns each object to where it was placed before activation, at
    // full scale, and only then sets the state to Menu.
    while (steps.MoveNext()) {
    }
    Assert.Equal(new Vector3(10, 20, 0), animation.obj_Title.transform.localPosition);
    Assert.Equal(new Vector3(0, -100, 0), animation.obj_SlideBtns[1].transform.localPosition);
    Assert.Equal(new Vector3(30, 40, 0), animation.SpiderMan.transform.localPosition);
    Assert.Equal(Vector3.one, animation.obj_ScaleBtns[0].transform.localScale);
    Assert.Equal(ePOPUP.Menu, StaticVariables.mPopUpState);
  }

  [Fact]
  public void AdsGetTheLevelStoredLastAndLevelCompleteAlsoAsksToRateAndShare() {
    PlayerPrefs.SetInt("ClickedLevel", 4);
    handler.OnAdsRelatedCalls(eADS_STATE.Menu);
    handler.OnAdsRelatedCalls(eADS_STATE.GamePlay);
    handler.OnAdsRelatedCalls(eADS_STATE.LevelFailed);
    // Each ad call reads ClickedLevel when made: 4 for the first three, 7 for level complete,
    // which also logs it and asks to rate and share.
    PlayerPrefs.SetInt("ClickedLevel", 7);
    handler.OnAdsRelatedCalls(eADS_STATE.LevelComplete);
    Assert.Equal("MenuAd 4\nIngameAd 4\nLevelFailAd 4\nLevelCompAd 7\nLevel No ::7\nShowRateDialog 7\nShowShareDialog 7\n", console.ToString());
  }

  [Fact]
  public void SignInAsksFirstTimeSignInOnlyOnce() {
    Press(eBUTTON_CALL_STATE.SignIn);
    Press(eBUTTON_CALL_STATE.FirstTimeSignIn);
    // A repeated FirstTimeSignIn prints nothing, so one Call_GPAuthenticate is expected.
    Press(eBUTTON_CALL_STATE.FirstTimeSignIn);
    Press(eBUTTON_CALL_STATE.HideGPlus);
    Press(eBUTTON_CALL_STATE.ShowGPlus);
    Assert.Equal("Call_Authenticate\nCall_GPAuthenticate\nHideGPlusBtn\nShowGPlusBtn\n", console.ToString());
  }

  [Fact]
  public void RewardedVideosGrantCoinsOrCallTheCallerBack() {
    Press(eBUTTON_CALL_STATE.CoinVideoAds);
    Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
    // RewardVideoAds adds 1000, taking 500 to 1500, and neither coin video calls back.
    Press(eBUTTON_CALL_STATE.RewardVideoAds);
    Assert.Equal(1500, PlayerPrefs.GetInt("TotalScore"));
    Assert.Empty(returned);
    Press(eBUTTON_CALL_STATE.ResumeVideoAds);
    Press(eBUTTON_CALL_STATE.CharacterUnlockVideoAds);
    Assert.Equal(new[] { eBUTTON_CALL_STATE.ResumeVideoAds, eBUTTON_CALL_STATE.CharacterUnlockVideoAds }, returned);
  }

  [Fact]
  public void UnpaidPurchaseGrantsNothingAndCallsNobodyBack() {
    Press(eBUTTON_CALL_STATE.UnlockAllLevels_Character);
    Assert.Equal(0, PlayerPrefs.GetInt("UnLockedLevels"));
    AssertCharactersBought(0);
    Assert.Empty(returned);
  }

  [Fact]
  public void PaidPurchasesGrantWhatWasPressedAndCallBack() {
    MyAdsManager.myScript.paid = true;
    Press(eBUTTON_CALL_STATE.UnlockAllCharacter);
    AssertCharactersBought(1);
    Assert.Equal(0, PlayerPrefs.GetInt("UnLockedLevels"));
    // Unlocking all levels sets UnLockedLevels to 15, while the character purchase above left it
    // at 0.
    Press(eBUTTON_CALL_STATE.UnlockAllLevels);
    Assert.Equal(15, PlayerPrefs.GetInt("UnLockedLevels"));
    // Cleared so the combined product is seen granting both from zero.
    PlayerPrefs.DeleteAll();
    Press(eBUTTON_CALL_STATE.UnlockAllLevels_Character);
    Assert.Equal(15, PlayerPrefs.GetInt("UnLockedLevels"));
    AssertCharactersBought(1);
    // returned lists each paid press once, in order.
    Press(eBUTTON_CALL_STATE.CoinPack5);
    Assert.Contains("InAppPurchase coin_pack_5 paid\n", console.ToString());
    Assert.Equal(new[] { eBUTTON_CALL_STATE.UnlockAllCharacter, eBUTTON_CALL_STATE.UnlockAllLevels, eBUTTON_CALL_STATE.UnlockAllLevels_Character, eBUTTON_CALL_STATE.CoinPack5 }, returned);
  }

  [Fact]
  public void NativeOffersStartTheSamePurchases() {
    MyAdsManager.myScript.paid = true;
    // A native offer goes through the same purchase, and the state handed back is the plain
    // unlock, not the _Native one.
    Press(eBUTTON_CALL_STATE.UnlockLevels_Native);
    Assert.Equal(15, PlayerPrefs.GetInt("UnLockedLevels"));
    AssertCharactersBought(0);
    Press(eBUTTON_CALL_STATE.UnlockCharacters_Native);
    AssertCharactersBought(1);
    Assert.Equal(new[] { eBUTTON_CALL_STATE.UnlockAllLevels, eBUTTON_CALL_STATE.UnlockAllCharacter }, returned);
  }

  [Fact]
  public void DownloadingAGameAddsTheRewardEachTime() {
    Press(eBUTTON_CALL_STATE.DownloadGame_FreeCash);
    Press(eBUTTON_CALL_STATE.DownloadGame_FreeCash);
    // Each download adds the full reward, so two give twice DownloadGameReward (500 each, 1000 in
    // all).
    Assert.Equal(2 * FreeCashHandler.myScript.DownloadGameReward, PlayerPrefs.GetInt("TotalScore"));
    Assert.Equal(new[] { eBUTTON_CALL_STATE.DownloadGame_FreeCash, eBUTTON_CALL_STATE.DownloadGame_FreeCash }, returned);
  }

  [Fact]
  public void MoreGamesOpensTheStoresSearchPage() {
    Press(eBUTTON_CALL_STATE.MoreGames);
    Assert.StartsWith("OpenURL https://", console.ToString());
    Assert.Contains("/store/search?q=", console.ToString());
  }

  [Fact]
  public void FacebookSharesAndLikes() {
    Press(eBUTTON_CALL_STATE.FBShare);
    Press(eBUTTON_CALL_STATE.FBLike);
    Assert.Equal("Call_FbShare\nCall_FBLike\n", console.ToString());
  }

  [Fact]
  public void PlayGamesShowsAndSubmits() {
    // Show calls carry no number; submit calls pass theirs on.
    handler.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowAchievement);
    handler.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowLeaderboard);
    handler.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore, 120);
    handler.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 3);
    Assert.Equal("Call_AchShow\nCall_LbShow\nPush_LB 120\nAchievementUnlock 3\n", console.ToString());
  }

  [Fact]
  public void BuyButtonSaysBuyUntilAPriceIsStored() {
    // Index 3 is coin_pack_1; the label is Buy until a string is stored under that id.
    Assert.Equal("Buy", handler.getStringForBuyButtons(3));
    PlayerPrefs.SetString(AdsManager.Instance.productIds[3].id, "$0.99");
    Assert.Equal("$0.99", handler.getStringForBuyButtons(3));
  }

  [Fact]
  public void OnReturnGrantsByStateOrLastPressedAndCallsBackOnce() {
    // Given a state, OnReturn grants it with no press, and nothing lands in returned.
    handler.OnReturn(eBUTTON_CALL_STATE.UnlockAllLevels);
    Assert.Equal(15, PlayerPrefs.GetInt("UnLockedLevels"));
    Press(eBUTTON_CALL_STATE.UnlockAllCharacter);
    // Without a state it grants the last pressed button; the second call leaves the flags at 1 and
    // returns nothing more.
    handler.OnReturn();
    handler.OnReturn();
    AssertCharactersBought(1);
    Assert.Equal(new[] { eBUTTON_CALL_STATE.UnlockAllCharacter }, returned);
  }
}
