/*
 * Runs the credits timeline with two coroutines started together from Start: the fade script is
 * enabled at 5 seconds, and the main menu loads at 22 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class CreditFade : MonoBehaviour {

    public GameObject fadeCanvas;
	// Use this for initialization
	void Start () {
        StartCoroutine(FirstFade());
        StartCoroutine(WaitBeforeEnd());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    IEnumerator FirstFade()
    {
        yield return new WaitForSeconds(5);
        fadeCanvas.GetComponent<FadeScript>().enabled = true;
    }

    IEnumerator WaitBeforeEnd()
    {
        // This wait runs alongside the 5 second one rather than after it, because both coroutines
        // start in Start.
        yield return new WaitForSeconds(20);
        fadeCanvas.SetActive(true);
        fadeCanvas.GetComponent<FadeScript>().fadeOn = true;
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("MainMenu");
    }
}
