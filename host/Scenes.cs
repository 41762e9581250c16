// The build list and each scene's objects, built in code as the Unity scenes would hold them: blank
// objects stand in for art, every field the scripts read is wired, and each button's On Click calls a
// public method by name with its argument, as a scene's does.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Unlock keys in the order of locks.colorBTN: the first five go with colour buttons 1 to 5,
    /// the last five with vinal buttons 1 to 5.
    /// </summary>
    static readonly string[] Keys = { "colorOne", "colorTwo", "colorThree", "colorFour", "colorFive", "vinalOne", "vinalTwo", "vinalThree", "vinalFour", "vinalFive" };

    /// <summary>Build indices 0 to 7, in this order.</summary>
    public static void Register()
    {
        // Registration order fixes the build indices, so splash is index 0, the scene NewGame
        // opens.
        Engine.AddScene("splash", () => Obj("splash").AddComponent<SplashManager>());
        Engine.AddScene("startMenu", StartMenu);
        Engine.AddScene("vehicleSelection", VehicleSelection);
        Engine.AddScene("garage", Garage);
        Engine.AddScene("select_mode", SelectMode);
        Engine.AddScene("levelSelection", LevelSelection);
        Engine.AddScene("loading", Loading);
        Engine.AddScene("gamePlay", GamePlay);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            g.transform.parent = parent.transform;
            // The parent setter keeps the new object's world position at the origin, which would
            // leave a local offset. Resetting local position and rotation puts the child exactly
            // on its parent instead.
            g.transform.localPosition = Vector3.zero;
            g.transform.localRotation = Quaternion.identity;
        }
        // An inactive object is made so after creation. While a scene builds, Engine holds back
        // Awake anyway, and Awake runs for active objects once the build ends.
        if (!active) g.SetActive(false);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent = null, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>A button whose On Click calls target's public method; a destroyed target is skipped, as in Unity.</summary>
    static GameObject Btn(string name, MonoBehaviour target, string method, object arg = null, GameObject parent = null)
    {
        var button = Add<Button>(name, parent);
        // GetMethod without flags finds public methods only, and a wrong name throws while the
        // scene is built rather than on click.
        var call = target.GetType().GetMethod(method) ?? throw new MissingMethodException(target.GetType().Name, method);
        button.onClick.AddListener(() =>
        {
            if (!target) return;
            // The argument is passed only to a method that takes a parameter. An exception inside
            // the method is printed through Engine.Report instead of ending the command.
            try { call.Invoke(target, call.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Engine.Report(target, method, e.InnerException); }
        });
        return button.gameObject;
    }

    static GameObject CoinLabel(GameObject parent = null) => Label("coinLabel", parent, "0").gameObject;

    static void StartMenu()
    {
        var menu = Add<SocailManager>("menu");
        menu.loadingImg = Obj("loadingImg");
        Btn("play", menu, "gotoLevel", "vehicleSelection");
        Btn("rate", menu, "openThisLink", "https://example.com/rate");
        Btn("quit", menu, "quitGame");
        Btn("moreGames", Add<AddManager>("links"), "OpenThisLink", "https://example.com/more-games");
        var ads = Add<Kaizen>("ads");
        ads.unityGameID = "unity-game-id";
        ads.bannerID = "banner-id";
        ads.intertitalID = "interstitial-id";
        Btn("banner", ads, "showBannerNow");
        Add<MusicManager>("music");
        Add<coins>("coins").countText = CoinLabel();
        var panel = Obj("panel");
        var mover = panel.AddComponent<buttonMover>();
        mover.mAnimator = panel.AddComponent<Animator>();
        mover.btn1 = Btn("panelIn", mover, "panalMoverIN");
        mover.btn2 = Btn("panelOut", mover, "panalMoverout");
        // btn2 is switched off here, so the panel starts with only panelIn showing.
        mover.btn2.SetActive(false);
        var steering = panel.AddComponent<controlManager>();
        // Each steering button is a child of panel and calls the controlManager method named the
        // same as the button.
        foreach (var mode in new[] { "stairing", "arrows", "tilt" }) Btn(mode, steering, mode, null, panel);
    }

    static void VehicleSelection()
    {
        var selection = Add<SelectionManager>("selection");
        var turntable = Obj("turntable");
        turntable.AddComponent<ObjectRotation>();
        // Three vehicles sit on the turntable and three descriptions beside them; only index 0 of
        // each starts active.
        selection.vehicles = Enumerable.Range(0, 3).Select(i => Obj("vehicle" + i, turntable, i == 0)).ToArray();
        selection.descriptions = Enumerable.Range(0, 3).Select(i => Label("description" + i, null, "Vehicle " + (i + 1), i == 0).gameObject).ToArray();
        selection.levelName = "garage";
        Btn("left", selection, "moveLeft");
        Btn("right", selection, "moveRight");
        // Each select button passes its index, 0 to 2, as the argument.
        for (int i = 0; i < 3; i++) Btn("select" + i, selection, "vehiclesSelection", i);
        Btn("back", selection, "backToMain");
    }

    static void Garage()
    {
        var garage = Add<ColorManager>("garage");
        garage.carBodyMaterial = new Material { name = "carBody" };
        garage.colors = new[] { Color.red, Color.white, Color.blue, Color.green, Color.yellow, Color.black };
        var car = Obj("garageCar");
        // Six vinal objects under the garage car, with only vinal 0 active.
        garage.vinals = Enumerable.Range(0, 6).Select(i => Obj("carVinal" + i, car, i == 0)).ToArray();
        garage.ColorHolder = Obj("colorTab");
        garage.VinalHolder = Obj("vinalTab");
        garage.help = Label("help", null, "Tap a colour or a vinal").gameObject;
        Btn("showColors", garage, "showColors");
        Btn("showVinals", garage, "showVinals");
        var locks = Add<ColorLockManager>("locks");
        // Colour and vinal buttons are children of their tabs and pass their index, 0 to 5.
        var colorButtons = Enumerable.Range(0, 6).Select(i => Btn("color" + i, garage, "ChangeColorNow", i, garage.ColorHolder)).ToArray();
        var vinalButtons = Enumerable.Range(0, 6).Select(i => Btn("vinal" + i, garage, "applyVinals", i, garage.VinalHolder)).ToArray();
        // Index 0 of each row is left out, so colorBTN has ten buttons: color1 to color5, then
        // vinal1 to vinal5, lined up with Keys.
        locks.colorBTN = colorButtons.Skip(1).Concat(vinalButtons.Skip(1)).ToArray();
        for (int n = 0; n < Keys.Length; n++)
        {
            // Each locked button gets a label child with its own name and a lock button child that
            // sends its key: n = 6 gives vinal2, key vinalTwo, child vinalTwoLock.
            Label(locks.colorBTN[n].name + "Label", locks.colorBTN[n], locks.colorBTN[n].name);
            Btn(Keys[n] + "Lock", locks, "watchAdToUnlock", Keys[n], locks.colorBTN[n]);
        }
        locks.watchAdDailog = Obj("watchAd");
        // Both dialog buttons are children of watchAd, so a click on them only works while watchAd
        // is active.
        Btn("closeAd", locks, "hideWatchAd", null, locks.watchAdDailog);
        Btn("unlockAd", locks, "unlockColorAndVinal", null, locks.watchAdDailog);
        var cam = Add<camRotate>("garageCam");
        cam.transform.position = new Vector3(0, 2, -6);
        cam.player = car;
        Add<coins>("coins").countText = CoinLabel();
        Btn("back", Add<BackToMain>("backToMain"), "back_to_main");
        var menu = Add<SocailManager>("garageMenu");
        menu.loadingImg = Obj("loadingImg");
        // This scene's play button leads to select_mode, unlike the start menu's, which leads to
        // vehicleSelection.
        Btn("play", menu, "gotoLevel", "select_mode");
    }

    static void SelectMode()
    {
        var modes = Add<modeManager>("modes");
        Btn("career", modes, "careerMode");
        Btn("free", modes, "freeMode");
        Btn("back", modes, "backToMain");
    }

    static void LevelSelection()
    {
        var levels = Add<LevelLockManager>("levels");
        levels.viewSlider = Add<Scrollbar>("scroll");
        levels.slideValue = 0.25f;
        var list = Obj("levelList");
        // level1 to level10 pass 0 to 9 to startLevel.
        var buttons = Enumerable.Range(0, 10).Select(i => Btn("level" + (i + 1), levels, "startLevel", i, list)).ToArray();
        // Every level button but the first gets a label and a lock child. Only those nine go into
        // levels.buttons, so buttons[0] is level2.
        foreach (var button in buttons.Skip(1))
        {
            Label(button.name + "Label", button, button.name);
            Obj(button.name + "Lock", button);
        }
        levels.buttons = buttons.Skip(1).ToArray();
        Btn("left", levels, "moveLeft");
        Btn("right", levels, "moveRight");
        Btn("back", levels, "backToMain");
    }

    static void Loading()
    {
        var loader = Add<LoadingManager>("loader");
        loader.LevelName = "gamePlay";
        loader.loadingSlider = Add<Slider>("loadingBar");
    }

    /// <summary>Enemies that a level's target needs: 1 for levels 0-1, the level number for 2-6, 7 for 7-9, none in free drive.</summary>
    static int EnemyTarget(int level) => level <= 1 ? 1 : level <= 6 ? level : level <= 9 ? 7 : 0;

    static void GamePlay()
    {
        var game = Add<GameManager>("game");
        var hud = Obj("hud");
        // The three menus are children of hud and start active like the rest of it.
        game.pauseMenu = Obj("pauseMenu", hud);
        game.levelFailedMenu = Obj("failedMenu", hud);
        game.levelCompleteMenu = Obj("completeMenu", hud);
        Btn("pause", game, "pauseGame", null, hud);
        Btn("resume", game, "resumeGame", null, game.pauseMenu);
        Btn("restart", game, "restartGame", null, game.pauseMenu);
        Btn("home", game, "backToMain", null, game.pauseMenu);
        Btn("retry", game, "restartGame", null, game.levelFailedMenu);
        Btn("failedHome", game, "backToMain", null, game.levelFailedMenu);
        var next = Btn("next", game, "nextLevel", null, game.levelCompleteMenu);
        var congratulations = Label("congratulations", game.levelCompleteMenu, "Congratulations, all levels done").gameObject;
        Btn("completeHome", game, "backToMain", null, game.levelCompleteMenu);
        game.coinBar = Obj("coinBar", hud);
        var coinLabel = CoinLabel(game.coinBar);
        game.distanceBar = Obj("distanceBar", hud);
        // The distance label starts inactive, as does pickupCounter below.
        var distanceText = Label("distance", game.distanceBar, "", false);
        game.timeBar = Obj("timeBar", hud);
        var timerImage = Obj("timerImage", hud);
        var counter = Obj("enemyCounter", hud);
        // kills and killTarget are shared by the enemies of every level.
        var kills = Label("kills", counter, "0");
        var killTarget = Label("killTarget", counter, "1");
        var pickupCounter = Label("pickupCounter", hud, "0", false).gameObject;

        var level10 = Add<Level10Controller>("levelHud");
        level10.TimeImage = timerImage;
        level10.EnemyCountDownImage = counter;
        level10.nextbtn = next;
        level10.congraText = congratulations;

        var objectives = Add<ObjectiveManager>("objectives");
        // Ten objective texts, one per level 0 to 9; the maps, spawns and item sets below have
        // eleven entries, 0 to 10.
        objectives.text = Enumerable.Range(0, 10).Select(Objective).ToArray();
        objectives.canvs = Obj("objective", hud);
        objectives.texto = Label("objectiveText", objectives.canvs);
        Btn("ok", objectives, "ok", null, objectives.canvs);
        Btn("menu", objectives, "menuBtnfn", null, objectives.canvs);

        var timer = Add<TimeManager>("timeManager");
        timer.timerText = Label("timer", timerImage);
        // Time allowed grows by 15 s a level: level 0 has 90 s, level 4 has 150 s, level 9 has 225
        // s.
        timer.times = Enumerable.Range(0, 10).Select(i => 90f + 15f * i).ToArray();
        timer.mGameManager = game;

        var player = Obj("player");
        // Both forms are tagged Player and carry colliders, so either can take part in hit and
        // enter commands while active.
        var limo = Obj("limo", player, true, "Player");
        var robot = Obj("robot", player, true, "Player");
        limo.AddComponent<Collider>();
        robot.AddComponent<Collider>();
        // Six limo vinals, all starting inactive.
        limo.AddComponent<vinaylmanage>().vinayl = Enumerable.Range(0, 6).Select(i => Obj("limoVinal" + i, limo, false)).ToArray();
        // The bullet's root, prefabs, is inactive, so the bullet itself is never awoken, updated
        // or found by tag. It is only a template, and a copy made by Instantiate is a new active
        // root.
        var bullet = Obj("bullet", Obj("prefabs", null, false));
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>();
        var controls = Obj("controls", hud);
        var controller = player.AddComponent<playerController>();
        controller.anim = player.AddComponent<Animator>();
        controller.limocar = limo;
        controller.rebott = robot;
        controller.btnRebot = Btn("toRobot", controller, "rebot", null, controls);
        controller.btnlimo = Btn("toCar", controller, "limo", null, controls);
        // Both fire buttons reach a firing component on their own form, and both guns share the
        // one bullet template.
        controller.LimoFireBtn = Btn("limoFire", Gun(limo, bullet), "PlayerFire", null, controls);
        controller.RebotFireBtn = Btn("robotFire", Gun(robot, bullet), "PlayerFire", null, controls);
        // Each form is grouped with its own control set under controls.
        controller.limothings = new[] { limo, Obj("carControls", controls) };
        controller.rebotthings = new[] { robot, Obj("robotControls", controls) };
        var arrow = Obj("arrow", player, true, "arrow");
        // The arrow floats 3 units above the player holder and names itself as ArrowManager.arrow.
        arrow.transform.localPosition = new Vector3(0, 3, 0);
        arrow.AddComponent<ArrowManager>().arrow = arrow;
        game.arrow = arrow;
        var camHolder = Obj("camHolder");
        var cam = camHolder.AddComponent<CamRoationManager>();
        cam.camHolder = camHolder;
        cam.rotationFactor = 2f;
        cam.minSwipeDistX = cam.minSwipeDistY = 50f;

        var setup = Add<PlayerPositionManager>("levelSetup");
        setup.playerHolder = player;
        setup.maps = Enumerable.Range(0, 11).Select(i => Obj("map" + i, null, false)).ToArray();
        // Spawn i sits at x = 100 i, facing 30 i degrees: spawn 3 is at (300, 0, 0) turned 90
        // degrees.
        setup.playerPositions = Enumerable.Range(0, 11).Select(i =>
        {
            var spawn = Obj("spawn" + i);
            spawn.transform.position = new Vector3(100 * i, 0, 0);
            spawn.transform.rotation = Quaternion.Euler(0, 30 * i, 0);
            return spawn;
        }).ToArray();
        setup.levelItems = Enumerable.Range(0, 11).Select(level =>
        {
            // Each level's items start inactive at x = 100 level, the same offset as its spawn, so
            // item positions below are relative to the level.
            var items = Obj("items" + level, null, false);
            items.transform.position = new Vector3(100 * level, 0, 0);
            for (int e = 1; e <= EnemyTarget(level); e++)
            {
                // Enemy e sits at local x = 10 e - 40, z 40: level 3 gets three, at x -30, -20 and
                // -10, and level 10 gets none.
                var enemy = Item("enemy" + e, items, new Vector3(10 * e - 40, 0, 40), "enemy");
                var health = enemy.AddComponent<enemyHealth>();
                health.car3Dhealth = Add<Image>(enemy.name + "Health", enemy);
                health.particle = Obj(enemy.name + "Smoke", enemy);
                health.chasei = Obj(enemy.name + "Chaser", enemy);
                health.destCar = Obj(enemy.name + "Wreck", enemy);
                health.enemyCountText = kills;
                health.enemyTotalCount = killTarget;
                var look = enemy.AddComponent<lookToPlayer>();
                look.limo = limo;
                look.rebot = robot;
                enemy.AddComponent<Rigidbody>();
                enemy.AddComponent<MapMarker>();
            }
            // Level 4 alone has ten pickups, at x -65 to 70 in steps of 15, counted on
            // pickupCounter.
            if (level == 4)
                for (int p = 1; p <= 10; p++)
                {
                    var pickup = Item("pickup" + p, items, new Vector3(15 * p - 80, 0, 80));
                    pickup.AddComponent<coinDestinationMission>().coinCollectText = pickupCounter;
                    pickup.AddComponent<MapMarker>();
                }
            if (level == 5)
            {
                var wolf = Item("wolf", items, new Vector3(0, 0, 60), "wolf");
                wolf.AddComponent<coinDestinationMission>().coinCollectText = pickupCounter;
                wolf.AddComponent<AnimalManager>();
                wolf.AddComponent<Animation>();
            }
            // Level 7's target is the helicopter, 20 up and 150 ahead. The crate is a plain child
            // without a collider that FallFromSky ties to it. Every level but 4, 5 and 7 gets a
            // goal tagged Destination 200 ahead instead.
            if (level == 7)
            {
                var heli = Item("helicopter", items, new Vector3(0, 20, 150));
                var distance = heli.AddComponent<distanceManager>();
                distance.car = limo;
                distance.heli = heli;
                distance.arrow = arrow;
                distance.text = distanceText;
                heli.AddComponent<DestinationManager>().Tag = "Player";
                Obj("crate", items).AddComponent<FallFromSky>().helicopter = heli;
            }
            else if (level != 4 && level != 5)
                Item("goal", items, new Vector3(0, 0, 200), "Destination").AddComponent<DestinationManager>().Tag = "Player";
            // Levels 8, 9 and 10 each add a box.
            if (level >= 8) Item("box", items, new Vector3(20, 0, 100)).AddComponent<BoxHid>();
            // Every level gets two coins, at z 20 and 40, all reporting to the coin label in
            // coinBar.
            for (int c = 1; c <= 2; c++) Item("coin" + c, items, new Vector3(0, 0, 20 * c), "coin").AddComponent<CoinCollect>().totalcoins = coinLabel;
            return items;
        }).ToArray();
    }

    /// <summary>A level item with a collider, placed relative to its level.</summary>
    static GameObject Item(string name, GameObject items, Vector3 localPosition, string tag = "Untagged")
    {
        // The item asks to be active but sits under an inactive items object, so it wakes only
        // when its level's items are switched on.
        var item = Obj(name, items, true, tag);
        item.transform.localPosition = localPosition;
        item.AddComponent<Collider>();
        return item;
    }

    static firing Gun(GameObject form, GameObject bullet)
    {
        // Each gun's emitter is a child 1 up and 2 ahead of its form, with a forward force of 500.
        var gun = form.AddComponent<firing>();
        gun.Bullet = bullet;
        gun.Bullet_Emitter = Obj(form.name + "Gun", form);
        gun.Bullet_Emitter.transform.localPosition = new Vector3(0, 1, 2);
        gun.Bullet_Forward_Force = 500f;
        return gun;
    }

    /// <summary>
    /// Level 4 collects coins, 5 hunts the wolf and 7 reaches the helicopter; level 8 reads "Wreck
    /// 7 enemy cars or reach the goal before the time runs out".
    /// </summary>
    static string Objective(int level) =>
        level == 4 ? "Collect 10 coins before the time runs out" :
        level == 5 ? "Hunt down the wolf" :
        level == 7 ? "Reach the helicopter" :
        "Wreck " + EnemyTarget(level) + " enemy cars or reach the goal before the time runs out";
}
