/*
 * Drives both results screens through Engine and checks what they leave behind. Each test sets
 * globalVar figures and PlayerPrefs, then loads a screen, which runs its Start. It may then draw a
 * frame or press an object, and asserts on saved preferences, static fields, the loaded scene name
 * and the labels written to standard output. The constructor resets the shared static state before
 * every test, and Output captures the console so that drawn labels and log lines can be searched.
 */
using UnityEngine;
using Xunit;

// The screens share static state (globalVar, PlayerPrefs, the scene), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this resets state an earlier test may have
    /// changed. The width is reset because a theory changes it. AllDaysEarning starts at 20, so a
    /// screen's running total is 20 plus the day, e.g. 20 + 80 = 100.
    /// </summary>
    public ScreenTests()
    {
        PlayerPrefs.DeleteAll();
        foreach (var field in typeof(globalVar).GetFields())
        {
            // Every globalVar field is a static int, so a null target and a boxed 0 suit them all.
            field.SetValue(null, 0);
        }
        Loading.levelName = null;
        Screen.width = 1200;
        PlayerPrefs.SetFloat("AllDaysEarning", 20);
    }

    // 6 passengers at 10, 3 bonuses of 5 and 1 time bonus of 5: 60 + 15 + 5 = 80.
    static MonoBehaviour CompleteDay()
    {
        (globalVar.passengerCount, globalVar.dollarValue) = (6, 10);
        (globalVar.cashCollected, globalVar.bonusValue) = (3, 5);
        (globalVar.timebonusCollected, globalVar.timeBonusValue) = (1, 5);
        return Engine.Load("Level_complete");
    }

    // Level 3; 12 passengers at 5, 10 bonuses of 3 and 4 time bonuses of 2: 60 + 30 + 8 = 98.
    static void FailedDay()
    {
        JControlledCar.currentlevel = 3;
        (globalVar.passengerCount, globalVar.dollarValue) = (12, 5);
        (globalVar.cashCollected, globalVar.bonusValue) = (10, 3);
        (globalVar.timebonusCollected, globalVar.timeBonusValue) = (4, 2);
        Engine.Load("Level_failed");
    }

    static string Output(Action action)
    {
        // The finally block restores the previous writer even when the action throws, so a failing
        // test does not leave later output captured.
        var previous = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(previous);
        }
        return output.ToString();
    }

    // Draws one frame and checks that each text is a label of it.
    static void AssertDrawn(params string[] texts)
    {
        var screen = Output(Engine.Frame);
        // The quotes match a whole label, so "6" does not pass merely because "$ 60" was drawn.
        Assert.All(texts, text => Assert.Contains($"\"{text}\"", screen));
    }

    [Fact]
    public void CompleteStartTotalsTheDayAndAdvancesIt()
    {
        // The value of CurbtnDayText builds the key names checked below: CurbtnDayslot, slot and
        // CurbtnScoreslot.
        PlayerPrefs.SetString("CurbtnDayText", "slot");
        PlayerPrefs.SetInt("Day", 4);
        CompleteDay();
        // 6 × 10 = 60, 3 × 5 = 15 and 1 × 5 = 5, giving 80.
        Assert.Equal((60, 15, 5, 80), (globalVar.totalCash, globalVar.totalBonus, globalVar.totaltimeBonus, globalVar.dayEarningTotal));
        Assert.Equal((5, 5, 5), (PlayerPrefs.GetInt("Day"), PlayerPrefs.GetInt("CurbtnDayslot"), globalVar.dayCount));
        Assert.Equal("DAY\n 4", PlayerPrefs.GetString("slot"));
        // 100 is the seeded 20 plus the day's 80.
        Assert.Equal((80f, 100f, 100), (PlayerPrefs.GetFloat("CurbtnScoreslot"), PlayerPrefs.GetFloat("AllDaysEarning"), globalVar.totalScore));
    }

    [Fact]
    public void CompleteScreenDrawsTheDayAndTheFigures()
    {
        PlayerPrefs.SetInt("CurbtnDay", 7);
        CompleteDay();
        // "DAY 7" comes from CurbtnDay, and "$ 100" is 20 + 80.
        AssertDrawn("DAY 7", "10$ X", "6", "5$ X", "3", "1", "$ 60", "$ 15", "$ 5", "$ 80", "$ 100");
    }

    [Fact]
    public void CompleteRetryReplaysLevelOneWithoutTheDaysEarningOrDay()
    {
        PlayerPrefs.SetInt("CurbtnDay", 4);
        PlayerPrefs.SetInt("Day", 4);
        CompleteDay();
        Engine.Press("retry");
        Assert.Equal(("Loading", "LEVEL1"), (Application.loadedLevelName, Loading.levelName));
        // Start raised the total to 100, so retry takes the day's 80 back off it.
        Assert.Equal(20f, PlayerPrefs.GetFloat("AllDaysEarning"));
        // The replayed day, once completed, is the same day again.
        CompleteDay();
        AssertDrawn("DAY 4");
        Assert.Equal((5, 5), (PlayerPrefs.GetInt("Day"), PlayerPrefs.GetInt("CurbtnDay")));
    }

    [Fact]
    public void CompleteHomeGoesToTheMenu()
    {
        CompleteDay();
        Engine.Press("homeBtn");
        Assert.Equal("JMenu", Application.loadedLevelName);
    }

    [Fact]
    public void CompleteNextGoesToTruckSelection()
    {
        // The constructor does not reset nextlevel, so the test compares against the value read
        // before the press.
        var before = Level_complete.nextlevel;
        // Cleared first so that the assertion shows the press set it.
        selectedBikeData.cameFromLevelCompeter = false;
        CompleteDay();
        Engine.Press("next");
        Assert.Equal(("Loading", "Truckselection"), (Application.loadedLevelName, Loading.levelName));
        Assert.Equal(before + 1, Level_complete.nextlevel);
        Assert.Equal("false", PlayerPrefs.GetString("CarNOpen"));
        Assert.True(selectedBikeData.cameFromLevelCompeter);
    }

    [Theory]
    [InlineData("Level_complete")]
    [InlineData("Level_failed")]
    public void ShareAsksTheShareSheetAndLoadsNothing(string name)
    {
        Engine.Load(name);
        Assert.Contains("share asked for", Output(() => Engine.Press("fbShare")));
        // Loading set the scene name, and sharing only logs, so the name is unchanged.
        Assert.Equal(name, Application.loadedLevelName);
    }

    [Fact]
    public void FailedStartAddsTheEarningAndUnlocksTheNextLevel()
    {
        FailedDay();
        // 20 + 98 = 118, and with no saved value the unlocked count becomes level 3 + 1 = 4.
        Assert.Equal(118f, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
    }

    [Fact]
    public void FailedScreenDrawsTheFigures()
    {
        FailedDay();
        // 12 × 5 = 60, 10 × 3 = 30 and 4 × 2 = 8, giving 98; 118 is 20 + 98.
        AssertDrawn("5$ X", "12", "3$ X", "10", "2$ X", "4", "$ 60", "$ 30", "$ 8", "$ 98", "$ 118");
    }

    [Fact]
    public void FailedHomeGoesToTheMenuWithoutTheDaysEarning()
    {
        FailedDay();
        Engine.Press("homeBtn");
        Assert.Equal("JMenu", Application.loadedLevelName);
        // Start raised the total to 118, and going home takes it back to 20.
        Assert.Equal(20f, PlayerPrefs.GetFloat("AllDaysEarning"));
    }

    [Theory]
    [InlineData(0, "LEVEL1")]
    [InlineData(2, "LEVEL2")]
    public void FailedRetryReplaysTheDaysLevelFromZero(int dayCount, string level)
    {
        FailedDay();
        // Set after Start and before the press, so it selects the level: 0 gives LEVEL1 and 2
        // gives LEVEL2.
        globalVar.dayCount = dayCount;
        Engine.Press("retry");
        Assert.Equal(("Loading", level), (Application.loadedLevelName, Loading.levelName));
        Assert.Equal(20f, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.All(typeof(globalVar).GetFields().Where(f => f.Name is not ("dayCount" or "totalScore")), f => Assert.Equal(0, f.GetValue(null)));
    }

    [Fact]
    public void FailedScreenNeverLowersTheUnlockedLevels()
    {
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 9);
        FailedDay();
        // 9 is above 3 + 1, so the count stays at 9.
        Assert.Equal(9, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
    }

    [Fact]
    public void PressWhereNoButtonIsLoadsNothing()
    {
        CompleteDay();
        // "box" has a texture but is not a button, so the scene stays loaded and Loading.levelName
        // stays null.
        Engine.Press("box");
        Assert.Equal(("Level_complete", null), (Application.loadedLevelName, Loading.levelName));
    }

    [Theory]
    [InlineData(1280, 26)]
    [InlineData(800, 33)]
    public void FontSizeFollowsTheScreenWidth(int width, int size)
    {
        Screen.width = width;
        // The cast holds because Load returns the script added for the type named by its argument.
        var script = (Level_complete)CompleteDay();
        Assert.Equal(size, script.guiskin.box.fontSize);
    }
}
