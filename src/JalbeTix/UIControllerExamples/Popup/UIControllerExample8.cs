/*
 * Popup example that, when shown, runs the base Show and then deactivates every other UIController
 * found beneath it. Private helpers resolve a child UIController by transform path and show or
 * hide it, returning quietly when the path or component is missing.
 */
using UnityEngine;
using JalbeTix.UIControllerExamples;
using UnityEngine.UI;

namespace JalbeTix.UIControllerExamples.Popup
{
  using JalbeTix.UIController;
  /** Example 8: pop up multiple UIController.
   */
  public class UIControllerExample8 : UIControllerExample {
    public override void Show () {
      base.Show();
      // hide all child UIControllers of this
      UIController[] uic = this.GetComponentsInChildren<UIController>();
      foreach (UIController c in uic) {
        // GetComponentsInChildren also returns the component on this object itself, so without
        // this check the popup would deactivate its own GameObject right after showing.
        if (c != this)
          c.gameObject.SetActive(false);
      }
    }
    private void ShowChild (string path) {
      UIController c = this.GetChild(path);
      if (c == null)
        return;
      c.Show();
    }
    private void HideChild (string path) {
      UIController c = this.GetChild(path);
      if (c == null)
        return;
      c.Hide();
    }
    /// <summary>
    /// Returns null both when transform.Find matches no descendant at that path and when the
    /// matched object carries no UIController.
    /// </summary>
    private UIController GetChild (string path) {
      Transform t = this.transform.Find(path);
      if (t == null)
        return null;
      return t.GetComponent<UIController>();
    }
  }
}
