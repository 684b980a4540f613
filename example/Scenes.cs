// The engine's part for this game, in place of its scene files: the build list, and each scene's
// objects built in code as ../shared/SCENES.md lays out, with every script's fields wired by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Screen size in pixels: TouchMenu's texture gets this full-screen rect, and Session drags
    /// from its centre, (640, 360).
    /// </summary>
    public const int Width = 1280, Height = 720;

    // Where two scripts name one object differently; "Object.field" names one object's field only.
    static readonly Dictionary<string, string> MissionsAliases = new Dictionary<string, string>
    {
        ["FourthePackage"] = "FourthPackage",
    };

    /// <summary>
    /// Used by all 24 mission scenes: each key is a field name in a mission's scripts and each
    /// value the object built for it, so a field named target binds to Me.
    /// </summary>
    static readonly Dictionary<string, string> MissionAliases = new Dictionary<string, string>
    {
        ["CanvasCompleteMenu"] = "MissionCompletePanel",
        ["CanvasFailedBullets"] = "MissionFailedBulletsOut",
        ["CanvasFailedTimer"] = "MissionFailedTimerOut",
        ["WtsMissionBG"] = "WtsMissionBg",
        ["canvas_Slider"] = "canvasSlider",
        ["AllTextures"] = "TexturesObject",
        ["HandAndSniper"] = "HandObj",
        ["loadingBar"] = "LoadingBar",
        ["Loadingbar"] = "LoadingBar",
        ["target"] = "Me",
        ["MissionsButtonComp.Missions_texture"] = "MissionsCompTexture",
    };

    static Scenes()
    {
        // Each GoLevelN script has a field LockedTex12; these owner-qualified keys send Level13's
        // to Locked13, and so on up to Locked24, instead of one shared object.
        for (int n = 13; n <= 24; n++) MissionsAliases[$"Level{n}.LockedTex12"] = "Locked" + n;
    }

    public static void Register()
    {
        // Clearing first keeps a second call from listing each scene twice. The order fixes the
        // indices LoadLevel uses: Main is 0, missions is 1, and MissionN is N + 1.
        Host.BuildList.Clear();
        Host.BuildList.Add(("Main", () => new SceneBuilder(new Dictionary<string, string>()).Build(MainScene)));
        Host.BuildList.Add(("missions", () => new SceneBuilder(MissionsAliases).Build(MissionsScene)));
        for (int n = 1; n <= 24; n++)
        {
            // A for loop shares one variable across iterations, so without this copy every lambda
            // would see n after the loop, 25.
            int number = n;
            Host.BuildList.Add(("Mission" + n, () => new SceneBuilder(MissionAliases).Build(b => MissionScene(b, number))));
        }
    }

    static Type Script(string name) => typeof(Shoot).Assembly.GetType(name);

    static void MainScene(SceneBuilder b)
    {
        b.Obj("Menu", typeof(MainButtonsManager), typeof(MainTimeScale));
        b.Hidden("ExitWindow");
        b.Obj("No", typeof(bp));
        b.Obj("Yes", typeof(Quit));
        // The full-screen rect also keeps Build's grid from moving this texture, since only
        // zero-width GUI elements get a cell.
        b.Obj("TouchMenu", typeof(MainMenuButtons), typeof(GUITexture)).GetComponent<GUITexture>().screenRect = new Rect(0, 0, Width, Height);
        b.Obj("MissionsLink", typeof(MainToMissions));
        b.Obj("RateButton", typeof(Rate));
        b.Obj("HowToPlay", typeof(HowToPlayButton));
        b.Obj("Music", typeof(MainMusic), typeof(MuteMusic), typeof(AudioSource)).GetComponent<AudioSource>().Play();
        b.Obj("ResetProgress", typeof(DeletPlayerprefs));
        b.Obj("IntAds", typeof(InterstitialAd));
    }

    static void MissionsScene(SceneBuilder b)
    {
        // Range(2, 23) gives Lock2 to Lock24, so LockedSprite[0] is Lock2; set here, the field is
        // left alone by Build.
        b.Obj("Missions", typeof(MoveToScene)).GetComponent<MoveToScene>().LockedSprite =
            Enumerable.Range(2, 23).Select(n => b.Obj("Lock" + n, typeof(Image)).GetComponent<Image>()).ToArray();
        b.Hidden("LoadingBar");
        b.Obj("FirstPackage");
        foreach (var pack in new[] { "SecondPackage", "ThirdPackage", "FourthPackage" }) b.Hidden(pack);
        b.Obj("NextPackage", typeof(NextPackageButton));
        b.Obj("NextFromSecond", typeof(NextFromSecondButton));
        b.Obj("NextFromThird", typeof(NextFromThirdButton));
        b.Obj("PreviousPackage", typeof(PreviousPackageButton));
        b.Obj("PreviousFromThird", typeof(PreviousFromThirdButton));
        b.Obj("PreviousFromFourth", typeof(PreviousFromFourthButton));
        b.Obj("Back", typeof(MissionsToMain));
        b.Obj("MainLevels", typeof(GoMainLevels));
        b.Obj("MaimLevels", typeof(GoMaimLevels));
        for (int n = 13; n <= 24; n++) b.Obj("Level" + n, Script("GoLevel" + n));
        b.Obj("IntAds", typeof(InterstitialAd));
    }

    // Me stands at the origin facing +z; the soldiers stand ahead of it, facing away.
    static void MissionScene(SceneBuilder b, int number)
    {
        // Me carries this mission's own script, Mission1 to Mission24, and starts in its breathing
        // animation.
        b.Obj("Me", Script("Mission" + number), typeof(zoomIn), typeof(Animation), typeof(FPSInputController), typeof(MyTouchlook))
            .GetComponent<Animation>().Play("Breathing");
        b.Obj("Sniper", typeof(Shoot));
        b.Obj("Canvas", typeof(ButtonsManager));
        b.Obj("MissionsButton", typeof(GameToMissions));
        b.Obj("MissionsButtonComp", typeof(GameToMissionsComp));
        b.Obj("Retry", typeof(RetrylevelFailed));
        if (number == 1) b.Obj("Next", typeof(NextMission));
        for (int i = 1; i <= 10; i++)
        {
            var soldier = b.Obj("Soldier" + i, typeof(enemyattack), typeof(TranslateSoldier));
            soldier.tag = "soldier";
            // i * 10 - 55 spreads the ten soldiers 10 apart, from x = -45 (i = 1) to x = 45 (i =
            // 10), all at z = 100.
            soldier.transform.position = new Vector3(i * 10 - 55, 0, 100);
            var attack = soldier.GetComponent<enemyattack>();
            attack.chkdistX = attack.chkdistZ = 100;
        }
        var tank = b.Obj("Tank", typeof(TranslateTankT90));
        tank.tag = "Tank-T90";
        tank.transform.position = new Vector3(0, 0, 150);
        b.Obj("Terrain").tag = "Terrain";
        b.Obj("Jedar").tag = "Jedar";
        b.Obj("Minimap", typeof(SmoothFollow2D)).transform.position = new Vector3(50, 50, 0);
        b.Obj("Cannon", typeof(madfa3));
        b.Obj("IntAds", typeof(InterstitialAd));
        foreach (var name in new[] { "LoadingBar", "PausedMenu", "JedarAroundMe" }) b.Hidden(name);
        // Bullet is built outside the scene as a prefab with BulletHitEffect, the component
        // Session's hit command uses to find a bullet.
        b.Prefab("Bullet", typeof(Rigidbody), typeof(BulletHitEffect));
        foreach (var name in new[] { "Spark", "Blood", "Dust" }) b.Prefab(name);
    }
}

sealed class SceneBuilder
{
    /// <summary>
    /// Every object this builder has made or been given, by name, so one name means one object per
    /// scene.
    /// </summary>
    readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    readonly Dictionary<string, string> aliases;

    public SceneBuilder(Dictionary<string, string> aliases) => this.aliases = aliases;

    public GameObject Obj(string name, params Type[] parts)
    {
        // Asking again for a name returns the same object and adds only the parts it lacks.
        if (!made.TryGetValue(name, out var o)) made[name] = o = new GameObject(name);
        foreach (var part in parts.Where(p => o.GetComponent(p) == null)) o.AddComponent(part);
        return o;
    }

    public void Hidden(string name) => Obj(name).SetActive(false);

    public void Prefab(string name, params Type[] parts)
    {
        var o = made[name] = Host.Prefab(name);
        foreach (var part in parts) o.AddComponent(part);
    }

    // Binds each unset field to the object of its name (or alias), made if it is not there yet; a
    // script with a sound to play gets an AudioSource; each GUI element gets its own screen cell.
    public void Build(Action<SceneBuilder> scene)
    {
        scene(this);
        // Objects created while binding are not in this snapshot, so their own fields stay
        // unbound; only null fields are set, so value types and fields given in scene code are
        // kept.
        foreach (var o in made.Values.ToArray())
            foreach (var script in o.Components.OfType<MonoBehaviour>().ToArray())
                foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (field.GetValue(script) == null && Bind(o, field) is object value) field.SetValue(script, value);
        int cell = 0;
        // Only zero-width GUI elements are placed, eight to a row: cell 9 gets x = 10 + 1 * 150 =
        // 160 and y = 10 + 1 * 80 = 90.
        foreach (var gui in made.Values.Select(o => o.GetComponent<GUIElement>()).Where(g => g != null && g.screenRect.width == 0))
        {
            gui.screenRect = new Rect(10 + cell % 8 * 150, 10 + cell / 8 * 80, 140, 70);
            cell++;
        }
    }

    object Bind(GameObject owner, FieldInfo field)
    {
        var type = field.FieldType;
        // An AudioClip field gets its owner an AudioSource if it has none; the clip itself is a
        // new empty instance.
        if (type == typeof(AudioClip) && owner.GetComponent<AudioSource>() == null) owner.AddComponent<AudioSource>();
        if (type == typeof(AudioClip) || type == typeof(GUISkin))
            return Activator.CreateInstance(type);
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
        // Lookup order is the owner-qualified alias, then the plain alias, then the field's own
        // name; the object is made if the scene did not build it.
        var target = Obj(aliases.GetValueOrDefault(owner.name + "." + field.Name) ?? aliases.GetValueOrDefault(field.Name) ?? field.Name);
        // A component field takes that component from the target, adding one if it is missing: a
        // Text field BulletNumText gets a Text on BulletNumText.
        return type == typeof(GameObject) ? target : target.GetComponent(type) ?? target.AddComponent(type);
    }
}
