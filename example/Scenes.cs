/*
 * Builds each of the five scenes in code, so that loading a build index creates the objects,
 * components and links that the scripts expect. Register maps indices 0 to 4 to builder methods.
 * Each builder makes objects through Add, UI, Label and Button, attaches the screen scripts, fills
 * their public fields and wires every button's onClick to a handler. Hidden deactivates an object
 * as it is made, which sets its starting active state. The mission builder first makes the shared
 * panels, player sets and counters and links them together, and only then builds the fifteen level
 * groups, which copy those links from Hits.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five scenes, built in code with the objects that the scripts look up or are handed, their
/// inspector values, their first active state and their buttons' OnClick wiring.
/// </summary>
public static class Scenes
{
    #region Registration

    /// <summary>
    /// These indices are the ones that SceneManager.LoadScene is given, so Register has to run
    /// before the first load; Program calls it first.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene(0, MainMenuScene);
        EngineHost.RegisterScene(1, CharacterSelectionScene);
        EngineHost.RegisterScene(2, LevelSelectionScene);
        EngineHost.RegisterScene(3, WeaponSelectionScene);
        EngineHost.RegisterScene(4, MissionScene);
    }

    #endregion Registration

    #region Menus

    private static void MainMenuScene()
    {
        // A null parent leaves the object at the root of the scene.
        GameObject canvas = UI("MainMenu", null);
        MainMenu menu = canvas.AddComponent<MainMenu>();
        // The handler sits on the same object as the menu, and the menu reaches it only through
        // this field.
        menu.purchaseHandler = canvas.AddComponent<PurchaseHandler>();
        Button("Play", canvas, menu.OnPlay);
        // The lambda fixes the product id, so the one OnBuy handler serves each purchase button.
        Button("RemoveAds", canvas, () => menu.OnBuy("inapp_removeads"));
        Button("Restore", canvas, menu.OnRestore);
        Button("MoreApps", canvas, menu.OnMoreApps);
        // Hidden returns the object it deactivates, so the field gets the dialog itself, and the
        // Yes and No buttons made under it are inactive in the hierarchy until it is shown.
        menu.exitDialog = Hidden(UI("ExitDialog", canvas));
        Button("Yes", menu.exitDialog, menu.OnYes);
        Button("No", menu.exitDialog, menu.OnNo);
    }

    private static void CharacterSelectionScene()
    {
        GameObject canvas = UI("CharacterSelection", null);
        CharacterSelection screen = canvas.AddComponent<CharacterSelection>();
        screen.purchaseHandler = canvas.AddComponent<PurchaseHandler>();
        // Makes Character1 to Character3; Button returns the button object, so each Lock is made
        // as that button's child.
        for (int i = 1; i <= 3; i++)
        {
            UI("Lock", Button("Character" + i, canvas, screen.OnCharacter));
        }
        Button("UnlockCharacters", canvas, () => screen.OnBuy("inapp_unlockcharacters"));
        Button("UnlockAll", canvas, () => screen.OnBuy("inapp_unlockall"));
        Button("Select", canvas, screen.OnSelect);
        Button("Back", canvas, screen.OnBack);
    }

    private static void LevelSelectionScene()
    {
        GameObject canvas = UI("LevelSelection", null);
        LevelSelection screen = canvas.AddComponent<LevelSelection>();
        // The level buttons are named "1" to "15", and each holds a Lock child and a Stars child
        // that carries an Image.
        for (int i = 1; i <= 15; i++)
        {
            // The handler is given the clicked object and passes on its Button component, which is
            // the argument SelectLevel takes.
            GameObject level = Button(i.ToString(), canvas, b => screen.SelectLevel(b.GetComponent<Button>()));
            UI("Lock", level);
            UI("Stars", level, typeof(Image));
        }
        Button("Select", canvas, screen.OnSelect);
        Button("Back", canvas, screen.OnBack);
    }

    private static void WeaponSelectionScene()
    {
        GameObject canvas = UI("WeaponSelection", null);
        WeaponSelection screen = canvas.AddComponent<WeaponSelection>();
        screen.purchaseHandler = canvas.AddComponent<PurchaseHandler>();
        // Label returns the Text component, so the screen holds the text directly, starting at
        // "0".
        screen.score = Label("Score", canvas, "0");
        // The pistol gets a Lock but no Price, while ShotGun and Rifle get both.
        UI("Lock", Button("Pistol", canvas, screen.OnItem));
        foreach (string weapon in new[] { "ShotGun", "Rifle" })
        {
            GameObject item = Button(weapon, canvas, screen.OnItem);
            UI("Lock", item);
            UI("Price", item);
        }
        Button("UnlockWeapons", canvas, () => screen.OnBuy("inapp_unlockweapons"));
        Button("UnlockAll", canvas, () => screen.OnBuy("inapp_unlockall"));
        Button("Select", canvas, screen.OnSelect);
        Button("Back", canvas, screen.OnBack);
        // UnlockItem and EnoughPoints each get their own BackArrow, and both are wired to
        // OnBackArrow.
        screen.unlockItem = Hidden(UI("UnlockItem", canvas));
        Button("BackArrow", screen.unlockItem, screen.OnBackArrow);
        Button("Yes", screen.unlockItem, screen.OnYes);
        screen.enoughPoints = Hidden(UI("EnoughPoints", canvas));
        Button("BackArrow", screen.enoughPoints, screen.OnBackArrow);
        screen.loading = Hidden(UI("Loading", canvas));
    }

    #endregion Menus

    #region Mission

    private static void MissionScene()
    {
        // Briefing, timer, hit counter and score bar.
        GameObject briefing = UI("Objective", null, typeof(AudioSource));
        // The briefing root also carries the AudioSource added at creation.
        Objective objective = briefing.AddComponent<Objective>();
        objective.objectiveText = Label("ObjectiveText", briefing, "");
        // The clip is created directly and named, not loaded from a file.
        objective.typingSound = new AudioClip { name = "Typing" };
        Hidden(Button("Go", briefing, objective.OnGo));
        // timer holds the TimeCounter component, so its gameObject is used as the parent of the
        // time label.
        objective.timer = UI("Time", null).AddComponent<TimeCounter>();
        // This Text is handed later to Hits and, through it, to each bullseye.
        Text timeText = Label("TimeText", objective.timer.gameObject, "3:00");
        objective.hits = UI("Hits", null);
        Hits hits = objective.hits.AddComponent<Hits>();
        Label("HitsText", objective.hits, "0/0");
        objective.scoreBar = Hidden(UI("ScoreBar", null));
        Label("ScoreText", objective.scoreBar, "0");
        // The name carries the suffix that Unity gives instantiated copies; the crosshair sits at
        // the root, yet it still joins the first-person set below.
        GameObject crosshair = Add("Crosshair(Clone)", null, typeof(GUITexture));

        // The player's first- and third-person sets, under the hidden controls.
        GameObject player = objective.playerControls = Hidden(Add("PlayerControls", null));
        // The controls sit on the hidden root, so all first- and third-person objects under it
        // start inactive in the hierarchy.
        PlayerControls controls = player.AddComponent<PlayerControls>();
        // Player.Fire finds this object by the name Weapons and walks its children.
        GameObject weapons = Add("Weapons", player, typeof(PlayerWeapons));
        // The order of this array matters: index 2 is FPS Player, which the checkpoints receive
        // further down.
        controls.firstPerson = new[] { Add("FPS Camera", player), Add("Weapon Camera", player), Add("FPS Player", player), weapons, Add("FPS Sounds", player), Add("FPS Effects", player), crosshair };
        // Clone copies the array but not the objects in it, so objective and controls each own
        // their array while sharing the same GameObjects.
        objective.firstPerson = (GameObject[])controls.firstPerson.Clone();
        // The pistol, shotgun and rifle sit at weaponOrder 2, 3 and 5.
        string[] weaponNames = { "Fists", "Knife", "Pistol", "ShotGun", "Dynamite", "Rifle" };
        GameObject[] weaponOrder = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // The children are created in the order of weaponNames, so child index and weaponOrder
            // index match.
            weaponOrder[i] = Add(weaponNames[i], weapons);
        }
        weapons.GetComponent<PlayerWeapons>().weaponOrder = weaponOrder;
        WeaponBehavior[] fpsWeapons = new WeaponBehavior[3];
        int[] slots = { 2, 3, 5 };
        for (int w = 0; w < 3; w++)
        {
            // slots maps w 0, 1 and 2 to the Pistol, ShotGun and Rifle objects.
            fpsWeapons[w] = weaponOrder[slots[w]].AddComponent<WeaponBehavior>();
            // The chained assignment fills the clip and the rounds left alike: 7 for the pistol, 6
            // for the shotgun, 5 for the rifle; reserve ammo is three clips, that is 21, 18 and
            // 15.
            fpsWeapons[w].bulletsPerClip = fpsWeapons[w].bulletsLeft = 7 - w;
            fpsWeapons[w].ammo = 3 * (7 - w);
        }
        controls.firstPersonCanvas = Hidden(UI("FirstPersonCanvas", player));
        Button("Fire", controls.firstPersonCanvas, () => controls.DoFire(true));
        GameObject joystick = UI("Joystick", controls.firstPersonCanvas);
        Button("MoveForward", joystick, () => controls.MoveForward(true));
        Button("MoveBackward", joystick, () => controls.MoveBackward(true));
        Button("MoveLeft", joystick, () => controls.MoveLeft(true));
        Button("MoveRight", joystick, () => controls.MoveRight(true));
        GameObject bullets = UI("Bullets", controls.firstPersonCanvas);
        bullets.AddComponent<Bullets>().fpsWeapons = weapons;
        Label("BulletsText", bullets, "");
        // Player.Hurt looks this object up by the name PlayerHealth, and it starts hidden, inside
        // a canvas that is also hidden.
        controls.healthBar = Hidden(UI("PlayerHealth", controls.firstPersonCanvas));
        PlayerHealth health = controls.healthBar.AddComponent<PlayerHealth>();
        UI("Bar", controls.healthBar);
        // The button passes 1f to ChangeGun.
        controls.changeGunButton = Hidden(Button("ChangeGun", controls.firstPersonCanvas, () => controls.ChangeGun(1f)));
        controls.thirdPersonCanvas = Hidden(UI("ThirdPersonCanvas", player));
        GameObject orbit = Hidden(Add("ThirdPersonCamera", player));
        GameObject rider = Hidden(Add("Rider", player, typeof(Animator), typeof(AudioSource), typeof(SkinnedMeshRenderer)));
        // The rider starts marked as mounted.
        rider.AddComponent<RiderControllerMounted>().IsInHorse = true;
        SetCharacter skin = rider.AddComponent<SetCharacter>();
        skin.skinnedMeshRenderer = rider.GetComponent<SkinnedMeshRenderer>();
        // One material for each of the three characters, in order.
        skin.cowboyMaterials = new[] { new Material { name = "Cowboy1" }, new Material { name = "Cowboy2" }, new Material { name = "Cowboy3" } };
        GameObject horse = Hidden(Add("Horse", player, typeof(Animator), typeof(AudioSource)));
        rider.transform.position = new Vector3(2f, 0f, 0f);
        horse.transform.position = new Vector3(0f, 1f, 0f);
        // The orbit camera is handed both the rider's and the horse's transforms as its two
        // targets.
        MouseOrbitImproved camera = orbit.AddComponent<MouseOrbitImproved>();
        camera.playerCamTarget1 = rider.transform;
        camera.playerCamTarget2 = horse.transform;
        // The third-person set is the camera, the rider and the horse, in that order, all hidden
        // at first.
        controls.thirdPerson = new[] { orbit, rider, horse };

        // The world: train, paths, the fifteen level groups and their checkpoints.
        GameObject train = Add("Train", null);
        GameObject paths = Add("Waypoint Manager", null);
        // Eight paths, Path0 to Path7; path i runs from (i, 0, 30) to (i, 20, 60) through its two
        // child waypoints, in child order.
        for (int i = 0; i < 8; i++)
        {
            GameObject path = Add("Path" + i, paths, typeof(PathManager));
            Add("Waypoint0", path).transform.position = new Vector3(i, 0f, 30f);
            Add("Waypoint1", path).transform.position = new Vector3(i, 20f, 60f);
        }
        // LevelObjects and CheckPoints start hidden, and every level group and checkpoint is made
        // under them.
        objective.levelObjects = Hidden(Add("LevelObjects", null, typeof(LevelObjects)));
        objective.checkPoints = Hidden(Add("CheckPoints", null));
        CheckPoints checkPoints = objective.checkPoints.AddComponent<CheckPoints>();
        // firstPerson[2] is the FPS Player object.
        checkPoints.fpsPlayer = controls.firstPerson[2];
        checkPoints.levelObjects = objective.levelObjects;

        // The result panels and the rate prompt.
        GameObject complete = Hidden(UI("LevelComplete", null));
        LevelCompleted completed = complete.AddComponent<LevelCompleted>();
        // Restart and Next are placed at x = -1 and x = 1, so the two buttons do not share a
        // position.
        Button("Restart", complete, completed.OnRestart).transform.position = new Vector3(-1f, 0f, 0f);
        Button("Next", complete, completed.OnNext).transform.position = new Vector3(1f, 0f, 0f);
        Button("Home", complete, completed.OnHome);
        UI("Stars", complete, typeof(Image));
        // The score text is nested one level down, under LevelScore.
        Label("LevelScoreText", UI("LevelScore", complete), "0");
        GameObject fail = Hidden(UI("LevelFailed", null));
        LevelFailed failed = fail.AddComponent<LevelFailed>();
        Button("Home", fail, failed.OnHome);
        Button("Restart", fail, failed.OnRestart);
        // The rate prompt is a separate hidden root, reached only through the LevelCompleted
        // field.
        completed.letUsKnow = Hidden(UI("LetUsKnow", null));
        LetUsKnow letUsKnow = completed.letUsKnow.AddComponent<LetUsKnow>();
        Button("Later", completed.letUsKnow, letUsKnow.OnLater);
        Button("RateUs", completed.letUsKnow, letUsKnow.OnRateUs);
        Button("Feedback", completed.letUsKnow, letUsKnow.OnFeedback);
        Add("ReloadLvl", null, typeof(ReloadLvl));

        // These links must be set before the level loop, because LevelGroup copies levelComplete,
        // levelFail and timeText from hits into the bullseye, skeet and bottle scripts; any set
        // after the loop would leave those copies null.
        hits.levelComplete = complete;
        hits.levelFail = fail;
        hits.timeText = timeText;
        hits.fpsWeapons = fpsWeapons;
        // The timer, the player's health and each level script all share the same LevelFailed
        // panel.
        objective.timer.levelFail = fail;
        health.levelFail = fail;
        // Levels run from 1 to 15, which matches the names Level1 to Level15 and CheckPoint1 to
        // CheckPoint15.
        for (int level = 1; level <= 15; level++)
        {
            LevelGroup(level, objective, hits, train, fpsWeapons);
        }
    }

    /// <summary>
    /// Level n's group, with child 0 the object the player faces, and its checkpoint: three
    /// children for level 1, where it is the spawn point, else four with the spawn point last.
    /// </summary>
    private static void LevelGroup(int level, Objective objective, Hits hits, GameObject train, WeaponBehavior[] fpsWeapons)
    {
        // Each group starts hidden under LevelObjects.
        GameObject group = Hidden(Add("Level" + level, objective.levelObjects));
        GameObject first;
        // Levels 2 and 8 each get an object named BullsEye, so both levels use the same name.
        if (level == 2 || level == 8)
        {
            first = Add("BullsEye", group);
            BullsEye bullsEye = first.AddComponent<BullsEye>();
            // The popup is a hidden sibling of the bullseye within the group; Player.Score assigns
            // it to hitScore's owner and then shows it.
            bullsEye.score = Hidden(UI("ScorePopup", group));
            bullsEye.scoreBar = objective.scoreBar;
            bullsEye.levelComplete = hits.levelComplete;
            bullsEye.levelFail = hits.levelFail;
            bullsEye.timeText = hits.timeText;
            bullsEye.fpsWeapons = fpsWeapons;
        }
        else if (level == 6 || level == 11)
        {
            first = Add("Skeeting", group);
            Skeeting skeeting = first.AddComponent<Skeeting>();
            skeeting.levelComplete = hits.levelComplete;
            skeeting.levelFail = hits.levelFail;
            skeeting.hitsScript = hits;
            // Level 6 gets 5 skeets and level 11 gets 8.
            Targets("Skeet", level == 6 ? 5 : 8, first);
        }
        else if (level == 12)
        {
            first = Add("Bottling", group);
            Bottling bottling = first.AddComponent<Bottling>();
            bottling.levelComplete = hits.levelComplete;
            bottling.levelFail = hits.levelFail;
            bottling.hitsScript = hits;
            // Level 12 gets 8 bottles, Bottle1 to Bottle8.
            Targets("Bottle", 8, first);
        }
        else if (level == 15)
        {
            // The child shares its name with the group, giving Level15 under Level15.
            first = Add("Level15", group);
            Level15 mission = first.AddComponent<Level15>();
            mission.train = train;
            mission.switchLocation = Add("SwitchLocation", group).transform;
            mission.switchLocation.position = new Vector3(500f, 2f, 40f);
            mission.oldEnemies = new[] { Add("OldEnemy", group) };
            // Three hidden enemies, tagged Enemy1 to Enemy3, make up the new wave.
            mission.newEnemies = new[] { Hidden(Enemy("Enemy1", group)), Hidden(Enemy("Enemy2", group)), Hidden(Enemy("Enemy3", group)) };
            // A fourth enemy, tagged Enemy1 but active, is renamed with the instantiated-copy
            // suffix and placed in none of the arrays.
            Enemy("Enemy1", group).name = "Enemy1(Clone)";
            // The array holds the Animator component, not the object.
            mission.horseEnemies = new[] { Add("HorseEnemy", group, typeof(Animator)).GetComponent<Animator>() };
        }
        else
        {
            // Every other level gets a plain Target with no script.
            first = Add("Target", group);
        }
        // The object the player faces sits at x = 10n + 5: level 1 at (15, 3, 20), level 15 at
        // (155, 3, 20).
        first.transform.position = new Vector3(level * 10f + 5f, 3f, 20f);

        // The checkpoint sits at x = 10n, 5 units short of the level's target.
        GameObject checkPoint = Hidden(Add("CheckPoint" + level, objective.checkPoints));
        checkPoint.transform.position = new Vector3(level * 10f, 0f, 0f);
        // Level 3, for example, gets Point0 to Point3 at (30, 0, 0) through (30, 0, 3); level 1
        // stops at Point2.
        for (int i = 0; i < (level == 1 ? 3 : 4); i++)
        {
            Add("Point" + i, checkPoint).transform.position = new Vector3(level * 10f, 0f, i);
        }
    }

    /// <summary>
    /// Names run from name1 to nameCount, each a hidden mover; no path is assigned here.
    /// </summary>
    private static void Targets(string name, int count, GameObject parent)
    {
        for (int i = 1; i <= count; i++)
        {
            Hidden(Add(name + i, parent, typeof(hoMove)));
        }
    }

    // Firing and health start disabled; 3 hits is the prefab's value.
    private static GameObject Enemy(string tag, GameObject parent)
    {
        // The components come in through the constructor, and the tag repeats the given name.
        GameObject enemy = Add(tag, parent, typeof(EnemyFiring), typeof(EnemyHealth));
        enemy.tag = tag;
        enemy.GetComponent<EnemyFiring>().enabled = false;
        enemy.GetComponent<EnemyHealth>().enabled = false;
        enemy.GetComponent<EnemyHealth>().hits = 3;
        return enemy;
    }

    #endregion Mission

    #region Helpers

    /// <summary>
    /// Components are added at construction; a null parent keeps the object at the scene root.
    /// </summary>
    private static GameObject Add(string name, GameObject parent, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        return gameObject;
    }

    private static GameObject UI(string name, GameObject parent, params Type[] components)
    {
        // The collection expression puts RectTransform first, followed by any extra types.
        return Add(name, parent, [typeof(RectTransform), .. components]);
    }

    private static GameObject Hidden(GameObject gameObject)
    {
        // Returning the object lets creation, deactivation and assignment share one expression.
        gameObject.SetActive(false);
        return gameObject;
    }

    private static Text Label(string name, GameObject parent, string text)
    {
        // The Text goes on its own UI object under the parent.
        Text label = UI(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // Each button is wired to its handler, with itself where the handler takes it.
    private static GameObject Button(string name, GameObject parent, Action<GameObject> onClick)
    {
        // Each button carries an Image as well as the Button component.
        GameObject button = UI(name, parent, typeof(Image), typeof(Button));
        // The closure captures this object, so the handler receives the button that was pressed.
        button.GetComponent<Button>().onClick.AddListener(() => onClick(button));
        return button;
    }

    private static GameObject Button(string name, GameObject parent, Action onClick)
    {
        // The parameterless overload wraps its handler and ignores the button object.
        return Button(name, parent, b => onClick());
    }

    #endregion Helpers
}
