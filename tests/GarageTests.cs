/*
 * Checks the garage scene, driving it through Do commands and reading objects by name. It checks
 * that colour and vinal choices reach the car's material and the static VinalManager fields, and
 * that the tabs and the help hint switch. It checks that indices past the last item are ignored
 * for colour and handled for vinals. It covers locked items and how watching an ad unlocks them,
 * and that the chosen vinal still shows on the car in play. PlayerPrefs keys set before ToGarage
 * act as items already unlocked, since each test starts from the menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
    /// <summary>
    /// Reaches the garage through the menu's Play button and the first car choice, and asserts the
    /// scene so that a later failure points at garage content rather than navigation.
    /// </summary>
    static void ToGarage()
    {
        ToMenu();
        Do("click play", "click select0");
        Assert.Equal("garage", Scene);
    }

    /// <summary>
    /// One flag per vinal object carVinal0 to carVinal5; index i is vinal i, so an array can be
    /// compared whole.
    /// </summary>
    static bool[] Vinals => Enumerable.Range(0, 6).Select(i => Active("carVinal" + i)).ToArray();

    [Fact]
    public void ColourAndVinalAreAppliedAndRecorded()
    {
        // Unlocks colour 2 and vinal 2 before the scene loads; without these keys color2 is not
        // interactable (as LocksAndTheWatchAdUnlock shows), so the clicks below would change
        // nothing.
        PlayerPrefs.SetInt("colorTwo", 1);
        PlayerPrefs.SetInt("vinalTwo", 1);
        ToGarage();
        var garage = Find<ColorManager>();
        // With no colour chosen yet, the body starts red.
        Assert.Equal(Color.red, garage.carBodyMaterial.color);
        Do("click color2");
        Assert.Equal(Color.blue, garage.carBodyMaterial.color);
        // The choice is also kept in a static field, which is what later scenes can read.
        Assert.Equal(Color.blue, VinalManager.SELECTED_COLOR);
        Do("click showVinals");
        Assert.True(Active("vinalTab"));
        Assert.False(Active("colorTab"));
        Do("click vinal2");
        Assert.Equal(new[] { false, false, true, false, false, false }, Vinals);
        Assert.Equal(2, VinalManager.SELECTED_VINAL);
        Do("click showColors");
        Assert.True(Active("colorTab"));
        Assert.False(Active("vinalTab"));
        Assert.True(Active("help"));
        // Help is still shown after the tab switches and is gone once 7 seconds have passed.
        Do("wait 7");
        Assert.False(Active("help"));
    }

    [Fact]
    public void NumbersOutOfRangeChangeNothing()
    {
        ToGarage();
        var garage = Find<ColorManager>();
        // Index 6 is one past the last item; the colour stays at its red start.
        garage.ChangeColorNow(6);
        Assert.Equal(Color.red, garage.carBodyMaterial.color);
        // Vinal 0 is chosen first, so the next step shows what an index of 6 does to a shown
        // vinal: every vinal object ends hidden, while the recorded choice stays 0.
        Do("click showVinals", "click vinal0");
        garage.applyVinals(6);
        Assert.All(Vinals, Assert.False);
        Assert.Equal(0, VinalManager.SELECTED_VINAL);
    }

    [Fact]
    public void LocksAndTheWatchAdUnlock()
    {
        // Pre-unlocks vinal 3 only, to contrast one open item with the locked ones.
        PlayerPrefs.SetInt("vinalThree", 1);
        ToGarage();
        // A locked item has two children, the second being its lock button such as colorOneLock;
        // unlocking removes that child, leaving one.
        foreach (var name in new[] { "color1", "color5", "vinal1", "vinal5" })
        {
            Assert.False(Interactable(name));
            Assert.Equal(2, Get(name).transform.childCount);
        }
        Assert.True(Interactable("vinal3"));
        Assert.Equal(1, Get("vinal3").transform.childCount);
        Assert.False(Active("watchAd"));
        // Clicking a locked colour's own button does nothing, so the body stays red.
        Do("click color1");
        Assert.Equal(Color.red, Find<ColorManager>().carBodyMaterial.color);
        Do("click colorOneLock");
        Assert.True(Active("watchAd"));
        Do("click closeAd");
        Assert.False(Active("watchAd"));
        // Opening the lock and then unlockAd stores colorOne as 1, destroys the lock, closes the
        // panel and opens that item alone: color2 stays locked.
        Do("click colorOneLock", "click unlockAd");
        Assert.Equal(1, PlayerPrefs.GetInt("colorOne"));
        Assert.True(Interactable("color1"));
        Assert.Equal(1, Get("color1").transform.childCount);
        Assert.Null(Get("colorOneLock"));
        Assert.False(Active("watchAd"));
        Assert.False(Interactable("color2"));
    }

    [Fact]
    public void TheGarageVinalIsOnTheCarInPlay()
    {
        PlayerPrefs.SetInt("vinalFour", 1);
        ToGarage();
        // Chooses vinal 4, then goes through play, career and the first level; 0.3 seconds is
        // enough for loading to finish. The limo then shows limoVinal4 and no other.
        Do("click showVinals", "click vinal4", "click play", "click career", "click level1", "wait 0.3");
        Assert.Equal("gamePlay", Scene);
        Assert.Equal(new[] { false, false, false, false, true, false }, Enumerable.Range(0, 6).Select(i => Active("limoVinal" + i)));
    }
}
