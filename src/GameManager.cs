/*
 * Drives the game's states and switches the ball, circle, panels and score text to match them.
 * Ball collisions call GameOver, the UI calls PlayGame and ReStart, and other scripts reach this
 * object through the static _instance set in Awake. It also opens outside links, submits and shows
 * the leaderboard, and shares a screenshot with the saved best score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour {

    public enum GAME_STATE
    {
        START,
        PLAYING,
        GAMEOVER,
        RESTART
    }

    public GAME_STATE currentState;
    public static GameManager _instance;
    public GameObject _ball;
    public GameObject _circle;
    public GameObject home, gameOver, Restart;
    public int _score;
    public TextMesh _scoreText;
    public  UIManager uiManager;
    public string facebookLink, InstagramLink;
    public string rateLink;
    public AndroidAdMobBannerInterstitial admob;
	// Use this for initialization
	void Awake () {
        _instance = this;
        Application.targetFrameRate = 60;
	}
	
    void Start()
    {
        currentState = GAME_STATE.START;
        _ball.SetActive(false);
        _score = 0;
        _scoreText.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
        // Copied every frame, so score changes made by Ball appear without any call here.
        _scoreText.text = _instance._score.ToString();
    }

    public void PlayGame()
    {
        currentState = GAME_STATE.PLAYING;
        _ball.SetActive(true);
        _ball.GetComponent<Ball>().ReSpawn();
        home.SetActive(false);
        Restart.SetActive(false);
        _scoreText.gameObject.SetActive(true);
    }

    public void GameOver()
    {
        currentState = GAME_STATE.GAMEOVER;
        gameOver.SetActive(true);
        _circle.SetActive(false);
        _scoreText.gameObject.SetActive(false);
        // Must come before the submission below: UIManager.GameOver saves a new best under
        // "Score", so the submitted value already counts this round.
        uiManager.GameOver();
        admob.ShowBanner();
        SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("YOUR_LEADERBOARD_ID", PlayerPrefs.GetInt("Score"));
    }

    public void showLeaderBoard()
    {
        SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById("YOUR_LEADERBOARD_ID");
    }

    public void ReStart()
    {
        // The ball stays inactive after its fatal hit and comes back only through PlayGame.
        currentState = GAME_STATE.RESTART;
        gameOver.SetActive(false);
        _circle.SetActive(true);
        Restart.SetActive(true);
        AudioManager._instance.PlayButton();
    }

    public void ShowFb()
    {
        Application.OpenURL(facebookLink);
    }

    public void Rate()
    {
        Application.OpenURL(rateLink);
    }

    public void ShowInsta()
    {
        Application.OpenURL(InstagramLink);
    }

    public void ShareScreehshot()
    {
        StartCoroutine(PostScreenshot());
    }

    IEnumerator PostScreenshot()
    {
        // Waits until the frame has finished rendering, as ReadPixels needs a complete frame
        // buffer.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply pushes the read pixels to the texture before it is shared.
        tex.Apply();

        int highScore = PlayerPrefs.GetInt("Score");        
        AndroidSocialGate.StartShareIntent("My HighScore in Gray Arc Challenge is " + highScore, "Try and beat me! Download it now! https://store.example/app/id0000000000", tex, string.Empty);
        Destroy(tex);
    }
}
