using UnityEngine;

public class FreeCashHandler : MonoBehaviour {

  public static FreeCashHandler myScript;
  // Coins granted for each download of the promoted game, as much as a coin video.
  public int DownloadGameReward = 500;

  void Awake() {
    myScript = this;
  }
}
