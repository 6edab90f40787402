/*
 * Checks the game's rules end to end: each test sets static game state, opens a scene through
 * Session, types player commands, then checks the trimmed screen lines, the saved PlayerPrefs or
 * the captured console output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class Rules : Session
{
    [Theory]
    [InlineData(0, "wait 60", 2, "levelOneStars")]
    [InlineData(9, "wait 380", 1, "levelTenStars")]
    public void StarsFollowTheTimeLeftAndAreSavedUnderTheLevelsKey(int level, string wait, int stars, string key)
    {
        PlayerPositionManager.currentLevel = level;
        string[] screen = Open("mainOff", "readForGame", wait, "levelComplete");
        // Only Star lines after the LevelCompleteMenu line are counted, so stars drawn elsewhere
        // on the screen do not count.
        Assert.Equal(stars, screen.SkipWhile(line => line != "LevelCompleteMenu").Count(line => line.StartsWith("Star")));
        Assert.Equal(stars, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void CashRewardByLevelIsAddedToTheSavedCash()
    {
        PlayerPrefs.SetInt("PLAYER_CASH", 5000);
        PlayerPositionManager.currentLevel = 2;
        // The level 2 reward raises the seeded 5000 to 8000.
        Assert.Contains("CashEarned text \"Cash Earned 8000\"", Open("mainOff", "levelComplete"));
        Assert.Equal(8000, PlayerPrefs.GetInt("PLAYER_CASH"));
    }

    [Fact]
    public void VehicleSelectionWrapsAtBothEnds()
    {
        string[] screen = Open("selection", "moveLeft");
        Assert.Contains("Vehicle4", screen);
        Assert.Contains("Description4 text \"Trailer: the longest hauls\"", screen);
        Assert.DoesNotContain("Vehicle1", screen);
        // Type keeps the open scene, so moving right from Vehicle4 wraps forward to Vehicle1.
        screen = Type("moveRight");
        Assert.Contains("Vehicle1", screen);
        Assert.DoesNotContain("Vehicle4", screen);
    }

    [Fact]
    public void LoadingOpensTheSceneThatTheEnvironmentNames()
    {
        EvnSelectionManager.EVN_NUMBER = 1;
        Assert.StartsWith("== loading ", Open("loading", "wait 1")[0]);
        // Environment 1 leads to scene 'main', which the build list lacks, so exactly one such
        // line is printed.
        Assert.Equal(1, Printed("scene 'main' is not in the build list"));
    }
}
