using UnityEngine;

/// <summary>
/// The obstacle a ControllerPut hero places; enemies hit it until it breaks.
/// </summary>
public class BarricadeHealth : MonoBehaviour, IHealth
{
    public int MAXHP { get; set; } = 3;
    public int HP { get; set; } = 3;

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
        Destroy(gameObject);
    }
}
