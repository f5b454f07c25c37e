using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CooldownUIScript : MonoBehaviour {

    public GameObject[] cooldownImages;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Icon index dudes must be in range of cooldownImages. The fill drops from 1 to 0 over CD
    /// seconds.
    /// </summary>
    public IEnumerator Cooldown(int dudes, float CD)                                // Cooldown function
    {
        float start = Time.time;                                                    // Start time of cooldown
        float end = start + CD;                                                     // End time of cooldown
        cooldownImages[dudes].GetComponent<Image>().fillAmount = 1f;
        #region Fill logic

        while (Time.time < end)                                                     // While time.time < the end time, the cooldown logics is active
        {
            // end and start are swapped, so it yields 1 at start and 0 at end; at CD 1, half a
            // second in gives 0.5.
            cooldownImages[dudes].GetComponent<Image>().fillAmount = Mathf.InverseLerp(end, start, Time.time);  // InverseLerp empties the image as the cooldown runs out
            yield return null;
        }
        #endregion

        yield return null;                                                          // Wait

    }
}
