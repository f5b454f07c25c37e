/*
 * Runs a fixed wave schedule that spawns copies of prefab at randomly chosen spawn points. Start
 * finds the Timer and starts Waves, which waits until timer.gameOn is true. Waves then alternates
 * waits and Spawn calls, with batch sizes growing and gaps shrinking. After gameOn the schedule
 * lasts 408 s, spawns 167 prefabs, then ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    private float TimeToWait = 0f;
    public GameObject prefab;
    public Transform[] spawns;
    private float cd = 5f;
    private Timer timer;
   
   
    void Start()
    {
         // Must run before Waves starts, since the coroutine's wait condition reads timer.
         timer = FindObjectOfType<Timer>();
        StartCoroutine("Waves");
    }

    /// <summary>
    /// Random.Range with ints excludes its upper bound, so indices stay inside spawns. Each copy
    /// draws its own point, so a batch can stack several at one position, and an empty spawns array
    /// throws.
    /// </summary>
    void Spawn(int nbr = 1){
        for(int i=0; i<nbr; i++){
            int spawnIndex = Random.Range(0, spawns.Length);
            Vector3 position = spawns[spawnIndex].position;
            Instantiate(prefab,position, Quaternion.identity);
        }
    }

     IEnumerator Waves(){
        // Taken before the gameOn wait, so the printed total includes the time spent waiting to
        // start.
        float start = Time.time;
        yield return new WaitUntil(() => timer.gameOn == true);

         // First phase: 10+9+9+9+9 = 46 s and five prefabs; the next block adds 31 s and ten.
         yield return new WaitForSeconds(10f);
        Spawn();
        yield return new WaitForSeconds(9);
        Spawn();
        yield return new WaitForSeconds(9); 
        Spawn();
        yield return new WaitForSeconds(9);
        Spawn(2);
        yield return new WaitForSeconds(9);

        //VAGUE3
        Spawn(2);
        yield return new WaitForSeconds(8);
        Spawn(2);
        yield return new WaitForSeconds(8);
        Spawn(2);
        yield return new WaitForSeconds(8);
        Spawn(2);
        yield return new WaitForSeconds(7);
        Spawn(2);

        //VAGUE4
        for (int i = 0; i<8;i++)
        {
            // Each pass takes 14.5 s and spawns five, so this loop is 116 s and 40 prefabs.
            yield return new WaitForSeconds(7.5f);
            Spawn(2);
            yield return new WaitForSeconds(7f);
            Spawn(3);
        }
        
        for (int i = 0; i<8;i++)
        {
            // 12.5 s per pass, 100 s and 40 prefabs in all.
            yield return new WaitForSeconds(6.5f);
            Spawn(2);
            yield return new WaitForSeconds(6f);
            Spawn(3);
        }

        for (int i = 0; i<8;i++)
        {
            // 10.5 s per pass, 84 s and 40 prefabs in all.
            yield return new WaitForSeconds(5f);
            Spawn(2);
            yield return new WaitForSeconds(5.5f);
            Spawn(3);
        }

        yield return new WaitForSeconds(4f);
        Spawn(2);
        yield return new WaitForSeconds(4f);
        Spawn(2);
        yield return new WaitForSeconds(3f);
        Spawn(2);
        yield return new WaitForSeconds(3f);
        Spawn(2);
        yield return new WaitForSeconds(3f);

        //VAGUE5

        Spawn(3);
        // Gaps shrink from 3 s to 1 s: eight batches of three, 24 prefabs over 14 s.
        yield return new WaitForSeconds(3f);
        Spawn(3);
        yield return new WaitForSeconds(3f);
        Spawn(3);
        yield return new WaitForSeconds(2f);
        Spawn(3);
        yield return new WaitForSeconds(2f);
        Spawn(3);
        yield return new WaitForSeconds(1.5f);
        Spawn(3);
        yield return new WaitForSeconds(1.5f);
        Spawn(3);
        yield return new WaitForSeconds(1f);
        Spawn(3);
        print(Time.time - start);
        yield return null;

    }
}
