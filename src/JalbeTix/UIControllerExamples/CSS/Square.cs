/*
 * Declares an empty subclass of UIController that adds no members of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



namespace JalbeTix.UIControllerExamples.CSS {
  using JalbeTix.UIController;
  public class Square : UIController {}
}
