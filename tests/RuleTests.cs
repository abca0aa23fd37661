/*
 * Tests the level controller, the level-selection screen and in-play behaviour with xUnit. Each
 * test seeds PlayerPrefs or StaticVariables, starts a scene through Host and drives it with kill
 * messages, taps, leopard moves and simulated time. It then checks PlayerPrefs keys, labels,
 * sprites, active objects and the loaded scene. PlayerPrefs values are written before Host.Start,
 * so the scene sees them when it starts.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class LevelControllerRules : GameTest
{
    /// <summary>
    /// SendMessage calls setKilledValue on the main camera's object, which is how the tests report
    /// a kill count.
    /// </summary>
    static void Kills(int count) { Camera.main.SendMessage("setKilledValue", count); }

    [Theory]
    [InlineData("L1", 1, 2)]
    [InlineData("L2", 2, 3)]
    [InlineData("L3", 3, 4)]
    [InlineData("L4", 4, 5)]
    [InlineData("L5", 5, 5)]
    [InlineData("L6", 6, 5)]
    [InlineData("L7", 7, 5)]
    [InlineData("L8", 8, 5)]
    [InlineData("L9", 9, 5)]
    public void EachLevelIsWonAtItsGoal(string scene, int level, int goal)
    {
        // "Level" holds the last completed level, so setting it one below makes this scene the
        // next one. For L3 (goal 4), three kills leave Level at 2, and four kills set Level to 3
        // and UnlockedLevel to 4.
        PlayerPrefs.SetInt("Level", level - 1);
        Host.Start(scene);
        Kills(goal - 1);
        Assert.Equal(level - 1, PlayerPrefs.GetInt("Level"));
        Kills(goal);
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("UnlockedLevel"));
        // The completion panel is only checked after 5.1 simulated seconds.
        Host.Run(5.1f);
        Assert.True(Active("LevelComplete"));
    }

    [Fact]
    public void AGoalCountsOnlyWhenTheSceneAndTheLevelNumberMatch()
    {
        Host.Start("L1");
        // This changes currentLevel after the start so it no longer matches L1, and neither L1's
        // goal (2) nor L2's goal (3) then counts.
        StaticVariables.currentLevel = 2;
        Kills(2);
        Kills(3);
        Host.Run(5.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        Assert.False(Active("LevelComplete"));
    }

    [Fact]
    public void OnlyTheLevelRightAfterTheLastCompletedOneUnlocks()
    {
        // Level 3 with scene L2 is not the next level, so nothing is written. The second half is
        // the reverse case, L3 after Level 0.
        PlayerPrefs.SetInt("Level", 3);
        Host.Start("L2");
        Kills(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel"));
        PlayerPrefs.SetInt("Level", 0);
        Host.Start("L3");
        Kills(4);
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void TheLastLevelShowsTheFinalPanelWithoutItsNextButtons()
    {
        // On L10, Level stays 9, the panel appears with isGameComplete set, and both next buttons
        // stay hidden.
        PlayerPrefs.SetInt("Level", 9);
        Host.Start("L10");
        Kills(5);
        Host.Run(5.1f);
        Assert.Equal(9, PlayerPrefs.GetInt("Level"));
        Assert.True(Active("LevelComplete") && StaticVariables.isGameComplete);
        Assert.False(Active("Next") || Active("Next_CButton"));
    }
}

public class LevelSelectionRules : GameTest
{
    [Theory]
    [InlineData(0)]
    [InlineData(5)]
    [InlineData(9)]
    public void LevelsUpToOneAfterTheLastCompletedShowOpen(int completed)
    {
        PlayerPrefs.SetInt("Level", completed);
        Host.Start("LevelSelection");
        // With completed 5, buttons 1–6 show their number and 7–10 show the "-lock" sprite.
        for (int n = 1; n <= 10; n++)
            Assert.Equal(n <= completed + 1 ? n.ToString() : n + "-lock", Find<UIButton>(n.ToString()).normalSprite);
    }

    [Theory]
    [InlineData("1", 0, "L1")]
    [InlineData("4", 3, "L4")]
    [InlineData("4", 2, "LevelSelection")]
    [InlineData("10", 9, "L10")]
    [InlineData("10", 8, "LevelSelection")]
    public void AButtonLoadsItsLevelOnlyWhenItIsOpen(string button, int completed, string scene)
    {
        // Button "4" loads L4 when completed is 3, but stays on LevelSelection when it is 2.
        PlayerPrefs.SetInt("Level", completed);
        Host.Start("LevelSelection");
        Host.Tap(button);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void TheCarouselHidesNextOnTheLastCardAndPrevOnTheFirst()
    {
        Host.Start("LevelSelection");
        // Nine taps move from card 1 to card 10, and 1.2 seconds lets the slide settle with card
        // 10 at x 0.
        for (int i = 0; i < 9; i++) Host.Tap("Next");
        Host.Run(1.2f);
        Assert.False(Active("Next"));
        Assert.Equal(0f, Find("Card10").transform.position.x, 3);
        for (int i = 0; i < 9; i++) Host.Tap("Prev");
        Host.Run(0.5f);
        Assert.False(Active("Prev"));
        Assert.True(Active("Next"));
        Host.Tap("Back");
        Assert.Equal("Splash", Scene);
    }
}

public class PlayRules : GameTest
{
    [Fact]
    public void ASecondAnimalIsIgnoredUntilPlayResumes()
    {
        Host.Start("L1");
        // The first catch scores 50. During the pause a second catch changes nothing, and Zebra2's
        // collider stays enabled.
        Host.Move("Leopard", Find("Zebra1").transform.position);
        Host.Run(0.5f);
        Host.Move("Leopard", Find("Zebra2").transform.position);
        Assert.Equal("50", Find<UILabel>("ScoreLabel").text);
        Assert.True(Find<CapsuleCollider>("Zebra2").enabled);
        Host.Run(2);
        // After two seconds the leopard leaves to the origin and returns, so Zebra2 is reached
        // again and the score becomes 100.
        Host.Move("Leopard", Vector3.zero);
        Host.Move("Leopard", Find("Zebra2").transform.position);
        Assert.Equal("100", Find<UILabel>("ScoreLabel").text);
    }

    [Fact]
    public void NextLoadsTheLevelWorkedOutAtTheStart()
    {
        Host.Start("L3");
        // currentLevel becomes 7 after the start, yet NextButton loads L4, so the next level comes
        // from the value taken at the start.
        StaticVariables.currentLevel = 7;
        Camera.main.SendMessage("NextButton");
        Host.Run(Host.Step);
        Assert.Equal("L4", Scene);
    }

    [Fact]
    public void AFleeingAnimalCalmsOnlyBeyondFifty()
    {
        Host.Start("L1");
        Transform zebra = Find("Zebra1").transform;
        Vector3 start = zebra.position;
        // At 25 and then 45 behind, the zebra keeps moving. After the leopard steps out to 55 and
        // back to 45, it stays still.
        Host.Move("Leopard", start - new Vector3(0, 0, 25));
        Host.Move("Leopard", start - new Vector3(0, 0, 45));
        Vector3 fleeing = zebra.position;
        Host.Run(0.2f);
        Assert.NotEqual(fleeing, zebra.position);
        Host.Move("Leopard", zebra.position - new Vector3(0, 0, 55));
        Host.Move("Leopard", zebra.position - new Vector3(0, 0, 45));
        Vector3 calm = zebra.position;
        Host.Run(0.2f);
        Assert.Equal(calm, zebra.position);
    }

    [Fact]
    public void AFleeingAnimalTurnsWhenTheLeopardIsAhead()
    {
        Host.Start("L1");
        Transform zebra = Find("Zebra1").transform;
        Vector3 start = zebra.position;
        // With the leopard 20 ahead in z, the zebra keeps its x and gains more than 3 in z within
        // half a second.
        Host.Move("Leopard", start + new Vector3(0, 0, 20));
        Host.Run(0.5f);
        Assert.Equal(start.x, zebra.position.x, 3);
        Assert.True(zebra.position.z > start.z + 3);
    }
}
