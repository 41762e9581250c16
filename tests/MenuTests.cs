/*
 * Menu-flow tests, each run against a fresh game that the Play base class builds and whose console
 * output it captures. Each test advances time and clicks through text commands passed to Do. It
 * then checks the scene name, which named objects are active, label text, saved preferences, or
 * the printed lines that stand in for link and ad calls. Most tests call ToMenu first, because
 * their steps expect the start menu to be open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashShowsFourSecondsThenStartMenu()
    {
        Assert.Equal("splash", Scene);
        // The two waits bracket the switch: 3.9 s is still the splash, and 4.1 s in total reaches
        // the start menu.
        Do("wait 3.9");
        Assert.Equal("splash", Scene);
        Do("wait 0.2");
        Assert.Equal("startMenu", Scene);
    }

    [Fact]
    public void MainMenuShowsLoadingImageLoadsSceneAndQuits()
    {
        ToMenu();
        Assert.False(Active("loadingImg"));
        // Invoking onClick directly lets the loading image be checked before any time passes.
        Get("play").GetComponent<Button>().onClick.Invoke();
        Assert.True(Active("loadingImg"));
        // 0.02 s is the same wait Go uses to let a queued scene load finish.
        Do("wait 0.02");
        Assert.Equal("vehicleSelection", Scene);
        Do("click back");
        Assert.False(Game.Do("click quit"));
    }

    [Fact]
    public void LinksGoToTheSystem()
    {
        ToMenu();
        Do("click rate", "click moreGames");
        // Count matches whole lines after trimming their ends, so each link must be opened exactly
        // once.
        Assert.Equal(1, Count("open URL: https://example.com/rate"));
        Assert.Equal(1, Count("open URL: https://example.com/more-games"));
    }

    [Fact]
    public void CoinLabelShowsSavedTotal()
    {
        ToMenu();
        Assert.Equal("0", TextOf("coinLabel"));
        // menuFirst is false because ToMenu has already run.
        StartLevel(0, menuFirst: false);
        // The two coin pickups are expected to raise the label from 0 to 100 once home reloads the
        // start menu.
        Do("click ok", "enter limo coin1", "enter limo coin2", "click pause", "click home");
        Assert.Equal("startMenu", Scene);
        Assert.Equal("100", TextOf("coinLabel"));
    }

    [Fact]
    public void PanelSlidesInAndOut()
    {
        ToMenu();
        var animator = Get("panel").GetComponent<Animator>();
        Do("click panelIn");
        Assert.True(animator.GetBool("isIN"));
        Assert.False(animator.GetBool("isOut"));
        // The two buttons swap visibility, so only the one that reverses the panel's current state
        // is shown.
        Assert.False(Active("panelIn"));
        Assert.True(Active("panelOut"));
        Do("click panelOut");
        Assert.False(animator.GetBool("isIN"));
        Assert.True(animator.GetBool("isOut"));
        Assert.True(Active("panelIn"));
        Assert.False(Active("panelOut"));
    }

    [Fact]
    public void MusicLivesThroughTheMenusOnly()
    {
        ToMenu();
        var music = Get("music");
        Do("click play", "click back", "wait 0.1");
        Assert.Equal("startMenu", Scene);
        // Same plus Single shows the original music object survived the round trip and no second
        // copy was created.
        Assert.Same(music, Engine.Objects.Single(g => g.name == "music"));
        Do("click play", "click select0", "wait 0.1");
        Assert.Equal("garage", Scene);
        // Unity's bool conversion of an Object is false once it is destroyed, so this shows the
        // music is still alive in the garage.
        Assert.True(music);
        Do("click play", "wait 0.1");
        Assert.Equal("select_mode", Scene);
        Assert.DoesNotContain(Engine.Objects, g => g.name == "music");
    }

    [Fact]
    public void VehicleSelectionCyclesSavesAndGoesBack()
    {
        ToMenu();
        Do("click play", "click left");
        // Going left from vehicle 0 wraps to the last of the three.
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Active("vehicle" + i)));
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Active("description" + i)));
        Do("click right");
        Assert.Equal(new[] { true, false, false }, new[] { 0, 1, 2 }.Select(i => Active("vehicle" + i)));
        // Three steps right from vehicle 0 come back to vehicle 0.
        Do("click right", "click right", "click right");
        Assert.True(Active("vehicle0"));
        Do("click back");
        Assert.Equal("startMenu", Scene);
        Do("click play", "click select2");
        Assert.Equal(2, PlayerPrefs.GetInt("selectedVehicle"));
        Assert.Equal("garage", Scene);
    }

    [Fact]
    public void ModeSelection()
    {
        ToMenu();
        // Go loads the scene directly, without the buttons that normally lead there.
        Go("select_mode");
        Do("click back");
        Assert.Equal("startMenu", Scene);
        Go("select_mode");
        Do("click career");
        Assert.Equal("levelSelection", Scene);
        Do("click back", "click free");
        Assert.Equal("loading", Scene);
        Assert.Equal(10, PlayerPositionManager.currentLevel);
    }

    [Fact]
    public void SteeringChoiceSetsBothFlags()
    {
        ToMenu();
        var settings = RCC_Settings.instance;
        Do("click stairing");
        // Each choice sets both flags, so the earlier choice cannot leave one of them on.
        Assert.Equal((false, true), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
        Do("click arrows");
        Assert.Equal((false, false), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
        Do("click tilt");
        Assert.Equal((true, false), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
    }

    [Fact]
    public void AdsRotateThroughTheNetworks()
    {
        ToMenu();
        Assert.Contains("Chartboost: cache interstitial Default", Printed);
        Assert.Contains("Unity Ads: initialize unity-game-id", Printed);
        Assert.Contains("Google Mobile Ads: load banner banner-id", Printed);
        Do("click banner");
        Assert.Contains("Google Mobile Ads: show banner banner-id", Printed);
        Do("click play", "click back", "wait 0.1");
        Assert.Single(Engine.Objects, g => g.name == "ads");
        // Only output printed after this point is compared.
        int start = Printed.Length;
        for (int i = 0; i < 5; i++) Go("levelSelection");
        var shown = Printed.Substring(start).Split('\n').Where(l => l.Contains("Ads:") || l.Contains("Chartboost:")).Select(l => l.TrimEnd());
        // Across five loads the expected order is Unity, Google, Chartboost, Unity, and then a
        // Google interstitial load instead of a show.
        Assert.Equal(new[]
        {
            "Unity Ads: show", "Google Mobile Ads: show interstitial interstitial-id", "Chartboost: show interstitial Default",
            "Unity Ads: show", "Google Mobile Ads: load interstitial interstitial-id",
        }, shown);
    }

    [Fact]
    public void BackToMainFromTheGarage()
    {
        ToMenu();
        // Back from the garage returns to the start menu, not to vehicle selection.
        Do("click play", "click select0", "click back");
        Assert.Equal("startMenu", Scene);
    }
}
