/*
 * Drives the game's scripts scene by scene, as typed commands and waits would, and checks the
 * outcome in the screen lines, PlayerPrefs, static fields and Time.timeScale. The asserts lean on
 * the Host.Screen layout: a header "== scene | time scale | skybox" first, then one line per
 * active object with its text, slider value, interactable flag and nonzero position. Objects
 * switched off never print, so DoesNotContain checks that something is hidden or gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, played through the scenes as the program plays them.
/// </summary>
public class Jobs : Session
{
    [Fact]
    public void SplashOpensTheStartMenuAfterFourSeconds()
    {
        // Waiting runs in frames of 1/64 s: 3.5 s still shows the splash and another 0.5 s opens
        // the start menu, so the switch falls between the two.
        Assert.StartsWith("== splash ", Open("splash", "wait 3.5")[0]);
        Assert.StartsWith("== startMenu ", Type("wait 0.5")[0]);
    }

    [Fact]
    public void StartMenuResetsTheTimeScaleOpensScreensAndLinksStoresTheNameAndQuits()
    {
        string[] screen = Open("mainOff", "pauseGame", "backToMain");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("Loading", screen);
        Assert.Contains("Loading", Type("gotoLevel garage"));
        Assert.StartsWith("== selection ", Type("openThisLink https://example.com", "getUserName", "prefs", "gotoLevel selection")[0]);
        Assert.Equal(1, Printed("[url] opens https://example.com"));
        // The prefs command wraps strings in quotes, so this line shows playerName saved as an
        // empty string.
        Assert.Equal(1, Printed("playerName = \"\""));
        Type("backToMain", "quitGame");
        Assert.True(Host.quit);
    }

    [Fact]
    public void MenuMusicLivesOnThroughTheMenusOnly()
    {
        Assert.Contains("Music", Open("startMenu", "gotoLevel selection"));
        // Opening startMenu again builds a fresh Music object, yet only one Music line shows, so
        // the kept one and the new one never both stay on screen.
        Assert.Single(Type("backToMain"), line => line == "Music");
        Assert.DoesNotContain("Music", Type("gotoLevel levelSelectionOff", "startLevel 0"));
    }

    [Fact]
    public void VehicleSelectionHelpsCyclesAndDrivesTheChosenTruck()
    {
        Assert.Contains("HelpHand", Open("selection", "wait 3.5"));
        Assert.DoesNotContain("HelpHand", Type("wait 0.5"));
        string[] screen = Type("moveRight");
        Assert.Contains("Vehicle2", screen);
        Assert.DoesNotContain("Vehicle1", screen);
        Assert.Contains("Description2 text \"Van: quick in town\"", screen);
        Assert.StartsWith("== levelSelectionOff ", Type("vehiclesSelection 1")[0]);
        screen = Type("startLevel 0", "wait 1");
        Assert.Contains("Truck2", screen);
        // After vehiclesSelection 1, only Truck2, index 1 of trucks, is left switched on in
        // mainOff.
        Assert.DoesNotContain("Truck1", screen);
        Assert.StartsWith("== startMenu ", Open("selection", "backToMain")[0]);
    }

    [Theory]
    [InlineData("levelSelectionOff", "olevelThere", "levelTwo", "newShop")]
    [InlineData("levelSelection", "levelThere", "olevelTwo", "shop")]
    public void LevelSelectReadsItsOwnLocksShowsStarsAndOpensScenes(string scene, string ownKey, string otherKey, string shop)
    {
        // The own key opens Level3's button; the other level-select scene's key must have no
        // effect here, which Level2 staying locked checks.
        PlayerPrefs.SetInt(ownKey, 1);
        PlayerPrefs.SetInt(otherKey, 1);
        PlayerPrefs.SetInt("levelThreeStars", 2);
        string[] screen = Open(scene);
        Assert.Contains("Level2 interactable False", screen);
        Assert.Contains("Level3 interactable True", screen);
        // Levels two to ten each have a Lock child, nine in all; one hidden lock leaves eight
        // lines.
        Assert.Equal(8, screen.Count(line => line == "Lock"));
        Assert.Equal(2, screen.Count(line => line.StartsWith("Star")));
        // levelThreeStars 2 turns on the first two of Level3Stars' three stars, which Scenes
        // builds switched off; Star3 stays hidden.
        Assert.Equal(new[] { "Level3Stars", "Star1", "Star2" }, screen.SkipWhile(line => line != "Level3Stars").Take(3));
        Assert.StartsWith("== loading ", Type("startLevel 4")[0]);
        Assert.Equal(4, PlayerPositionManager.currentLevel);
        Assert.StartsWith("== " + shop + " ", Open(scene, "backToShop")[0]);
        Assert.StartsWith("== startMenu ", Open(scene, "backToMain")[0]);
    }

    [Fact]
    public void LoadingFollowsTheProgressThenOpensTheLevel()
    {
        Open("loading");
        // Host.Frame raises the load's progress by 0.3 a frame, capped at 0.9, so three frames
        // take it from 0 to 0.9.
        for (int a = 0; a < 3; a++)
        {
            Host.Frame(Host.frameTime);
        }
        string[] screen = Type();
        Assert.Contains("LoadingSlider value 0.9", screen);
        Assert.Contains("LoadingText text \"Preparing Your Environment\"", screen);
        // At 0.9 with allowSceneActivation set, this frame asks for the load and opens mainOff at
        // its end.
        Host.Frame(Host.frameTime);
        Assert.StartsWith("== mainOff ", Type()[0]);
    }

    [Fact]
    public void LevelStartShowsTheObjectiveWaitsAndPlacesThePlayer()
    {
        PlayerPositionManager.currentLevel = 2;
        string[] screen = Open("mainOff", "wait 0.125");
        Assert.Contains("Player", screen);
        Assert.Contains("BlockOut", screen);
        screen = Type("wait 1");
        Assert.Contains("ObjectiveText text \"Bring the bricks to the building site\"", screen);
        Assert.Contains("LevelNumberText text \"Level 3\"", screen);
        Assert.Contains("TimeText text \"00:00:00\"", screen);
        // currentLevel 2 is the third level, so the player stands at Start3, which Scenes places
        // at 100 × 3 on z.
        Assert.Contains("Player position (0, 0, 300)", screen);
        // Only the current level's start point and items stay active; any others would print
        // between these lines.
        Assert.Equal(new[] { "StartPoints", "Start3 position (0, 0, 300)", "LevelItems", "Items3", "Canvas" },
            screen.SkipWhile(line => line != "StartPoints").Take(5));
        screen = Type("hideObjective", "wait 1");
        Assert.DoesNotContain("ObjectivePanel", screen);
        // Level three's 180 s less the one second waited after hideObjective gives 00:02:59;
        // before that the clock stays at 00:00:00.
        Assert.Contains("TimeText text \"00:02:59\"", screen);
    }

    [Fact]
    public void CountdownEndsInOneTimesUp()
    {
        // Level one's 120 s less 119 leaves one second.
        Assert.Contains("TimeText text \"00:00:01\"", Open("mainOff", "readForGame", "wait 119"));
        string[] screen = Type("wait 1");
        Assert.Contains("TimeText text \"Time's UP\"", screen);
        Assert.Contains("TimesUp", screen);
        Assert.Equal(0.1f, Time.timeScale);
        // At time scale 0.1, 30 s of waiting is only 3 s of scaled time, enough to take maxTime
        // below -2 while the text and the single ad stay as they were.
        Assert.Contains("TimeText text \"Time's UP\"", Type("wait 30"));
        Assert.True(TimeManager.maxTime < -2);
        Assert.Equal(1, Printed("[ad] ShowLevelFailedAd"));
    }

    [Fact]
    public void PauseHoldsTheCountdownUntilResumeAndRestartReloads()
    {
        string[] screen = Open("mainOff", "readForGame", "pauseGame", "wait 10");
        Assert.Contains("PauseMenu", screen);
        // Paused at scale 0.1, ten seconds do not move level one's clock off 00:02:00.
        Assert.Contains("TimeText text \"00:02:00\"", screen);
        Assert.Equal(0.1f, Time.timeScale);
        screen = Type("resumeGame", "wait 1");
        Assert.DoesNotContain("PauseMenu", screen);
        Assert.Contains("TimeText text \"00:01:59\"", screen);
        Assert.StartsWith("== loading ", Type("restartGame")[0]);
    }

    [Fact]
    public void LevelFailedAndOpponentWinningSlowTheGame()
    {
        Open("mainOff", "oppnentWon");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Contains("LevelFailedMenu", Type("levelFailed"));
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(1, Printed("[ad] ShowLevelFailedAd"));
        Open("mainOff", "levelComplete", "oppnentWon");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelCompletePaysCashGivesStarsAndPlaysItsSound()
    {
        string[] screen = Open("mainOff", "readForGame", "wait 10", "levelComplete", "playLevelCompleteSounds");
        Assert.Equal(new[] { "LevelCompleteMenu", "CashEarned text \"Cash Earned 1000\"", "Star1", "Star2", "Star3" },
            screen.SkipWhile(line => line != "LevelCompleteMenu").Take(5));
        Assert.Equal(1000, PlayerPrefs.GetInt("PLAYER_CASH"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelOneStars"));
        Assert.Equal(1, Printed("[ad] ShowLevelCompleteAd"));
        Assert.Equal(1, Printed("[audio] Managers plays levelCompleteSound"));
    }

    [Fact]
    public void NextLevelUnlocksItAndLoadsItThroughTheLoadingScreen()
    {
        Assert.StartsWith("== loading ", Open("mainOff", "levelComplete", "nextLevel")[0]);
        Assert.Contains("LevelNumberText text \"Level 2\"", Type("wait 1"));
        Assert.Contains("Level2 interactable True", Type("backToMain", "gotoLevel levelSelectionOff"));
    }

    [Fact]
    public void BackToMainOpensTheStartMenuWithItsAd()
    {
        Assert.StartsWith("== startMenu ", Open("mainOff", "backToMain")[0]);
        Assert.Equal(1, Printed("[ad] ShowBackToMainAd"));
    }

    [Fact]
    public void DayAndNightChangeTheSkybox()
    {
        // The skybox shows at the end of the header line, by the Material name Scenes gave: day or
        // night.
        Assert.EndsWith("skybox day", Open("mainOff", "nowItsDay")[0]);
        Assert.EndsWith("skybox night", Type("notItsNight")[0]);
    }

    [Fact]
    public void UpdatePlayerCashAddsToTheSavedCash()
    {
        // The 1000 saved before the scene opens plus the 500 argument gives 1500.
        PlayerPrefs.SetInt("PLAYER_CASH", 1000);
        Open("mainOff", "updatePlayerCash 500");
        Assert.Equal(1500, PlayerPrefs.GetInt("PLAYER_CASH"));
    }
}
