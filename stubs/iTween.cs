// Stand-in for the iTween tween package: each tween reaches its end at once, since the engine
// stand-in has no frames to ease over.
using System.Collections;
using UnityEngine;

public class iTween {

  public enum EaseType {
    easeOutBack
  }

  public static Hashtable Hash(params object[] args) {
    Hashtable hash = new Hashtable();
    for (int i = 0; i + 1 < args.Length; i += 2)
      hash[args[i]] = args[i + 1];
    return hash;
  }

  public static void MoveTo(GameObject target, Hashtable args) {
    Vector3 position = target.transform.localPosition;
    if (args.Contains("x"))
      position.x = (float)args["x"];
    if (args.Contains("y"))
      position.y = (float)args["y"];
    target.transform.localPosition = position;
  }

  public static void ScaleTo(GameObject target, Hashtable args) {
    target.transform.localScale = (Vector3)args["scale"];
  }
}
