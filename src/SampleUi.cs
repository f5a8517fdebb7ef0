/*
 * Draws a single fixed button near the top-left corner on every GUI pass, and ignores its click
 * result.
 */
using UnityEngine;

public class SampleUi : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnGUI()
    {
        var baseRect = new Rect(5, 5, 200, 50);

        GUI.Button(baseRect, "=========");
    }
}
