/*
 * Check the enemies' walk and attack, the spawner's timing and the trap by building a scene
 * through Play.Scene, stepping simulated time with Time.Run and reading tiles with Play.Tile,
 * which rounds world x and z. Objects made inside the scene lambda are kept in locals so the
 * assertions can reach them after loading.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The enemies' advance, the waves that bring them, and the trap.</summary>
public class EnemyTests
{
    [Fact]
    public void EnemyStepsTowardTheNearestHeroBreaksABarricadeThenHitsTheHero()
    {
        Controller hero = null, other = null;
        EnemyHealth enemy = null;
        Play.Scene(() =>
        {
            hero = Play.Hero<Controller>(1, 0);
            // A second hero four rows away, whose untouched health at the end shows the enemy goes
            // only for the nearest hero.
            other = Scenes.Hero<Controller>("Other", 1, 4, 1);
            // The barricade sits on tile 2, between the enemy on tile 3 and the hero on tile 1, so
            // it has to be broken first.
            Object.Instantiate(Scenes.Barricade(), new Vector3(2f, .25f, 0f), Quaternion.identity);
            enemy = Play.Enemy(3, 0);
        });
        Time.Run(2.5f);
        Assert.Equal(1, Object.FindObjectOfType<BarricadeHealth>().HP);
        Time.Run(1f);
        Assert.Empty(Object.FindObjectsOfType<BarricadeHealth>());
        Assert.Equal((3, 0), Play.Tile(enemy));
        Time.Run(1f);
        Assert.Equal((2, 0), Play.Tile(enemy));
        Time.Run(3f);
        Assert.Equal(0, hero.GetComponent<Health>().HP);
        Assert.False(hero.enabled);
        Assert.False(hero.circle.activeSelf);
        Assert.Equal(3, other.GetComponent<Health>().HP);
    }

    [Fact]
    public void WavesStartTenSecondsAfterGameOnAtASpawnPoint()
    {
        Timer timer = null;
        Play.Scene(() =>
        {
            timer = Scenes.Timer(420f, false);
            Scenes.Spawner();
        });
        // Twelve seconds with gameOn off spawn nothing, so the ten seconds are counted from
        // gameOn.
        Time.Run(12f);
        Assert.Empty(Object.FindObjectsOfType<EnemyHealth>());
        timer.gameOn = true;
        Time.Run(9.9f);
        Assert.Empty(Object.FindObjectsOfType<EnemyHealth>());
        Time.Run(0.2f);
        (int x, int z) = Play.Tile(Object.FindObjectsOfType<EnemyHealth>().Single());
        Assert.Equal(8, x);
        Assert.Contains(z, new[] { 0, 2, 4 });
    }

    [Fact]
    public void TrapKillsTheEnemyThatStepsOnItAndThoseNearThenIsGone()
    {
        GameObject trap = null;
        EnemyHealth walker = null, near = null, far = null;
        Play.Scene(() =>
        {
            Play.Hero<Controller>(1, 1);
            trap = Object.Instantiate(Scenes.Trap(), new Vector3(2f, .25f, 1f), Quaternion.identity);
            walker = Play.Enemy(3, 1);
            near = Play.Enemy(2, 2, false);
            far = Play.Enemy(4, 2, false);
        });
        // The walker reaches the trap on tile 2 between 0.9 s and 1.1 s; the enemy right next to
        // the trap dies with it, while the one two tiles off survives.
        Time.Run(0.9f);
        Assert.True(trap);
        Time.Run(0.2f);
        Assert.False(walker);
        Assert.False(near);
        Assert.True(far);
        Assert.False(trap);
    }
}
