using UnityEngine;

/// <summary>
/// A hero's health, shown by UIManager. At 0 HP the hero's Controller is disabled, so it takes no
/// more input.
/// </summary>
public class Health : MonoBehaviour, IHealth
{
    public int MAXHP { get; set; } = 3;     // Three health pips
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
        GetComponent<Controller>().enabled = false;     // Its OnDisable hides the circle and the target
    }
}
