using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using InControl;

/// <summary>
/// The start: registers the scenes, loads "Game", then reads one command a line: NAME VALUE sets
/// an input, wait SECONDS plays that long and prints the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Both scenes are registered before the first load so that a later load by either name can
    /// find it; "MainMenu" is not registered here.
    /// </summary>
    public static void Main()
    {
        SceneManager.AddScene("Game", Scenes.Game);
        SceneManager.AddScene("FinalCinematic", Scenes.FinalCinematic);
        SceneManager.LoadScene("Game");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, and a blank line gives none at all, so it is
            // skipped without a message.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // A line must be exactly a name and a number. The invariant culture makes "0.5" read
            // the same under any system locale.
            if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
            {
                Console.WriteLine("cannot read: " + line);
            }
            else if (words[0] == "wait")
            {
                Time.Run(value);
                Console.Write(Screen());
                // The game is treated as over once the active scene is named "MainMenu". This
                // returns without printing "End of input.".
                if (SceneManager.GetActiveScene().name == "MainMenu")
                {
                    Console.WriteLine("\"MainMenu\" was asked for: the game is over.");
                    return;
                }
            }
            else if (words[0] == "Horizontal" || words[0] == "Vertical") Input.SetAxis(words[0], value);
            else if (words[0] == "Attack" || words[0] == "Special") Input.SetButton(words[0], value != 0f);
            else if (words[0] == "Space") Input.SetKey(KeyCode.Space, value != 0f);
            else if (typeof(InputDevice).GetProperty(words[0])?.GetValue(InputManager.ActiveDevice) is InputControl control) control.Value = value;
            else Console.WriteLine("unknown input: " + words[0]);
        }
        Console.WriteLine("End of input.");
    }

    /// <summary>What the screen shows, read from the objects of the running scene.</summary>
    static string Screen()
    {
        string scene = SceneManager.GetActiveScene().name;
        string screen = $"-- {Time.time:0.00} s, scene {scene}\n";
        UIManager ui = UnityEngine.Object.FindObjectOfType<UIManager>();
        // The HUD part is printed only when a UIManager exists. It then expects a Timer and a
        // CooldownUIScript to exist as well.
        if (ui != null)
        {
            screen += "timer " + UnityEngine.Object.FindObjectOfType<Timer>().GetComponent<Text>().text + "\n";
            string[] names = { "yellow", "pink", "red", "green" };
            GameObject[][] health = { ui.YellowHealthSprite, ui.PinkHealthSprite, ui.RedHealthSprite, ui.GreenHealthSprite };
            GameObject[][] energy = { ui.YellowEnergySprite, ui.PinkEnergySprite, ui.RedEnergySprite, ui.GreenEnergySprite };
            CooldownUIScript cooldown = UnityEngine.Object.FindObjectOfType<CooldownUIScript>();
            // All four arrays share one hero order, index 0 to 3 being yellow, pink, red and
            // green.
            for (int i = 0; i < 4; i++)
            {
                screen += $"{names[i],-6} at {Tile(ui.AllPowerDudesHealth[i])}  health {Pips(health[i])}  energy {Pips(energy[i])}"
                    + $"  cooldown {cooldown.cooldownImages[i].GetComponent<Image>().fillAmount:0.00}{(ui.AllCross[i].activeSelf ? "  X" : "")}\n";
            }
            screen += "enemies: " + Tiles(UnityEngine.Object.FindObjectsOfType<EnemyHealth>()) + "\n";
            screen += "barricades: " + Tiles(UnityEngine.Object.FindObjectsOfType<BarricadeHealth>()) + "\n";
            screen += "traps: " + Tiles(UnityEngine.Object.FindObjectsOfType<Trap>()) + "\n";
        }
        // The cinematic part expects a CreditCanvas and a CreditFade to be present whenever a
        // TextCinematic is.
        TextCinematic cinematic = UnityEngine.Object.FindObjectOfType<TextCinematic>();
        if (cinematic != null)
        {
            screen += "text: " + cinematic.GetComponent<Text>().text + "\n";
            screen += $"credits alpha {UnityEngine.Object.FindObjectOfType<CreditCanvas>().GetComponent<CanvasGroup>().alpha:0.00}";
            screen += $"  fade alpha {UnityEngine.Object.FindObjectOfType<CreditFade>().fadeCanvas.GetComponent<CanvasGroup>().alpha:0.00}\n";
        }
        return screen;
    }

    /// <summary>
    /// Height is ignored and x and z are rounded to whole tiles, so a position of (2, .25, 0)
    /// prints "(2,0)".
    /// </summary>
    static string Tile(Component c) => $"({Mathf.RoundToInt(c.transform.position.x)},{Mathf.RoundToInt(c.transform.position.z)})";

    static string Tiles(Component[] all) => all.Length == 0 ? "none" : string.Join(" ", all.Select(Tile));

    /// <summary>
    /// Gives one character per object in array order: 'o' when active, '.' when not. For example,
    /// three health pips with the first one hidden print ".oo".
    /// </summary>
    public static string Pips(GameObject[] pips) => new string(pips.Select(p => p.activeSelf ? 'o' : '.').ToArray());
}
