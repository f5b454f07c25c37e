using UnityEngine;

public class CreditCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // alpha clamps at 1 in CanvasGroup, so the canvas is fully shown after about one second.
        GetComponent<CanvasGroup>().alpha += Time.deltaTime;
    }
}
