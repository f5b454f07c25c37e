/// <summary>
/// Current and maximum hit points, with damage and death hooks for implementers.
/// </summary>
public interface IHealth
{
    int HP { get; set; }
    int MAXHP { get; set; }

    void TakeDamage();

    void Death();
}
