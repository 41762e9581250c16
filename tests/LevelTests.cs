/*
 * Checks level selection, loading and play, driving the game by Do commands and reading objects,
 * texts and printed lines. The static state it reads (PlayerPositionManager.currentLevel,
 * AnimalManager.wolf, Time.timeScale) and the PlayerPrefs keys last between scenes, so tests that
 * call StartLevel with menuFirst false carry that state from one level to the next. Level buttons
 * are numbered from 1 while currentLevel counts from 0, so button level3 starts level 2. Levels 0
 * to 9 have kill targets and timers; level 10 is a free drive with neither.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// LevelKeys[i] is the key that finishing level i sets, and it unlocks button level(i+2); for
    /// example, LevelKeys[1], "levelThere", opens level3.
    /// </summary>
    static string[] LevelKeys = { "levelTwo", "levelThere", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine", "levelTen" };

    [Fact]
    public void LevelSelectionLocksScrollsAndStarts()
    {
        ToMenu();
        // Only level3's key is set, so level3 opens while level2 stays locked: each button reads
        // its own key rather than a highest level reached.
        PlayerPrefs.SetInt("levelThere", 1);
        Go("levelSelection");
        // Entering level selection prints one ad line.
        Assert.Equal(1, Count("Unity Ads: show"));
        Assert.True(Interactable("level1"));
        Assert.False(Interactable("level2"));
        Assert.NotNull(Get("level2Lock"));
        Assert.True(Interactable("level3"));
        Assert.Null(Get("level3Lock"));
        // A locked level does not start.
        Do("click level2");
        Assert.Equal("levelSelection", Scene);
        var scroll = Get("scroll").GetComponent<UnityEngine.UI.Scrollbar>();
        // The scrollbar's value is clamped to 0 to 1, so five left clicks hold it at 1; one right
        // click then takes it to 0.75, a step of a quarter.
        Do("click left", "click left", "click left", "click left", "click left");
        Assert.Equal(1f, scroll.value);
        Do("click right");
        Assert.Equal(0.75f, scroll.value);
        Do("click back");
        Assert.Equal("select_mode", Scene);
        Go("levelSelection");
        // Button level3 records the 0-based level 2 and goes to the loading scene, not straight to
        // play.
        Do("click level3");
        Assert.Equal(2, PlayerPositionManager.currentLevel);
        Assert.Equal("loading", Scene);
    }

    [Fact]
    public void LoadingFollowsProgressThenOpensTheLevel()
    {
        Go("loading");
        var bar = Get("loadingBar").GetComponent<UnityEngine.UI.Slider>();
        var values = new System.Collections.Generic.List<float>();
        // Samples the bar every 0.02 seconds while loading lasts, capped at 20 samples so the loop
        // ends even if the scene never changes. The asserts need at least 8 samples that never go
        // down, the last being above 0.8 and at most 0.9, the point where loading waits before the
        // scene opens.
        while (Scene == "loading" && values.Count < 20)
        {
            Do("wait 0.02");
            if (Scene == "loading") values.Add(bar.value);
        }
        Assert.Equal("gamePlay", Scene);
        Assert.True(values.Count >= 8);
        Assert.Equal(values.OrderBy(v => v), values);
        Assert.True(values.Last() > 0.8f && values.Last() <= 0.9f);
    }

    [Fact]
    public void OnlyTheCurrentLevelStays()
    {
        // Only level 3's map and items are left; other levels' ones are destroyed, while the spawn
        // points stay in the scene but inactive. The player sits at spawn3 with a yaw of 90
        // degrees.
        StartLevel(3);
        Assert.True(Active("map3"));
        Assert.True(Active("items3"));
        Assert.Null(Get("map0"));
        Assert.Null(Get("items4"));
        var player = Get("player").transform;
        Assert.Equal(Get("spawn3").transform.position, player.position);
        Assert.Equal(90f, player.rotation.eulerAngles.y, 3);
        Assert.True(Active("spawn3"));
        Assert.False(Active("spawn0"));
        Assert.False(Active("spawn10"));
    }

    [Fact]
    public void ObjectiveFreezesTimeUntilOk()
    {
        StartLevel(2);
        Assert.True(Active("objective"));
        // The objective panel shows the entry of the text array for this level and stops time at
        // scale 0 until ok is clicked.
        Assert.Equal(Find<ObjectiveManager>().text[2], TextOf("objectiveText"));
        Assert.Equal(0f, Time.timeScale);
        Do("click ok");
        Assert.False(Active("objective"));
        Assert.Equal(1f, Time.timeScale);
        // Leaving through menu while the objective is still open must also put the time scale back
        // to 1.
        StartLevel(2, menuFirst: false);
        Do("click menu");
        Assert.Equal("startMenu", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void HudPerLevel()
    {
        // Level 10 shows none of the HUD items. Level 0 has a timer but no enemy counter, and its
        // next button is enabled; the last level, 9, has no next and shows congratulations
        // instead.
        StartLevel(10);
        foreach (var name in new[] { "arrow", "coinBar", "distanceBar", "timeBar", "timerImage", "enemyCounter" }) Assert.False(Active(name));
        StartLevel(0, menuFirst: false);
        Assert.False(Active("enemyCounter"));
        Assert.True(Active("timerImage"));
        Assert.True(Get("next").activeSelf);
        StartLevel(9, menuFirst: false);
        Assert.True(Active("enemyCounter"));
        Assert.False(Get("next").activeSelf);
        Assert.True(Get("congratulations").activeSelf);
    }

    [Fact]
    public void PauseResumeRestartHome()
    {
        StartLevel(0);
        Do("click ok", "click pause");
        Assert.True(Active("pauseMenu"));
        // Pausing slows time to 0.01 rather than stopping it; resume puts it back to 1.
        Assert.Equal(0.01f, Time.timeScale);
        Do("click resume");
        Assert.False(Active("pauseMenu"));
        Assert.Equal(1f, Time.timeScale);
        Do("click pause", "click restart");
        Assert.Equal("loading", Scene);
        Assert.Equal(1, Count("Unity Ads: show"));
        // 0.3 seconds lets the restarted level load; going home from pause puts the time scale
        // back from 0.01 to 1.
        Do("wait 0.3", "click ok", "click pause", "click home");
        Assert.Equal("startMenu", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextLevelUnlocksTheOneAfter()
    {
        StartLevel(0);
        Do("click ok");
        // One wreck meets level 0's target of 1 (see EachLevelNeedsItsOwnTarget). The complete
        // menu with its next button appears about 3 seconds later, so the test waits 3 before
        // clicking next.
        Ram("enemy1");
        Do("wait 3", "click next");
        Assert.Equal("levelSelection", Scene);
        Assert.Equal(1, PlayerPositionManager.currentLevel);
        Assert.True(Interactable("level2"));
        Assert.Null(Get("level2Lock"));
        Assert.False(Interactable("level3"));
    }

    [Fact]
    public void EachLevelUnlocksTheOneAfterUpToTheLast()
    {
        ToMenu();
        // For each level from 0 to 8, completing it and clicking next sets currentLevel to level+1
        // and sets LevelKeys[level]. Buttons level2 to level10 (Range(2, 9)) are then open exactly
        // up to level+2. For example, after level 3, LevelKeys[3] is "levelFive", level2 to level5
        // are open, and level6 to level10 are locked. Level 9 is left out because it has no next
        // button.
        for (int level = 0; level <= 8; level++)
        {
            StartLevel(level, menuFirst: false);
            Find<GameManager>().levelComplete();
            Do("click next");
            Assert.Equal(level + 1, PlayerPositionManager.currentLevel);
            Assert.Equal(1, PlayerPrefs.GetInt(LevelKeys[level]));
            Assert.Equal(Enumerable.Range(2, 9).Select(n => n <= level + 2), Enumerable.Range(2, 9).Select(n => Interactable("level" + n)));
        }
    }

    [Fact]
    public void TimerCountsDownAndFailsOnce()
    {
        StartLevel(0);
        Do("click ok", "wait 0.5");
        // The timer starts at 90 seconds and shows whole seconds rounded down: 89.5 left shows
        // 00:01:29. After 30.4 seconds, 59.6 left shows 00:00:59, and at 90.1 seconds the fail
        // menu is open.
        Assert.Equal("00:01:29", TextOf("timer"));
        Do("wait 29.9");
        Assert.Equal("00:00:59", TextOf("timer"));
        Assert.False(Active("failedMenu"));
        Do("wait 59.7");
        Assert.True(Active("failedMenu"));
        // A further second passes, yet the timer's line and the ad line have each been printed
        // once: failure is handled a single time.
        Do("wait 1");
        Assert.Equal(1, Count("Inside Timer Class"));
        Assert.Equal(1, Count("Unity Ads: show"));
    }

    [Fact]
    public void FreeDriveHasNoTimerFailAndNoObjective()
    {
        // Level 10 has no objective, so time is never frozen, and with no timer, 200 seconds bring
        // no fail and the timer text stays empty.
        StartLevel(10);
        Assert.False(Active("objective"));
        Assert.Equal(1f, Time.timeScale);
        Do("wait 200");
        Assert.False(Active("failedMenu"));
        Assert.Equal("", TextOf("timer"));
    }

    [Fact]
    public void RammingWrecksEnemiesAndCompletesAtTheTarget()
    {
        StartLevel(2);
        Do("click ok");
        Assert.Equal("2", TextOf("killTarget"));
        // Six hits leave enemy 1 tagged "enemy"; the seventh wrecks it. A wreck is retagged
        // DesEnemy, shows smoke and a wreck, stops chasing, turns kinematic, loses its map marker
        // and counts one kill. Ram with no count is enough to wreck, as later tests rely on.
        Ram("enemy1", 6);
        Assert.Equal("enemy", Get("enemy1").tag);
        Ram("enemy1", 1);
        var enemy = Get("enemy1");
        Assert.Equal("DesEnemy", enemy.tag);
        Assert.True(Active("enemy1Smoke"));
        Assert.False(Active("enemy1Chaser"));
        Assert.True(Active("enemy1Wreck"));
        Assert.True(enemy.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(enemy.GetComponent<MapMarker>());
        Assert.Equal("1", TextOf("kills"));
        // Ramming a wreck again adds no kill, so one kill stays short of level 2's target of 2.
        Ram("enemy1");
        Do("wait 3");
        Assert.Equal("1", TextOf("kills"));
        Assert.False(Active("completeMenu"));
        Ram("enemy2");
        Assert.Equal("2", TextOf("kills"));
        // The complete menu appears between 2.9 and 3.1 seconds after the last kill.
        Do("wait 2.9");
        Assert.False(Active("completeMenu"));
        Do("wait 0.2");
        Assert.True(Active("completeMenu"));
    }

    [Fact]
    public void EachLevelNeedsItsOwnTarget()
    {
        // The kill target for each level from 0 to 9; the killTarget label is checked only from
        // level 2 on. Each pass wrecks one enemy fewer than the target, checks that the level is
        // not complete after 3.1 seconds, then wrecks the last one. For example, level 5 wrecks
        // enemy1 to enemy4 and then enemy5.
        int[] targets = { 1, 1, 2, 3, 4, 5, 6, 7, 7, 7 };
        ToMenu();
        for (int level = 0; level <= 9; level++)
        {
            StartLevel(level, menuFirst: false);
            Do("click ok");
            if (level >= 2) Assert.Equal(targets[level].ToString(), TextOf("killTarget"));
            for (int e = 1; e < targets[level]; e++) Ram("enemy" + e);
            Do("wait 3.1");
            Assert.False(Active("completeMenu"));
            Ram("enemy" + targets[level]);
            Do("wait 3.1");
            Assert.True(Active("completeMenu"));
        }
    }

    [Fact]
    public void EnemyFacesTheActiveForm()
    {
        StartLevel(0);
        Do("click ok");
        var enemy = Get("enemy1").transform;
        Do("wait 2");
        // After 2 seconds, the enemy's forward x matches the flat direction to the limo.
        Assert.Equal((Get("limo").transform.position - enemy.position).normalized.x, enemy.forward.x, 3);
        Do("click toRobot");
        Get("robot").transform.position = new Vector3(50, 0, 40);
        Do("wait 2");
        // Once the robot is active and moved to (50, 0, 40), a forward x of 1 means the enemy now
        // points along +x at the robot, not at the limo.
        Assert.Equal(1f, enemy.forward.x, 3);
    }

    [Fact]
    public void CoinMissionCountsTenPickups()
    {
        StartLevel(4);
        Do("click ok");
        Assert.False(Active("arrow"));
        Assert.True(Active("pickupCounter"));
        // The pickup counts only when the limo enters it, and only once: coin1 entering adds
        // nothing, and the limo's second entry adds nothing more. Each counted pickup loses its
        // map marker.
        Do("enter coin1 pickup1", "enter limo pickup1", "enter limo pickup1");
        Assert.Equal("1", TextOf("pickupCounter"));
        Assert.Null(Get("pickup1").GetComponent<MapMarker>());
        for (int p = 2; p <= 9; p++) Do("enter limo pickup" + p);
        Assert.Equal("9", TextOf("pickupCounter"));
        // The tenth pickup destroys the counter object; completion comes about 2 seconds later,
        // and nothing printed refers to the destroyed counter.
        Do("enter limo pickup10", "wait 1.9");
        Assert.Null(Get("pickupCounter"));
        Assert.False(Active("completeMenu"));
        Do("wait 0.2");
        Assert.True(Active("completeMenu"));
        Assert.DoesNotContain("MissingReferenceException", Printed);
    }

    [Fact]
    public void WolfMissionCompletesWhenTheWolfIsHit()
    {
        StartLevel(5);
        Do("click ok");
        Assert.False(Active("arrow"));
        Do("hit limo wolf");
        // A limo hit plays the wolf's "death" animation; the wolf is destroyed and the level
        // completes after about 2 seconds.
        Assert.Equal("death", Get("wolf").GetComponent<Animation>().lastPlayed);
        Do("wait 2.1");
        Assert.Null(Get("wolf"));
        Assert.True(Active("completeMenu"));
    }

    [Fact]
    public void CoinsAddFiftyAndSpin()
    {
        StartLevel(0);
        Do("click ok");
        // Coins spin 90 degrees a second about y, checked to 2 decimal places.
        float spin = Get("coin2").transform.rotation.eulerAngles.y;
        Do("wait 1");
        Assert.Equal(spin + 90f, Get("coin2").transform.rotation.eulerAngles.y, 2);
        Do("enter limo coin1");
        // Entering a coin adds 50 to the "count" key, hides the coin and shows the total on
        // coinLabel.
        Assert.Equal(50, PlayerPrefs.GetInt("count"));
        Assert.False(Active("coin1"));
        Assert.Equal("50", TextOf("coinLabel"));
    }

    [Fact]
    public void EachHitOnAWolfCounts()
    {
        StartLevel(5);
        // A hit from a coin does not count, so the wolf stays and the level does not complete.
        Do("click ok", "hit coin1 wolf", "wait 2.1");
        Assert.Equal(0, AnimalManager.wolf);
        Assert.NotNull(Get("wolf"));
        Assert.False(Active("completeMenu"));
        // Each limo hit counts, two hits making 2. The wolf is still there after 1.9 seconds and
        // gone after 2.1.
        Do("hit limo wolf", "hit limo wolf");
        Assert.Equal(2, AnimalManager.wolf);
        Do("wait 1.9");
        Assert.NotNull(Get("wolf"));
        Do("wait 0.2");
        Assert.Null(Get("wolf"));
    }

    [Fact]
    public void GoalAndBoxCompleteTheLevel()
    {
        StartLevel(0);
        // Entering or hitting the goal completes level 0 at once, with no wait.
        Do("click ok", "enter limo goal");
        Assert.True(Active("completeMenu"));
        StartLevel(0, menuFirst: false);
        Do("click ok", "hit limo goal");
        Assert.True(Active("completeMenu"));
        StartLevel(8, menuFirst: false);
        // On level 8, entering the box completes the level about 2 seconds later.
        Do("click ok", "enter limo box", "wait 1.9");
        Assert.False(Active("completeMenu"));
        Do("wait 0.2");
        Assert.True(Active("completeMenu"));
    }

    [Fact]
    public void ArrowPointsAtTheGoal()
    {
        StartLevel(6);
        Do("click ok");
        var arrow = Get("arrow").transform;
        var toGoal = (Get("goal").transform.position - arrow.position).normalized;
        // The arrow points at the goal in the ground plane; only x and z are compared. Level 7 has
        // no arrow.
        Assert.Equal(toGoal.x, arrow.forward.x, 3);
        Assert.Equal(toGoal.z, arrow.forward.z, 3);
        StartLevel(7, menuFirst: false);
        Assert.False(Active("arrow"));
    }

    [Fact]
    public void HelicopterDistanceAndFall()
    {
        StartLevel(7);
        Do("click ok");
        var heli = Get("helicopter").transform.position;
        Assert.True(Active("distance"));
        // Level 7 shows the limo's distance to the helicopter as float.ToString gives it, and the
        // crate starts at the helicopter's position.
        Assert.Equal(Vector3.Distance(Get("limo").transform.position, heli).ToString(), TextOf("distance"));
        Assert.Equal(heli, Get("crate").transform.position);
    }

    [Fact]
    public void CarTurnsIntoRobotAndBack()
    {
        StartLevel(0);
        Do("click ok");
        var limo = Get("limo").transform;
        var robot = Get("robot").transform;
        var animator = Get("player").GetComponent<Animator>();
        limo.position = new Vector3(5, 0, 5);
        // The limo is moved and turned to a yaw of 45 degrees, so the robot must take over both.
        limo.rotation = Quaternion.Euler(0, 45, 0);
        // The robot takes the limo's place and yaw, the animator plays "car to rebot", and the
        // fire and switch buttons swap to the robot's.
        Do("click toRobot");
        Assert.Equal(limo.position, robot.position);
        Assert.Equal(45f, robot.rotation.eulerAngles.y, 3);
        Assert.Equal("car to rebot", animator.lastPlayed);
        Assert.Equal((false, true, true, false), (Active("limo"), Active("robot"), Active("robotFire"), Active("limoFire")));
        Assert.Equal((true, false), (Active("toCar"), Active("toRobot")));
        robot.position = new Vector3(9, 0, 9);
        // The limo takes the robot's place and the buttons swap back at once, but the robot stays
        // active for up to a second before it is hidden.
        Do("click toCar");
        Assert.Equal(robot.position, limo.position);
        Assert.Equal("rebot to car", animator.lastPlayed);
        Assert.Equal((true, false, false, true), (Active("limoFire"), Active("robotFire"), Active("toCar"), Active("toRobot")));
        Assert.True(Active("robot"));
        Do("wait 1");
        Assert.Equal((true, false), (Active("limo"), Active("robot")));
        // Quick switching ends on the robot: the hide left from the earlier toCar does not hide
        // the robot chosen last.
        Do("click toRobot", "click toCar", "click toRobot", "wait 1");
        Assert.Equal((false, true), (Active("limo"), Active("robot")));
    }

    [Fact]
    public void FiringSpawnsABullet()
    {
        StartLevel(0);
        // Firing places bullet(Clone) at limoGun, rolled 90 degrees about z. A z velocity of 500
        // means a force of 500 along z, since the force is added to the velocity as an impulse on
        // a mass of 1. The bullet is gone within a second.
        Do("click ok", "click limoFire");
        var bullet = Get("bullet(Clone)");
        var gun = Get("limoGun").transform;
        Assert.Equal(gun.position, bullet.transform.position);
        Assert.Equal(90f, bullet.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(500f, bullet.GetComponent<Rigidbody>().velocity.z, 3);
        Do("wait 1");
        Assert.Null(Get("bullet(Clone)"));
    }

    [Fact]
    public void CamerasAndSpinning()
    {
        ToMenu();
        Do("click play");
        float spin = Get("turntable").transform.rotation.eulerAngles.y;
        Do("wait 1");
        // The turntable spins 90 degrees a second about y.
        Assert.Equal(spin + 90f, Get("turntable").transform.rotation.eulerAngles.y, 2);
        Do("click select0");
        var cam = Get("garageCam").transform;
        double before = System.Math.Atan2(cam.position.x, cam.position.z);
        Do("wait 1");
        // The garage camera's angle about the origin in the ground plane, atan2(x, z), moves 20
        // degrees in one second.
        Assert.Equal(20.0, System.Math.Abs(System.Math.Atan2(cam.position.x, cam.position.z) - before) * 180 / System.Math.PI, 2);
        StartLevel(0, menuFirst: false);
        Do("click ok");
        var holder = Get("camHolder");
        // Holding LeftArrow for 0.1 seconds turns camHolder to a positive signed yaw; RightArrow
        // turns it back down.
        Do("key LeftArrow 0.1");
        float left = SignedY(holder);
        Assert.True(left > 0);
        Do("key RightArrow 0.1");
        float right = SignedY(holder);
        Assert.True(right < left);
        // A swipe of 30 leaves the holder unturned while one of 200 turns it, so short swipes fall
        // below a threshold; swapping the two numbers turns it the other way.
        Do("swipe 0 30");
        Assert.Equal(right, SignedY(holder));
        Do("swipe 0 200");
        float swipedRight = SignedY(holder);
        Assert.True(swipedRight > right);
        Do("swipe 200 0");
        Assert.True(SignedY(holder) < swipedRight);
    }
}
