using UnityEngine;

/// <summary>
/// Every StepTime the enemy steps one tile toward the nearest living hero, on the larger axis
/// first. It hits the hero or a barricade on that tile instead of moving, and waits while the tile
/// is occupied.
/// </summary>
public class EnemyBehaviour : MonoBehaviour
{
    private float StepTime = 1f;
    private float StunTime = 2f;
    private float nextStepTime = 0f;

    void Start()
    {
        nextStepTime = Time.time + StepTime;
    }

    void Update()
    {
        if (Time.time < nextStepTime)
        {
            return;
        }
        nextStepTime = Time.time + StepTime;

        Health target = null;                                       // The nearest hero still alive
        foreach (Health dude in FindObjectsOfType<Health>())
        {
            if (dude.HP > 0 && (target == null || Vector3.Distance(dude.transform.position, transform.position) < Vector3.Distance(target.transform.position, transform.position)))
            {
                target = dude;
            }
        }
        if (target == null)
        {
            return;
        }

        Vector3 direction = target.transform.position - transform.position;
        Vector3 step = transform.position;
        if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
        {
            step.x += direction.x < 0 ? -Constants.metric : Constants.metric;
        }
        else
        {
            step.z += direction.z < 0 ? -Constants.metric : Constants.metric;
        }

        if (Vector3.Distance(target.transform.position, step) < 0.5f)      // The hero stands on the tile
        {
            target.TakeDamage();
            return;
        }
        foreach (TileBehaviour tile in FindObjectsOfType<TileBehaviour>())
        {
            if (Vector3.Distance(tile.transform.position, step) <= 0.75f)
            {
                BarricadeHealth barricade = tile.Barricaded();
                if (barricade != null)
                {
                    barricade.TakeDamage();
                    return;
                }
                if (tile.Occuped())
                {
                    return;
                }
            }
        }
        transform.position = step;
    }

    /// <summary>
    /// No step and no hit for StunTime.
    /// </summary>
    public void Stun()
    {
        nextStepTime = Time.time + StunTime;
    }
}
