using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement; 

/// <summary>
/// Resets time scale to 1 because WaitForSeconds uses scaled time.
/// </summary>
public class Settime : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		StartCoroutine(timer());
	}
	
	IEnumerator timer()
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("Menu");
	}

	// Update is called once per frame
	void Update ()
	{		
	}
}
