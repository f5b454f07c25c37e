using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The heroes' moves, aimed attack, the three specials and the energy a kill gives.</summary>
public class HeroTests
{
    [Fact]
    public void MoveStepsOneTileFromTheAxisOrTheStickButNotOntoAnEnemyNorBeforeGameOn()
    {
        Controller hero = null;
        // The enemy on (2,2) has its walking removed, so it stays put as an obstacle.
        Play.Scene(() => { hero = Play.Hero<Controller>(1, 1); Play.Enemy(2, 2, false); });
        Input.SetAxis("Horizontal", 1f);
        Play.Frame();
        Input.SetAxis("Horizontal", 0f);
        Time.Run(0.3f);
        Assert.Equal((2, 1), Play.Tile(hero));

        Play.Pad.LeftStickY.Value = 1f;     // the enemy stands on the tile above
        Play.Frame();
        Play.Pad.LeftStickY.Value = -1f;
        Play.Frame();
        Play.Pad.LeftStickY.Value = 0f;
        Time.Run(0.3f);
        // Only the downward step went through, from (2,1) to (2,0).
        Assert.Equal((2, 0), Play.Tile(hero));

        // With gameOn off, a held axis moves the hero nowhere.
        Object.FindObjectOfType<Timer>().gameOn = false;
        Input.SetAxis("Horizontal", 1f);
        Time.Run(0.3f);
        Assert.Equal((2, 0), Play.Tile(hero));
    }

    [Fact]
    public void AimedAttackKillsTheEnemyOnTheChosenTileOnlyOnceADirectionIsChosen()
    {
        Controller hero = null;
        EnemyHealth enemy = null;
        Play.Scene(() => { hero = Play.Hero<Controller>(1, 1); enemy = Play.Enemy(2, 1, false); });
        Play.Pad.RightTrigger.Value = 1f;
        // Holding the trigger half a second without a direction leaves the hero unable to move and
        // the enemy alive.
        Time.Run(0.5f);
        Assert.True(hero.CantMove);
        Assert.True(enemy);

        Input.SetKey(KeyCode.Space, true);
        Play.Frame();
        Assert.False(hero.CantMove);

        Input.SetKey(KeyCode.Space, false);
        // The trigger is still held from above, so pointing the right stick right picks tile
        // (2,1).
        Play.Pad.RightStickX.Value = 1f;
        Time.Run(0.1f);
        Assert.False(enemy);
        Assert.True(hero.GetComponentInChildren<Animator>().GetBool("Attack"));
    }

    [Fact]
    public void StunSpecialStopsNearEnemiesForTwoSecondsAndNeedsTwoEnergy()
    {
        Controller hero = null;
        EnemyHealth near = null, far = null;
        Play.Scene(() => { hero = Play.Hero<Controller>(1, 1); near = Play.Enemy(2, 2); far = Play.Enemy(5, 1); });
        Input.SetButton("Special", true);
        Play.Frame();
        Input.SetButton("Special", false);
        Image icon = Object.FindObjectOfType<CooldownUIScript>().cooldownImages[0].GetComponent<Image>();
        Assert.Equal(3, hero.Energy);
        Assert.Equal(1f, icon.fillAmount, 2);
        // Energy down to 3 marks the two spent; the cooldown icon then drains from full to about
        // half in 0.5 s and to empty by 1.8 s, when the near enemy is still held at (2,2) while
        // the far one has walked from 5 to 4.
        Time.Run(0.5f);
        Assert.Equal(0.5f, icon.fillAmount, 1);
        Time.Run(1.3f);
        Assert.Equal(0f, icon.fillAmount, 1);
        Assert.Equal((2, 2), Play.Tile(near));
        Assert.Equal((4, 1), Play.Tile(far));
        // By 2.1 s the stun has ended and the near enemy has stepped down to (2,1).
        Time.Run(0.3f);
        Assert.Equal((2, 1), Play.Tile(near));

        // With only one energy the special does nothing: energy and icon stay as they were.
        hero.Energy = 1;
        Input.SetButton("Special", true);
        Play.Frame();
        Assert.Equal(1, hero.Energy);
        Assert.Equal(0f, icon.fillAmount, 1);
    }

    [Fact]
    public void LineShotKillsTheEnemiesOnTheNextThreeTiles()
    {
        ControllerFire hero = null;
        EnemyHealth[] enemies = null;
        Play.Scene(() => { hero = Play.Hero<ControllerFire>(1, 1); enemies = new[] { 2, 3, 4, 5 }.Select(x => Play.Enemy(x, 1, false)).ToArray(); });
        Input.SetButton("Special", true);
        Play.Frame();
        Play.Pad.LeftStickX.Value = 1f;
        Time.Run(0.1f);
        // The enemies on x = 2, 3 and 4 die; the one on x = 5 lives.
        Assert.Equal(new[] { false, false, false, true }, enemies.Select(e => (bool)e));
        Assert.Equal(4, hero.Energy);       // two spent, one back for the kills
    }

    [Fact]
    public void PlaceSetsTheSpecialObjectOnAFreeTileOnly()
    {
        ControllerPut hero = null;
        Play.Scene(() => { hero = Play.Hero<ControllerPut>(1, 1); hero.specialObject = Scenes.Barricade(); });
        Input.SetButton("Special", true);
        Play.Frame();
        Play.Pad.LeftStickX.Value = 1f;
        Time.Run(0.1f);
        Assert.Equal((2, 1), Play.Tile(Object.FindObjectsOfType<BarricadeHealth>().Single()));
        Assert.Equal(3, hero.Energy);

        Time.Run(1.5f);     // still aiming at the tile, now occupied
        Assert.Single(Object.FindObjectsOfType<BarricadeHealth>());
        Assert.Equal(3, hero.Energy);
    }

    [Fact]
    public void AKillGivesOneEnergyAtMostOnceASecond()
    {
        Controller hero = null;
        EnemyHealth first = null, second = null;
        Play.Scene(() => { hero = Play.Hero<Controller>(1, 1); first = Play.Enemy(5, 0, false); second = Play.Enemy(5, 4, false); });
        Play.Frame();
        hero.Energy = 3;
        first.TakeDamage();
        Assert.False(first);
        Assert.Equal(4, hero.Energy);
        second.TakeDamage();
        Assert.Equal(4, hero.Energy);
    }
}
