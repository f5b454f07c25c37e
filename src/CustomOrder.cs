/*
 * Re-sorts the sprite each frame so that lower z draws in front, offset by its starting order.
 */
using UnityEngine;

public class CustomOrder : MonoBehaviour
{
    private SpriteRenderer sr;
    int start = 0;
    
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        if (sr == null)
        {
            Destroy(this);
            return;
        }
        start = sr.sortingOrder;
    }

    void Update()
    {
        // With start 0 and z 3: (50 - 3) * 5 = 235.
        int currentZPos = 50 - Mathf.RoundToInt(this.transform.position.z);
        sr.sortingOrder = currentZPos * 5 + start;
    }
}
