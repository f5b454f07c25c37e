using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the game's two scenes and their prefabs, built from the real classes as the
/// engine's scene files would hold them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The "Game" scene: a 9 x 5 grid, four heroes at x = 1, their HUD, the wave spawner, the
    /// countdown and the fade canvas.
    /// </summary>
    public static void Game()
    {
        Tiles();
        Timer(420f, true);
        Cooldown();
        Fade();
        Controller[] dudes = { Hero<Controller>("Yellow", 1, 0, 0), Hero<ControllerFire>("Pink", 1, 1, 1), Hero<ControllerPut>("Red", 1, 2, 2), Hero<ControllerPut>("Green", 1, 3, 3) };
        ((ControllerPut)dudes[2]).specialObject = Barricade();
        ((ControllerPut)dudes[3]).specialObject = Trap();

        UIManager ui = Make("UI").AddComponent<UIManager>();
        ui.AllPowerDudesHealth = dudes.Select(d => d.GetComponent<Health>()).ToArray();
        ui.AllPowerDudesEnergy = dudes;
        ui.YellowHealthSprite = Pips(3);
        ui.PinkHealthSprite = Pips(3);
        ui.RedHealthSprite = Pips(3);
        ui.GreenHealthSprite = Pips(3);
        ui.YellowEnergySprite = Pips(5);
        ui.PinkEnergySprite = Pips(5);
        ui.RedEnergySprite = Pips(5);
        ui.GreenEnergySprite = Pips(5);
        ui.AllCross = Pips(4);
        foreach (GameObject cross in ui.AllCross) cross.SetActive(false);

        Spawner();
    }

    /// <summary>The wave spawner, with the enemy prefab and spawn points at x = 8, z = 0, 2, 4.</summary>
    public static Spawner Spawner()
    {
        Spawner spawner = Make("Spawner").AddComponent<Spawner>();
        spawner.prefab = Enemy();
        spawner.spawns = new[] { 0, 2, 4 }.Select(z => Make("Spawn", 8, Constants.zero + .25f, z).transform).ToArray();
        return spawner;
    }

    /// <summary>The "FinalCinematic" scene: the closing text, the credits and the fade to the menu.</summary>
    public static void FinalCinematic()
    {
        GameObject text = Make("Text");
        text.AddComponent<Text>();
        text.AddComponent<TextCinematic>().mytext = "The night is over, and the four of them still stand.";
        GameObject credits = Make("Credits");
        credits.AddComponent<CanvasGroup>().alpha = 0f;
        credits.AddComponent<CreditCanvas>();
        FadeScript fade = Fade();
        fade.enabled = false;
        Make("CreditFade").AddComponent<CreditFade>().fadeCanvas = fade.gameObject;
    }

    /// <summary>An object at (x, y, z), under parent when one is given.</summary>
    public static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    public static void Tiles()
    {
        for (int x = 0; x < 9; x++)
        {
            for (int z = 0; z < 5; z++) Make("Tile", x, Constants.zero, z).AddComponent<TileBehaviour>();
        }
    }

    public static Timer Timer(float seconds, bool gameOn)
    {
        GameObject o = Make("Timer");
        o.AddComponent<Text>();
        Timer timer = o.AddComponent<Timer>();
        timer.timer = seconds;
        timer.gameOn = gameOn;
        return timer;
    }

    public static CooldownUIScript Cooldown()
    {
        CooldownUIScript cooldown = Make("Cooldown").AddComponent<CooldownUIScript>();
        cooldown.cooldownImages = Pips(4);
        foreach (GameObject icon in cooldown.cooldownImages) icon.AddComponent<Image>().fillAmount = 0f;
        return cooldown;
    }

    /// <summary>The black canvas, at alpha 1 when the scene starts.</summary>
    public static FadeScript Fade()
    {
        GameObject canvas = Make("FadeCanvas");
        canvas.AddComponent<CanvasGroup>();
        return canvas.AddComponent<FadeScript>();
    }

    /// <summary>
    /// A hero on tile (x, z): health, a box, the animated sprite, the aim preview with its neutral,
    /// left, right, down and up tiles, the ready circle and empty FX.
    /// </summary>
    public static T Hero<T>(string name, int x, int z, int dudesnbr) where T : Controller
    {
        GameObject hero = Make(name, x, Constants.zero + .25f, z);
        hero.AddComponent<Health>();
        Box(hero, "Player");
        Sprite(hero).AddComponent<Animator>();
        GameObject aim = Make("Preview", 0f, 0f, 0f, hero);
        aim.AddComponent<Preview>().selections = new[] { Make("Neutral", 0f, 0f, 0f, aim), Make("Left", -1f, 0f, 0f, aim), Make("Right", 1f, 0f, 0f, aim), Make("Down", 0f, 0f, -1f, aim), Make("Up", 0f, 0f, 1f, aim) };
        T controller = hero.AddComponent<T>();
        controller.circle = Make("Circle", 0f, 0f, 0f, hero);
        controller.fx_energy = GameObject.Prefab("EnergyFx");
        controller.fx_attack = GameObject.Prefab("AttackFx");
        controller.fx_special = GameObject.Prefab("SpecialFx");
        controller.dudesnbr = dudesnbr;
        return controller;
    }

    public static GameObject Enemy()
    {
        GameObject enemy = GameObject.Prefab("Enemy");
        enemy.AddComponent<EnemyHealth>();
        enemy.AddComponent<EnemyBehaviour>();
        Box(enemy, "Enemy");
        Sprite(enemy);
        return enemy;
    }

    public static GameObject Barricade()
    {
        GameObject barricade = GameObject.Prefab("Barricade");
        barricade.AddComponent<BarricadeHealth>();
        Box(barricade, "Obstacle");
        return barricade;
    }

    public static GameObject Trap()
    {
        GameObject trap = GameObject.Prefab("Trap");
        GameObject bomb = Make("Bomb", 0f, 0f, 0f, trap);
        bomb.AddComponent<Trap>().fx = GameObject.Prefab("ExplosionFx");
        Box(bomb, "Untagged").isTrigger = true;
        return trap;
    }

    static BoxCollider Box(GameObject o, string tag)
    {
        o.tag = tag;
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = Vector3.one * 0.3f;
        return box;
    }

    static GameObject Sprite(GameObject parent)
    {
        GameObject sprite = Make("Sprite", 0f, 0f, 0f, parent);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<CustomOrder>();
        return sprite;
    }

    static GameObject[] Pips(int count) => Enumerable.Range(0, count).Select(i => Make("Pip")).ToArray();
}
