/*
 * Plays the game through Scene and checks its state and what it prints. Load seeds the Sound and
 * Score prefs and builds a fresh scene, and Hit forces a fragment's index before colliding with
 * it. Run plays a scoring run that ends on white arc 0, and Output captures whatever a call writes
 * to Console. Sounds, ads, links, shares and leaderboard calls are all printed lines, so many
 * assertions read captured output.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static singletons and PlayerPrefs, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// PlayerPrefs is one static store shared by every test, so each Load writes both keys to clear
    /// what an earlier test left.
    /// </summary>
    static Scene Load(int sound = 0, int best = 0)
    {
        PlayerPrefs.SetInt("Sound", sound);
        PlayerPrefs.SetInt("Score", best);
        Scene scene = new Scene();
        scene.LoadGame();
        return scene;
    }

    static void Hit(Scene scene, int fragment, int index)
    {
        // Going by the assertions below, index 0 makes a white fragment that ends the run, and
        // index 1 a black one that scores.
        scene.circle._fragment[fragment].GetComponent<Fragment>().SetIndex(index);
        scene.Hit(fragment);
        scene.Frame();
    }

    // Plays a run that scores on black arcs 1 to score, then ends on white arc 0.
    static string Run(Scene scene, int score)
    {
        scene.ui.PlayGame();
        for (int i = 1; i <= score; i++)
            Hit(scene, i, 1);
        return Output(() => Hit(scene, 0, 0));
    }

    static string Output(Action action)
    {
        TextWriter was = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(was);
        return output.ToString();
    }

    [Fact]
    public void SplashLoadsTheGameAfterItsWait()
    {
        // Application is static, so a level name left by an earlier test is cleared first.
        Application.loadedLevelName = null;
        Stopwatch watch = Stopwatch.StartNew();
        new Scene().ShowSplash();
        Assert.Equal("Game", Application.loadedLevelName);
        // The time passes for real because the stub's StartCoroutine sleeps through each
        // WaitForSeconds.
        Assert.True(watch.Elapsed.TotalSeconds >= 2.9);
    }

    [Fact]
    public void PlayShowsTheBallAtTheCentreAndHidesThePanels()
    {
        Scene scene = Load();
        GameManager game = scene.game;
        scene.ui.PlayGame();
        scene.Frame();
        Assert.Equal(GameManager.GAME_STATE.PLAYING, game.currentState);
        Assert.True(game._ball.activeSelf);
        Assert.Equal(Vector3.zero, scene.ball.transform.position);
        Assert.Equal(Vector2.right * 5, scene.ball.GetComponent<Rigidbody2D>().velocity);
        Assert.False(game.home.activeSelf || game.Restart.activeSelf);
        Assert.True(game._scoreText.gameObject.activeSelf);
        Assert.Equal("0", game._scoreText.text);
    }

    [Fact]
    public void HoldingAHalfTurnsTheRingOnlyWhilePlaying()
    {
        Scene scene = Load();
        // x 1000 is in the right half, but before PlayGame the ring doesn't turn. After that, 30
        // frames at speed 180 and 1/60 s each give 180 × 30 / 60 = 90 degrees. x 540 turns the
        // ring one way and 539 turns it back, so the split falls between them.
        scene.Hold(1000, 30);
        Assert.Equal(0, scene.circle.transform.rotation.eulerAngles.z);
        scene.ui.PlayGame();
        scene.Hold(540, 30);
        Assert.Equal(90, scene.circle.transform.rotation.eulerAngles.z, 0.01);
        scene.Hold(539, 30);
        Assert.Equal(0, scene.circle.transform.rotation.eulerAngles.z, 0.01);
    }

    [Fact]
    public void BlackScoresWhiteEndsTheRunAndLeavingRecolours()
    {
        Scene scene = Load();
        scene.ui.PlayGame();
        Assert.Contains("Sound correct", Output(() => Hit(scene, 1, 1)));
        Assert.Equal("1", scene.game._scoreText.text);
        Assert.All(scene.circle._fragment, f =>
            Assert.Equal(f.GetComponent<Fragment>().index == 0 ? Color.white : Color.black, f.GetComponent<SpriteRenderer>().color));

        string output = Output(() => Hit(scene, 0, 0));
        Assert.Equal(GameManager.GAME_STATE.GAMEOVER, scene.game.currentState);
        Assert.False(scene.game._ball.activeSelf);
        Assert.Contains("SharpEffect appears", output);
        Assert.Contains("Sound destroy", output);
    }

    [Fact]
    public void GameOverShowsResultsAndKeepsOnlyAHigherBest()
    {
        // Best starts at 2. A run of 3 raises it to 3, and a later run of 1 leaves it at 3. Both
        // game overs submit 3, so the leaderboard gets the best, not the run's score.
        Scene scene = Load(best: 2);
        GameManager game = scene.game;
        string output = Run(scene, 3);
        Assert.True(game.gameOver.activeSelf);
        Assert.False(game._circle.activeSelf || game._scoreText.gameObject.activeSelf);
        Assert.Equal("3 3", scene.ui.scoreText.text + " " + scene.ui.bestScoreText.text);
        Assert.Contains("Banner ad shown", output);
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID gets score 3", output);

        scene.ui.RePlay();
        output = Run(scene, 1);
        Assert.Equal("1 3", scene.ui.scoreText.text + " " + scene.ui.bestScoreText.text);
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID gets score 3", output);
    }

    [Fact]
    public void ReplayShowsTheRingAndPlayStartsAgainFromZero()
    {
        Scene scene = Load();
        GameManager game = scene.game;
        Run(scene, 1);
        // RePlay plays the button sound and moves to RESTART with the ring and Restart shown.
        // PlayGame then starts a run at score 0.
        Assert.Contains("Sound button", Output(() => scene.ui.RePlay()));
        Assert.Equal(GameManager.GAME_STATE.RESTART, game.currentState);
        Assert.False(game.gameOver.activeSelf);
        Assert.True(game._circle.activeSelf && game.Restart.activeSelf);

        scene.ui.PlayGame();
        scene.Frame();
        Assert.Equal(GameManager.GAME_STATE.PLAYING, game.currentState);
        Assert.Equal("0", game._scoreText.text);
    }

    [Fact]
    public void SoundToggleFlipsSpriteMuteAndPref()
    {
        AudioManager audio = Load(sound: 0).audio;
        // Sound pref 0 pairs with soundOn and unmuted, and 1 with soundOff and muted. The lambda
        // captures the variable audio, so after audio is reassigned below it reads the new scene.
        Func<string> state = () => audio.soundImage.sprite.name + " " + audio._source.mute + " " + PlayerPrefs.GetInt("Sound");
        Assert.Equal("soundOn False 0", state());
        audio.ToggleSound();
        Assert.Equal("soundOff True 1", state());
        audio.ToggleSound();
        Assert.Equal("soundOn False 0", state());
        audio = Load(sound: 1).audio;
        Assert.Equal("soundOff True 1", state());
    }

    [Fact]
    public void LeaderboardShowsTheGamesBoard()
    {
        GameManager game = Load().game;
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID shown", Output(() => game.showLeaderBoard()));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        GameManager game = Load().game;
        string output = Output(() => { game.ShowFb(); game.ShowInsta(); game.Rate(); });
        foreach (string link in new[] { game.facebookLink, game.InstagramLink, game.rateLink })
            Assert.Contains("Open " + link, output);
    }

    [Fact]
    public void ShareCarriesTheStoredBest()
    {
        GameManager game = Load(best: 7).game;
        // The shared text carries the stored best, 7, since no run has been played.
        Assert.Contains("My HighScore in Gray Arc Challenge is 7", Output(() => game.ShareScreehshot()));
    }
}
