/*
 * Builds the game's scene in code and steps it. Add makes each GameObject at a local x, y under an
 * optional parent. Build then attaches components and fills their public fields by hand, wiring
 * the player, enemy, camera, menu and the templates GameControl copies. Adding a component runs
 * its Awake at once, so static Instance fields such as GameControl's are set by the time Build
 * returns. Run turns seconds into whole frames.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, as Unity's editor would hold it, built with the real classes.
/// </summary>
public class Scene
{
    /// <summary>
    /// 1/32 s is exact in binary, so frame sums hit whole seconds without drift: Run(1) is exactly
    /// 32 frames.
    /// </summary>
    public const float Frame = 1f / 32;

    public GameControl game;
    public PlayerControl player;
    public Transform playerWeaponds;
    public EnemyControl enemy;
    public CameraControl cam;
    public CheckReward menu;
    public Cmh cmh;

    /// <summary>
    /// A new array on each read, in day order, so index + 1 is the day number.
    /// </summary>
    public Button[] Days => new[] { menu.Day1, menu.Day2, menu.Day3, menu.Day4, menu.Day5, menu.Day6, menu.Day7 };

    /// <summary>
    /// Setting the parent first makes x, y local to the parent, or world coordinates when the
    /// parent is null; z is always 0.
    /// </summary>
    public static GameObject Add(string name, float x, float y, Transform parent = null)
    {
        var g = new GameObject { name = name };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Colliders touch when their centres are nearer than the sum of their radii, e.g. 0.3 + 0.5 =
    /// 0.8 for a weapon against a body.
    /// </summary>
    public static void AddCollider(GameObject g, float radius) => g.AddComponent<Collider2D>().radius = radius;

    public static WeapondsControl AddWeapond(string tag, float x, float y, Transform parent = null)
    {
        GameObject g = Add("Weapond", x, y, parent);
        g.tag = tag;
        AddCollider(g, 0.3f);
        return g.AddComponent<WeapondsControl>();
    }

    /// <summary>
    /// Engine skips inactive objects for Start, Update and contacts, so a template stays idle until
    /// Instantiate copies it.
    /// </summary>
    static GameObject Prefab(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static GameObject Effect(string name)
    {
        GameObject g = Add(name, 0, 0);
        g.AddComponent<AutodestroyG>().time = 1;
        return Prefab(g);
    }

    /// <summary>
    /// The bar is a child one unit up; its x scale starts at 1, which means full.
    /// </summary>
    static HealthControl AddHealth(GameObject g)
    {
        var health = g.AddComponent<HealthControl>();
        health.HealthBar = Add("HealthBar", 0, 1, g.transform).transform;
        return health;
    }

    public static Scene Build()
    {
        var s = new Scene();
        s.game = Add("GameControl", 0, 0).AddComponent<GameControl>();
        s.game.MinPosEnemy = Add("MinPosEnemy", -15, -10);
        s.game.MaxPosEnemy = Add("MaxPosEnemy", 15, 10);
        s.game.efSmoke2 = Effect("efSmoke2");
        s.game.efDide = Effect("efDide");
        s.game.Weaponds = Prefab(AddWeapond(KeySave.WeapondsNull, 0, 0).gameObject);
        for (int i = 0; i < 3; i++) s.game.ListSpriteHeroes.Add(new Sprite { name = "Heroes" + i });

        var sound = Add("SoundManager", 0, 0).AddComponent<SoundManager>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.soundClick = new AudioClip { name = "click" };
        sound.soundHit = new AudioClip { name = "hit" };

        GameObject player = Add("Player", 0, 0);
        s.player = player.AddComponent<PlayerControl>();
        s.player.ScriptsHealth = AddHealth(player);
        GameObject body = Add("ColliderHealth", 0, 0, player.transform);
        body.AddComponent<ColliderHealth>().Parent = s.player;
        AddCollider(body, 0.5f);
        s.playerWeaponds = Add("Weaponds", 0, 0, player.transform).transform;
        AddWeapond(KeySave.WeapondsHeroes, -1.5f, 0, s.playerWeaponds);
        AddWeapond(KeySave.WeapondsHeroes, 1, 1, s.playerWeaponds);
        AddWeapond(KeySave.WeapondsHeroes, 1, -1, s.playerWeaponds);

        GameObject enemy = Add("Enemy", -6, 0);
        // This collider shares its centre with the ColliderEnemy child added below, so Engine also
        // reports the two as touching on the first frame.
        AddCollider(enemy, 0.5f);
        s.enemy = enemy.AddComponent<EnemyControl>();
        s.enemy.ParentWeaponds = Add("ParentWeaponds", 0, 0, enemy.transform).transform;
        s.enemy.parentPosWeaponds = Add("parentPosWeaponds", 0, 0, enemy.transform).transform;
        s.enemy.ScriptsHealth = AddHealth(enemy);
        s.enemy.SpriteEnemy = enemy.AddComponent<SpriteRenderer>();
        s.enemy.newColor = new Color(1, 0.5f, 0.5f);
        GameObject hitBox = Add("ColliderEnemy", 0, 0, enemy.transform);
        hitBox.AddComponent<ColliderEnemy>().Parent = s.enemy;
        AddCollider(hitBox, 0.5f);

        GameObject cam = Add("Main Camera", 0, 0);
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        s.cam = cam.AddComponent<CameraControl>();
        s.cam.Target = player;
        s.cam.MinPoin = Add("MinPoin", -20, -12).transform;
        // The camera test's rest point (12, 7) is this corner less Camera's half view, which is 8
        // wide (5 × 1600 / 1000) and 5 high.
        s.cam.MaxPoin = Add("MaxPoin", 20, 12).transform;

        s.menu = Add("Menu", 0, 0).AddComponent<CheckReward>();
        s.menu.panelDailyReward = Add("panelDailyReward", 0, 0);
        s.menu.panelBest = Add("panelBest", 0, 0);
        // Show buttons sit at the root, while close and day buttons are children of a panel, so
        // hiding a panel stops them being live.
        s.menu.btShowDailyReward = AddButton(null);
        s.menu.btCloseDailyReward = AddButton(s.menu.panelDailyReward);
        s.menu.btShowBest = AddButton(null);
        s.menu.btCloseBest = AddButton(s.menu.panelBest);
        s.menu.Day1 = AddButton(s.menu.panelDailyReward);
        s.menu.Day2 = AddButton(s.menu.panelDailyReward);
        s.menu.Day3 = AddButton(s.menu.panelDailyReward);
        s.menu.Day4 = AddButton(s.menu.panelDailyReward);
        s.menu.Day5 = AddButton(s.menu.panelDailyReward);
        s.menu.Day6 = AddButton(s.menu.panelDailyReward);
        s.menu.Day7 = AddButton(s.menu.panelDailyReward);
        s.menu.txtBestScore = Add("txtBestScore", 0, 0, s.menu.panelBest.transform).AddComponent<Text>();

        s.cmh = Add("Cmh", 0, 0).AddComponent<Cmh>();
        s.cmh.snap = true;
        return s;
    }

    static Button AddButton(GameObject panel) => Add("Button", 0, 0, panel?.transform).AddComponent<Button>();

    public void Run(float seconds)
    {
        // Runs ceil(seconds / Frame) frames, e.g. 8 for 0.25 s and 161 for 5 + Frame.
        for (float t = 0; t < seconds; t += Frame) Engine.Step(Frame);
    }
}
