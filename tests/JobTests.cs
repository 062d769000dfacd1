/*
 * Drives the game from the menu through the Session helpers and checks each job a player sees:
 * start-up sign-in and banner, the sound setting, the Play connection check, options, rating and
 * sharing, leaderboards and achievements, and the round's taps, lives, pause, game over and
 * replay. Assertions read the engine's log lines, scene objects found by name, PlayerPrefs and
 * Application.loadedLevel. The pairs of wait commands bracket when each effect must have happened.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/jobs.md, in its order.</summary>
public class JobTests : Session
{
    static HomeUI Home => Find("HomeUI").GetComponent<HomeUI>();

    [Fact]
    public void MenuStartSignsInShowsTheBannerLaterAndMakesGoogleServicesOnce()
    {
        // The Session constructor has already started the menu. Each count of 1 shows that a
        // start-up line was logged exactly once, and the absence of GoogleWait shows that no
        // connection check is pending yet.
        Assert.Equal(1, Logged("Sign in: True"));
        Assert.Equal(1, Logged("Android extras ready"));
        Assert.Null(Find("GoogleWait"));
        // The prefs file was deleted before start, so with no Sound key the icon must default to
        // on.
        Assert.Equal("on", Home.btnMusic.image.overrideSprite.name);
        // Together with the check below, this places the banner between 0.15 and 0.25 seconds
        // after start.
        Run("wait 0.15");
        Assert.Equal(0, Logged("banner ad shown at Bottom"));
        Run("wait 0.1");
        Assert.Equal(1, Logged("banner ad shown at Bottom"));
        ToRound();
        // Coming back to the menu must not leave a second GoogleServiceCall object in the scene.
        Run("back", "wait 0.5");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Single(EngineHost.SceneObjects, g => g.GetComponent<GoogleServiceCall>() != null);
    }

    [Fact]
    public void SoundButtonFlipsTheSettingTheIconAndEverySound()
    {
        Run("press Options", "press Sound");
        // Turning sound off is stored as 0 under Sound, and the icon and music follow at once.
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("off", Home.btnMusic.image.overrideSprite.name);
        Assert.False(Find("Music").GetComponent<AudioSource>().enabled);
        // The off setting carries into the round: the sources on GameManager and BottomEdge load
        // disabled.
        ToRound();
        Assert.False(Find("GameManager").GetComponent<AudioSource>().enabled);
        Assert.False(Find("BottomEdge").GetComponent<AudioSource>().enabled);
        // LoadLevel only sets EngineHost.pendingLevel, so the wait lets the menu come up before
        // Options is pressed again.
        Run("back", "wait 0.1", "press Options");
        Assert.Equal("off", Home.btnMusic.image.overrideSprite.name);
        Run("press Sound");
        Assert.Equal("on", Home.btnMusic.image.overrideSprite.name);
        Assert.True(Find("Music").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void PlayWaitsForTheConnectionCheckThenLoadsTheRound()
    {
        // The first Play only opens the connection check. After 3.1 seconds it is gone, and a
        // second Play loads level 1 between 0.4 and 0.6 seconds after the press.
        Run("press Play");
        Assert.NotNull(Find("GoogleWait"));
        Run("wait 3.1");
        Assert.Null(Find("GoogleWait"));
        Run("press Play", "wait 0.4");
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OptionsPanelOpensAndCloses()
    {
        Run("press Options");
        Assert.NotNull(Find("OptionMenu"));
        Run("press Back");
        Assert.Null(Find("OptionMenu"));
    }

    [Fact]
    public void ResetScoreClearsTheBestSoTheNextRoundIsTheBest()
    {
        // A stored best of 15 would beat the 5 points scored below. After the reset, the Ant2
        // tap's 5 points must show as the high score on game over.
        PlayerPrefs.SetInt("LevelC", 15);
        Run("press Options", "press ResetScore", "press Back");
        Assert.Equal(1, Logged("toast: HighScore Board has been Reset"));
        ToRound();
        Tap(Spawn("Ant2", 0, 0));
        LoseAllLives();
        Assert.Equal("5", Find("GameOverHighScore").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Run("press Rate");
        // The id comes from the stub's fixed Application.bundleIdentifier, and OpenURL logs it
        // after "open ".
        Assert.Equal(1, Logged("open https://play.google.com/store/apps/details?id=com.example.tapgame&hl=en"));
    }

    [Fact]
    public void ShareSendsTheStoreLink()
    {
        Run("press Share");
        // Sharing is checked through two logged java lines: the store link put into the intent,
        // then the activity start.
        Assert.Equal(1, Logged("java: android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.tapgame&hl=en)"));
        Assert.Equal(1, Logged("java: com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)"));
    }

    [Fact]
    public void LeaderboardShowsTheBestScorePosted()
    {
        ToRound();
        // Ant3 scores 10 and Ant1 scores 1, so the round reaches 11. Social.ReportScore keeps the
        // maximum per board, and ShowLeaderboardUI prints it as "best 11".
        Tap(Spawn("Ant3", 0, 0));
        Tap(Spawn("Ant1", 0, 0));
        Run("back", "wait 0.1", "press Leaderboard");
        Assert.Equal(1, Logged("leaderboards: LEADERBOARD_ANT_SMASHER_SCORE_ID best 11"));
    }

    [Fact]
    public void AchievementsShowWhatWasUnlocked()
    {
        ToRound();
        // 499 plus Ant1's 1 point gives 500, the SKILLED threshold. ShowAchievementsUI then lists
        // exactly that one ID.
        gameManager.scoreValue = 499;
        Tap(Spawn("Ant1", 0, 0));
        Run("back", "wait 0.1", "press Achievements");
        Assert.Equal(1, Logged("achievements: ACHIEVEMENT_SKILLED_ID"));
    }

    [Fact]
    public void ExitAndQuitEndTheProgram()
    {
        // Run returns the last Program.Run result, so false means the program stopped. Start is
        // called again with the same prefs file so that Quit on the options panel can be tried
        // from a fresh menu.
        Assert.False(Run("press Exit"));
        Program.Start(prefs, 7);
        Assert.False(Run("press Options", "press Quit"));
    }

    [Fact]
    public void RoundStartsWithThreeLivesAndCountsDown()
    {
        ToRound();
        // A new round shows score 0, has 3 lives, has no game-over panel, and its latest banner
        // line is the hide.
        Assert.Equal("0", Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(3, lowerScreenCollder.health);
        Assert.Null(Find("GameOver"));
        Assert.Equal("banner ad hidden", EngineHost.log.Last(l => l.StartsWith("banner ad")));
        // Each count shown lasts one second: after four one-second waits the CountDown object is
        // gone.
        foreach (string shown in new[] { "3", "2", "1", "Start" })
        {
            Assert.Equal(shown, Find("CountDown").GetComponent<UnityEngine.UI.Text>().text);
            Run("wait 1");
        }
        Assert.Null(Find("CountDown"));
    }

    [Fact]
    public void InsectsComeFromTheTopTheBottomAndBothSides()
    {
        ToRound();
        var seen = new System.Collections.Generic.HashSet<string>();
        // About fifteen seconds of frames. Tags are sorted by the B suffix first, because bottom
        // tags such as Ant1B also start with Ant, and likewise Left and Right come before the
        // plain Ant check.
        for (int frame = 0; frame < 60 * 15; frame++)
        {
            Run("wait 0.0167");
            foreach (GameObject go in EngineHost.SceneObjects)
                seen.Add(go.tag.EndsWith("B") ? "bottom" : go.tag.EndsWith("Left") ? "left" : go.tag.EndsWith("Right") ? "right" : go.tag.StartsWith("Ant") ? "top" : "");
        }
        // seen is the expected superset, so all four directions must appear. Untagged objects only
        // add "", which does not matter.
        Assert.Subset(seen, new System.Collections.Generic.HashSet<string> { "top", "bottom", "left", "right" });
    }

    [Fact]
    public void TapKillsScoresPostsAndSaves()
    {
        ToRound();
        GameObject ant = Spawn("Ant2", 1, 1);
        // The Session deleted the prefs file, so its appearance after the tap shows that a kill
        // saves at once.
        Assert.False(File.Exists(prefs));
        Tap(ant);
        Assert.False(ant.activeSelf);
        Assert.Equal(5, gameManager.scoreValue);
        Assert.Equal("5", Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(1, Logged("sound: squash"));
        Assert.Equal(1, Logged("Leaderboard post 5: True"));
        Assert.True(File.Exists(prefs));
        // The death effect must appear where the tapped ant was, at (1, 1), within 0.01.
        GameObject effect = Find("DeadAnt2(Clone)");
        Assert.Equal(1, effect.transform.position.x, 0.01);
        Assert.Equal(1, effect.transform.position.y, 0.01);
    }

    [Fact]
    public void BestScoreIsStoredAsSoonAsTheRoundPassesIt()
    {
        // With a stored best of 3, Ant1's 1 point leaves it at 3. Ant3 then lifts the round to 11,
        // which is stored mid-round without waiting for game over.
        PlayerPrefs.SetInt("LevelC", 3);
        ToRound();
        Tap(Spawn("Ant1", 0, 0));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelC"));
        Tap(Spawn("Ant3", 0, 0));
        Assert.Equal(11, PlayerPrefs.GetInt("LevelC"));
    }

    [Fact]
    public void AnAntAtTheBottomEdgeCostsALife()
    {
        ToRound();
        // At y = -4.9 the ant reaches the bottom edge within 0.1 seconds: one life and the Life1
        // icon go, a ground sound plays, and the ant is destroyed.
        GameObject ant = Spawn("Ant1", 0, -4.9f);
        Run("wait 0.1");
        Assert.Equal(2, lowerScreenCollder.health);
        Assert.Null(Find("Life1"));
        Assert.NotNull(Find("Life2"));
        Assert.Equal(1, Logged("sound: ground"));
        Assert.True(ant == null);
    }

    [Fact]
    public void GameOverStopsClearsShowsScoresAndTheAdOnce()
    {
        ToRound();
        Tap(Spawn("Ant1", 0, 0));
        GameObject other = Spawn("Ant3", 1, 2);
        // After game over both spawners are gone, the untapped Ant3 is cleared, and the score and
        // high score are both 1 because the prefs started empty.
        LoseAllLives();
        Assert.Null(Find("AntSpawner"));
        Assert.Null(Find("BottomToUp"));
        Assert.Equal("1", Find("GameOverScore").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1", Find("GameOverHighScore").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(other == null);
        Assert.NotNull(Find("DeadAnt1(Clone)"));
        // Timeline after game over: the death effect lasts under one second, AdLoading shows from
        // then until 1.5 seconds, and exactly one interstitial is logged by 4.5 seconds.
        Run("wait 1");
        Assert.Null(Find("DeadAnt1(Clone)"));
        Assert.NotNull(Find("AdLoading"));
        Run("wait 0.5");
        Assert.Null(Find("AdLoading"));
        Run("wait 3");
        Assert.Equal(1, Logged("interstitial ad shown"));
    }

    [Fact]
    public void PauseFreezesTheRoundAndResumes()
    {
        ToRound();
        GameObject ant = Spawn("Ant1", 0, 2);
        // Pausing shows PauseText, disables the spawner, swaps the icon to play and logs one
        // interstitial.
        Run("press Pause");
        Assert.NotNull(Find("PauseText"));
        Assert.False(Find("AntSpawner").GetComponent<antSpawner>().enabled);
        Assert.Equal("play", Find("Pause").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Assert.Equal(1, Logged("interstitial ad shown"));
        float y = ant.transform.position.y;
        // The stub's deltaTime is timeScale / 60, so an unchanged y over one second shows that
        // movement stopped while paused.
        Run("wait 1");
        Assert.Equal(y, ant.transform.position.y);
        Run("press Pause");
        Assert.Null(Find("PauseText"));
        Assert.True(Find("AntSpawner").GetComponent<antSpawner>().enabled);
        Assert.Equal("pause", Find("Pause").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Run("wait 0.1");
        Assert.True(ant.transform.position.y < y);
        LoseAllLives();
        // Pausing at game over and then leaving with back must reset the icon, the text and
        // timeScale. Otherwise anything moved by deltaTime would stay frozen in the next round.
        Run("press Pause", "back");
        Assert.Null(Find("PauseText"));
        Assert.Equal("pause", Find("Pause").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackKeyReturnsToTheMenu()
    {
        ToRound();
        // Back from a running round returns to level 0, and the menu's Play button is present.
        Run("back");
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(Find("Play"));
    }

    [Fact]
    public void ReplayStartsAFreshRoundAndMenuGoesBack()
    {
        ToRound();
        LoseAllLives();
        // Showing "2" after 1.5 seconds places the reload, and the countdown's first second,
        // inside that wait.
        Run("press Replay", "wait 1.5");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(3, lowerScreenCollder.health);
        Assert.Null(Find("GameOver"));
        Assert.Equal("2", Find("CountDown").GetComponent<UnityEngine.UI.Text>().text);
        LoseAllLives();
        // Menu on a second game-over panel returns to level 0.
        Run("press Menu");
        Assert.Equal(0, Application.loadedLevel);
    }
}
