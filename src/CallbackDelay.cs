/*
 * Runs an action after a delay using a coroutine on a lazily created, shared component; the first
 * access to Instance creates a GameObject named CB_Delay to host it. A null action is skipped.
 */
using System.Collections;
using UnityEngine;

public class CallbackDelay : MonoBehaviour
{
  public static CallbackDelay Instance
  {
    get
    {
      if(null == instance)
      {
        GameObject go = new GameObject("CB_Delay");

        instance = go.AddComponent<CallbackDelay>();
      }

      return instance;
    }
  }

  public void CallAndDelay(float delay, System.Action action)
  {
    StartCoroutine(CallAndDelayCoroutine(delay, action));
  }

  IEnumerator CallAndDelayCoroutine(float delay, System.Action action)
  {
    yield return new WaitForSeconds(delay);
    if(null != action)
      action();
  }

  private static CallbackDelay instance;
}
