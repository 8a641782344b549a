/*
 * Plays the menu's entry animation. Awake caches the resting positions, and a caller runs
 * onEntryAnimation as a coroutine with StartCoroutine. That coroutine pushes the title 500 units
 * left, the character 500 up and the slide buttons 500 right, and shrinks the scale buttons to
 * zero. After DelayTime it tweens them back one after another with iTween. The popup state is set
 * to Menu only after the whole sequence of waits has elapsed.
 */
using System.Collections;
using UnityEngine;

public class MenuAnimationHandler : MonoBehaviour {

  /// <summary>
  /// Every slide button returns to this x, taken from the first button, so all of them share one
  /// column; Awake needs at least one slide button.
  /// </summary>
  float xStartPos;
  float xTitlePos;
  float ySpiderManPos;
  public GameObject[] obj_SlideBtns;
  public GameObject[] obj_ScaleBtns;
  public GameObject obj_Title, Obj_Of;
  public GameObject SpiderMan;

  void Awake() {
    xStartPos = obj_SlideBtns[0].transform.localPosition.x;

    if (obj_Title)
      xTitlePos = obj_Title.transform.localPosition.x;

    if (SpiderMan)
      ySpiderManPos = SpiderMan.transform.localPosition.y;
  }

  public IEnumerator onEntryAnimation(float DelayTime = 0) {

    if (obj_Title)
      obj_Title.transform.localPosition = new Vector3(xTitlePos - 500, obj_Title.transform.localPosition.y, obj_Title.transform.localPosition.z);

    if (SpiderMan)
      SpiderMan.transform.localPosition = new Vector3(SpiderMan.transform.localPosition.x, ySpiderManPos + 500, SpiderMan.transform.localPosition.z);

    foreach (GameObject _g in obj_SlideBtns)
      _g.transform.localPosition = new Vector3(xStartPos + 500, _g.transform.localPosition.y, _g.transform.localPosition.z);

    foreach (GameObject _g in obj_ScaleBtns)
      _g.transform.localScale = Vector3.zero;


    // Timing after DelayTime, with a title, three slide buttons, two scale buttons and the
    // character: 0.4s + 3 × 0.15s + 2 × 0.15s + 0.6s + a final 0.15s makes 1.9s before the state
    // changes.
    yield return new WaitForSeconds(DelayTime);

    if (obj_Title) {
      iTween.MoveTo(obj_Title, iTween.Hash("x", xTitlePos, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
      yield return new WaitForSeconds(0.4f);
    }

    foreach (GameObject _g in obj_SlideBtns) {
      iTween.MoveTo(_g, iTween.Hash("x", xStartPos, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
      yield return new WaitForSeconds(0.15f);
    }

    foreach (GameObject _g in obj_ScaleBtns) {
      iTween.ScaleTo(_g, iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
      yield return new WaitForSeconds(0.15f);
    }

    if (SpiderMan) {
      iTween.MoveTo(SpiderMan, iTween.Hash("y", ySpiderManPos, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
      // Waits 0.6s although the tween runs for 1s, so the final wait and state change come while
      // the character is still moving.
      yield return new WaitForSeconds(0.6f);
    }


    yield return new WaitForSeconds(0.15f);
    StaticVariables.mPopUpState = ePOPUP.Menu;
  }
}
