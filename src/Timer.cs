using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public float timer;
    public bool timeOut;
    private bool asStart;
    public bool gameOn;
    private GameObject fadeCanvas;

    // Start is called before the first frame update
    void Start()
    {
        fadeCanvas = GameObject.Find("FadeCanvas");
    }

    // Update is called once per frame
    void Update()
    {
        // asStart makes sure the one-second countdown chain starts only once.
        if(gameOn && !asStart){
            StartCoroutine(Tic());
            asStart = true;
        }
        string minutes = ((int)timer / 60).ToString();
        // For 125 s this gives "02:05".
        string secondes = (timer % 60).ToString("f0");
        if(timer % 60 <= 9){
             secondes = "0" + secondes;
        }
        
        if(timer < 600) {
            minutes = "0" + minutes;
        }

        if(timer >= 0) {
            GetComponent<Text>().text = minutes + ":" + secondes;
        }

        if (timer < 0) {
            GetComponent<Text>().text = "00:00";
        }

        // On reaching zero this branch runs once: it fades out and loads the cinematic a second later.
        if (timer <= 0f && !timeOut) {
            timeOut = true;

            timer = 0.0f;
            fadeCanvas.SetActive(true);
            fadeCanvas.GetComponent<FadeScript>().fadeOn = true;
            StartCoroutine(WaitBeforeEnd());
            return;
        }
    }

    /// <summary>
    /// Counts down by one whole second, then reschedules itself indefinitely.
    /// </summary>
    IEnumerator Tic(){
        yield return new WaitForSeconds(1);
        timer --;
        StartCoroutine(Tic());
    }


IEnumerator WaitBeforeEnd(){
yield return new WaitForSeconds(1);
SceneManager.LoadScene("FinalCinematic");
}

}
