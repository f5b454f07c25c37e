/*
 * Tests a box above the tile for occupants by tag, giving a yes or no check and a lookup of any
 * barricade there.
 */
using UnityEngine;

public class TileBehaviour : MonoBehaviour
{
    Vector3 center;
    float modifier = 1.2f; 
    void Start()
    {
        center = transform.position;
        // Example: with metric 1.2, the probe centre sits 1 unit above the tile.
        center.y += Constants.metric / modifier;
    }


    public bool Occuped(){
        // OverlapBox takes half-extents, so each side spans 2 × metric / 1.2, which is 2 units
        // when metric is 1.2.
        Collider[] hitColliders = Physics.OverlapBox(center, Vector3.one * Constants.metric / modifier);
        foreach(Collider c in hitColliders){
            if(c.tag == "Player" || c.tag == "Obstacle" || c.tag == "Enemy") return true;
        }
        return false;
    }

    public BarricadeHealth Barricaded(){
        Collider[] hitColliders = Physics.OverlapBox(center, Vector3.one * Constants.metric / modifier);
        foreach(Collider c in hitColliders){
            if(c.tag == "Obstacle"){
                // Returns the first Obstacle collider that carries BarricadeHealth; obstacles
                // without it are skipped.
                if(c.GetComponent<BarricadeHealth>()) return c.GetComponent<BarricadeHealth>();
            } 
        }
        return null;

    }

    private void OnDrawGizmosSelected() {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(center, Vector3.one * Constants.metric/modifier);
    }

}
