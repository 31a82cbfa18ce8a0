/*
 * Tests the car-select scene (scene 0) through Host, reading and seeding the money.txt and
 * levels.txt files in the test's data folder. Click aims at what the previous frame drew, so a
 * Host.Frame must run before each Click.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Scene 0: choosing, buying and racing a car with selectCar.</summary>
public class SelectCarTests : SceneTest
{
    /// <summary>Loads scene 0 and steps with the next button to car n.</summary>
    private static void ChooseCar(int n)
    {
        Host.Load(0);
        // Draws the buttons once so that Click can find ">".
        Host.Frame("");
        for (int i = 0; i < n; i++)
            Click(">");
        // Redraws so GUI.drawn shows the chosen car rather than the one shown while clicking.
        Host.Frame("");
    }

    private static bool Drawn(string text)
    {
        return GUI.drawn.Exists(d => d.text == text);
    }

    private string Read(string file)
    {
        string path = Path.Combine(data, file);
        // null tells a missing file apart from an empty one.
        return File.Exists(path) ? File.ReadAllText(path) : null;
    }

    [Fact]
    public void ThePreviousAndNextButtonsShowTheChosenCar()
    {
        ChooseCar(1);
        Assert.True(Drawn("Car1"));
        Assert.Null(Host.Find("Car0(Clone)"));
        Assert.Equal(916.6985f, Host.Find("Car1(Clone)").transform.position.x);
        // Going back twice from Car1 gives Car0 and then wraps round to Car8, the last of nine.
        Click("<");
        Click("<");
        Host.Frame("");
        Assert.True(Drawn("Car8"));
        Assert.NotNull(Host.Find("Car8(Clone)"));
        Assert.Single(GameObject.sceneObjects, o => o.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void BuyingALockedCarRecordsItAndLeavesTheBalance()
    {
        // The two lines add up to 45 000, the price the locked message names, so buying leaves 0.
        File.WriteAllText(Path.Combine(data, "money.txt"), "40000\n5000\n");
        ChooseCar(3);
        Assert.True(Drawn("Locked!\nYou need $45 000\n to UNLOCK this Car "));
        Click("BUY");
        Host.Frame("");
        Assert.Equal("Car3\n", Read("levels.txt"));
        Assert.Equal("0\n", Read("money.txt"));
        Assert.True(Drawn("race"));
        Assert.False(Drawn("BUY"));
    }

    [Fact]
    public void BuyingWithTooLittleMoneyChangesNothing()
    {
        // 100 is below the price, so both files and the BUY button stay as they were.
        File.WriteAllText(Path.Combine(data, "money.txt"), "100\n");
        ChooseCar(1);
        Click("BUY");
        Assert.Null(Read("levels.txt"));
        Assert.Equal("100\n", Read("money.txt"));
        Assert.True(Drawn("BUY"));
    }

    [Fact]
    public void ACarNamedInLevelsIsUnlocked()
    {
        File.WriteAllText(Path.Combine(data, "levels.txt"), "Car2\n");
        ChooseCar(2);
        Assert.True(Drawn("race"));
        Assert.False(Drawn("BUY"));
    }

    [Fact]
    public void RaceLoadsTheRaceSceneThroughTheLoadingScene()
    {
        ChooseCar(0);
        // A single click goes through the loading scene, level 1, whose Start loads levelIndex 2;
        // BuildLoaded keeps building until no load is pending.
        Click("race");
        Assert.Equal(2, LoadLevel.levelIndex);
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(Host.Find("CarRemoteControl"));
    }

    [Fact]
    public void BackTogglesTheBackMenuAndHidesTheMenu()
    {
        ChooseCar(0);
        Click("back");
        Assert.True(Host.Find("MenuObjectBack").GetComponent<MenuWindow>().enabled);
        Assert.False(Host.Find("Menu").GetComponent<MenuWindow>().enabled);
        // A second click turns the back menu off again.
        Click("back");
        Assert.False(Host.Find("MenuObjectBack").GetComponent<MenuWindow>().enabled);
    }
}
