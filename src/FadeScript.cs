using UnityEngine;

/// <summary>
/// Fades the black canvas: to black while fadeOn, else to clear, and then hides the canvas.
/// </summary>
public class FadeScript : MonoBehaviour
{
    public bool fadeOn;
    private CanvasGroup canvas;

    void Start()
    {
        canvas = GetComponent<CanvasGroup>();
    }

    void Update()
    {
        if (fadeOn)
        {
            canvas.alpha += Time.deltaTime;
        }
        else
        {
            canvas.alpha -= Time.deltaTime;
            if (canvas.alpha <= 0f)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
