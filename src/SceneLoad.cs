using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneLoad : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartScene());
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Waits two seconds of scaled time before opening the splash scene, so a timeScale of 0 would
    /// stall it.
    /// </summary>
    IEnumerator StartScene()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("SplashScene");
    }
}
