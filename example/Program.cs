// The start, doing the engine's part: it creates the objects that the game's scene holds, plays the
// menu's entry animation step by step, then presses a button for each argument.
using System;
using System.Collections;
using UnityEngine;

// The object is active, so Awake runs now and sets the static myScript fields, plus the ads
// manager's Instance, used by the calls below.
new GameObject("MyAdsManager").AddComponent<MyAdsManager>();
new GameObject("FreeCashHandler").AddComponent<FreeCashHandler>();
new GameObject("NativePopUp").AddComponent<NativePopUp>();

GameObject menu = new GameObject("Menu");
menu.SetActive(false);
MenuAnimationHandler animation = menu.AddComponent<MenuAnimationHandler>();
animation.obj_Title = new GameObject("Title");
animation.obj_SlideBtns = new[] { new GameObject("PlayButton"), new GameObject("ShopButton") };
animation.obj_ScaleBtns = new[] { new GameObject("SoundButton"), new GameObject("RateButton") };
animation.SpiderMan = new GameObject("Character");
animation.obj_SlideBtns[1].transform.localPosition = new Vector3(0, -100, 0);
menu.SetActive(true);

GameObject[] shown = { animation.obj_Title, animation.obj_SlideBtns[0], animation.obj_SlideBtns[1], animation.obj_ScaleBtns[0], animation.obj_ScaleBtns[1], animation.SpiderMan };
// Nothing schedules the coroutine, so each MoveNext runs it to its next yield and the loop prints
// every object between steps.
IEnumerator steps = animation.onEntryAnimation(1);
for (int step = 1; steps.MoveNext(); step++) {
  Console.Write("Step " + step + ":");
  foreach (GameObject _g in shown)
    Console.Write(" " + _g.name + " at " + _g.transform.localPosition + " scale " + _g.transform.localScale.x + ";");
  Console.WriteLine();
}
Console.WriteLine("Popup state: " + StaticVariables.mPopUpState);

foreach (string arg in args) {
  // An argument is Name or Name=number, e.g. SubmitScore=120; without a number the value is 0, and
  // a non-numeric one makes int.Parse throw.
  string[] parts = arg.Split('=');
  int value = parts.Length > 1 ? int.Parse(parts[1]) : 0;
  Console.WriteLine("> " + arg);
  // Ad states are tried first; a bare number also parses as an eADS_STATE, so it lands here too.
  if (Enum.TryParse(parts[0], out eADS_STATE adsState)) {
    ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(adsState);
  } else if (Enum.TryParse(parts[0], out eBUTTON_CALL_STATE button)) {
    if (button is eBUTTON_CALL_STATE.ShowAchievement or eBUTTON_CALL_STATE.ShowLeaderboard or eBUTTON_CALL_STATE.SubmitAchievement or eBUTTON_CALL_STATE.SubmitScore)
      ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(button, value);
    else
      ExternalInterfaceHandler.Instance.OnExternalCallFromGame(button, state => Console.WriteLine("Returned " + state));
  } else {
    // Any other name is stored as a PlayerPrefs int, e.g. TotalScore=300, before the presses that
    // follow.
    PlayerPrefs.SetInt(parts[0], value);
  }
}

Console.WriteLine("TotalScore " + PlayerPrefs.GetInt("TotalScore") + ", UnLockedLevels " + PlayerPrefs.GetInt("UnLockedLevels"));
for (int player = 2; player <= 6; player++)
  Console.WriteLine("Player" + player + "Buyed " + PlayerPrefs.GetInt("Player" + player + "Buyed"));
for (int product = 0; product < AdsManager.Instance.productIds.Length; product++)
  Console.WriteLine("Buy button " + product + ": " + ExternalInterfaceHandler.Instance.getStringForBuyButtons(product));
