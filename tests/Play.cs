using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using InControl;
using Xunit;

// The engine stand-in keeps one running scene and one input state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game's scripts on the engine stand-in as a player would.</summary>
static class Play
{
    /// <summary>Loads a scene of the objects that build makes, with every input released.</summary>
    public static void Scene(Action build)
    {
        Input.SetAxis("Horizontal", 0f);
        Input.SetAxis("Vertical", 0f);
        Input.SetButton("Attack", false);
        Input.SetButton("Special", false);
        Input.SetKey(KeyCode.Space, false);
        foreach (PropertyInfo control in typeof(InputDevice).GetProperties()) ((InputControl)control.GetValue(InputManager.ActiveDevice)).Value = 0f;
        SceneManager.AddScene("Test", build);
        SceneManager.LoadScene("Test");
    }

    public static void Frame() => Time.Run(Time.deltaTime);

    public static InputDevice Pad => InputManager.ActiveDevice;

    /// <summary>An enemy from the game's prefab on tile (x, z); one that does not walk stays there.</summary>
    public static EnemyHealth Enemy(int x, int z, bool walks = true)
    {
        GameObject enemy = UnityEngine.Object.Instantiate(Scenes.Enemy(), new Vector3(x, Constants.zero + .25f, z), Quaternion.identity);
        if (!walks) UnityEngine.Object.Destroy(enemy.GetComponent<EnemyBehaviour>());
        return enemy.GetComponent<EnemyHealth>();
    }

    /// <summary>A hero, with the timer and the cooldown icons that it needs, on a 9 x 5 grid.</summary>
    public static T Hero<T>(int x, int z) where T : Controller
    {
        Scenes.Tiles();
        Scenes.Timer(420f, true);
        Scenes.Cooldown();
        return Scenes.Hero<T>("Hero", x, z, 0);
    }

    public static (int, int) Tile(Component c) => (Mathf.RoundToInt(c.transform.position.x), Mathf.RoundToInt(c.transform.position.z));
}
