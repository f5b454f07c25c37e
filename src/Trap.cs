/*
 * When an Enemy-tagged collider enters its trigger, the trap spawns fx and kills every EnemyHealth
 * within 1.2 units. It destroys its parent once any enemy is hit; with none in range it remains.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    public GameObject fx;
    private float Range = 1.2f;
    

    void OnTriggerEnter(Collider other) {
        if(other.tag == "Enemy") {
            Explosion();
        }
    }

    void Explosion(){
        Instantiate(fx, transform.position, Quaternion.identity);
        EnemyHealth[] enemies = FindObjectsOfType<EnemyHealth>(); 
        foreach(EnemyHealth enemy in enemies){
            if(Vector3.Distance(enemy.transform.position, transform.position) < Range){
                enemy.Death();
                Destroy(transform.parent.gameObject);
            }
        }
    
    }
    
}
