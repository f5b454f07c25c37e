using UnityEngine;

/// <summary>
/// An enemy's health: one hit kills it, and each kill gives the heroes energy.
/// </summary>
public class EnemyHealth : MonoBehaviour, IHealth
{
    public int MAXHP { get; set; } = 1;
    public int HP { get; set; } = 1;

    public void TakeDamage()
    {
        HP = HP - 1;
        if (HP <= 0)
        {
            Death();
        }
    }

    public void Death()
    {
        foreach (Controller dude in FindObjectsOfType<Controller>())      // Energy on an enemy killed
        {
            dude.GetEnergy();
        }
        Destroy(gameObject);
    }
}
