using UnityEngine;

/// <summary>
/// Offers the same purchases as the shop's buttons, handing on the caller that is waiting; it grants
/// nothing by itself.
/// </summary>
public class NativePopUp : MonoBehaviour {

  public static NativePopUp myScript;

  void Awake() {
    myScript = this;
  }

  public void UnLockAllLevels() {
    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, ExternalInterfaceHandler.Instance.OnInterfaceCallback);
  }

  public void UnLockAllGuns() {
    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter, ExternalInterfaceHandler.Instance.OnInterfaceCallback);
  }
}
