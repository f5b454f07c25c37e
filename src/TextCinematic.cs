using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextCinematic : MonoBehaviour
{
    public string mytext;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(WaitBeforeNextLetter());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Waits 1 s, then appends one character every 0.06 s, so 50 characters take about 4 s; it adds
    /// to any text already there.
    /// </summary>
    IEnumerator WaitBeforeNextLetter(){
        yield return new WaitForSeconds(1f);
        char[] ch = mytext.ToCharArray();
        for(int i = 0; i<ch.Length; i++){
            char c = ch[i];
            gameObject.GetComponent<Text>().text+= c;
            yield return new WaitForSeconds(0.06f);
        }
    }

}
