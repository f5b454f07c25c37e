/*
 * Check what the player sees: the HUD pips, the countdown and its fade into the closing cinematic,
 * the typed cinematic text and credits, sprite depth order, and the typed-command start. Pip rows
 * are compared as strings of o and . from Program.Pips.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The HUD, the countdown, the closing cinematic, the depth order and the start.</summary>
public class ScreenTests
{
    [Fact]
    public void HudPipsFollowHealthAndEnergyAndTheCrossShowsAtDeath()
    {
        Play.Scene(Scenes.Game);
        UIManager ui = Object.FindObjectOfType<UIManager>();
        Health pink = ui.AllPowerDudesHealth[1];
        // Pink is the second hero in the UIManager's lists; one hit takes one of three health
        // pips, and energy 3 fills three of five.
        pink.TakeDamage();
        ui.AllPowerDudesEnergy[1].Energy = 3;
        Play.Frame();
        Assert.Equal(".oo", Program.Pips(ui.PinkHealthSprite));
        Assert.Equal("ooo..", Program.Pips(ui.PinkEnergySprite));
        Assert.Equal("....", Program.Pips(ui.AllCross));
        pink.TakeDamage();
        pink.TakeDamage();
        Play.Frame();
        Assert.Equal("...", Program.Pips(ui.PinkHealthSprite));
        // After three hits pink's health row is empty and the second of four crosses shows.
        Assert.Equal(".o..", Program.Pips(ui.AllCross));
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndAtZeroFadesIntoTheCinematic()
    {
        Timer timer = null;
        Play.Scene(() => { timer = Scenes.Timer(420f, true); Scenes.Fade(); });
        Play.Frame();
        Text text = timer.GetComponent<Text>();
        Assert.Equal("07:00", text.text);
        Time.Run(1.05f);
        Assert.Equal("06:59", text.text);

        // With one second left, the fade is nearly opaque by 1.9 s, but the scene changes to
        // FinalCinematic only within the next 0.2 s.
        timer.timer = 1f;
        Time.Run(1.9f);
        Assert.True(GameObject.Find("FadeCanvas").GetComponent<CanvasGroup>().alpha > 0.9f);
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Time.Run(0.2f);
        Assert.Equal("FinalCinematic", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CinematicTypesItsTextAndTheCreditsEndAtTheMainMenu()
    {
        Play.Scene(Scenes.FinalCinematic);
        TextCinematic cinematic = Object.FindObjectOfType<TextCinematic>();
        // Nothing is typed during the first 0.9 s; by 1.05 s one character shows and by 1.11 s
        // two.
        Time.Run(0.9f);
        Assert.Equal("", cinematic.GetComponent<Text>().text);
        Time.Run(0.15f);
        Assert.Equal(cinematic.mytext.Substring(0, 1), cinematic.GetComponent<Text>().text);
        Time.Run(0.06f);
        Assert.Equal(cinematic.mytext.Substring(0, 2), cinematic.GetComponent<Text>().text);
        Assert.Equal(1f, Object.FindObjectOfType<CreditCanvas>().GetComponent<CanvasGroup>().alpha);
        Time.Run(20.7f);
        Assert.Equal(cinematic.mytext, cinematic.GetComponent<Text>().text);
        // The scene Play.Scene loaded is named Test, so MainMenu appearing 0.2 s later shows that
        // the end of the credits switched scenes.
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Time.Run(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DepthOrderFollowsZAndTheScriptRemovesItselfWithoutASprite()
    {
        SpriteRenderer sprite = null;
        GameObject bare = null;
        Play.Scene(() =>
        {
            sprite = Scenes.Make("Sprite", 0f, 0f, 2f).AddComponent<SpriteRenderer>();
            sprite.sortingOrder = 3;
            sprite.gameObject.AddComponent<CustomOrder>();
            bare = Scenes.Make("Bare");
            bare.AddComponent<CustomOrder>();
        });
        Play.Frame();
        // A sprite at z 2 whose order was 3 is expected to end at 243.
        Assert.Equal(243, sprite.sortingOrder);
        Assert.False(bare.GetComponent<CustomOrder>());
    }

    [Fact]
    public void StartPlaysTypedInputAndReportsUnknownNames()
    {
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter screen = new StringWriter();
        Console.SetIn(new StringReader("Horizontal 1\nwait 0.02\nHorizontal 0\nJump 1\nwait 0.5\n"));
        Console.SetOut(screen);
        Program.Main();
        // Restoring the console before asserting keeps a failed assertion from leaving later tests
        // with redirected streams.
        Console.SetIn(input);
        Console.SetOut(output);
        Assert.Contains("yellow at (2,0)", screen.ToString());
        Assert.Contains("unknown input: Jump", screen.ToString());
        Assert.EndsWith("End of input.\n", screen.ToString());
    }
}
