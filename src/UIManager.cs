/*
 * Forwards UI button presses to GameManager and, at game over, shows the final score and the best
 * score kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIManager : MonoBehaviour {

    public Text scoreText, bestScoreText;	

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PlayGame()
    {
        GameManager._instance.PlayGame();
    }

    public void GameOver()
    {
        scoreText.text = GameManager._instance._score.ToString();
        int best = PlayerPrefs.GetInt("Score");
        int newBest = 0;
        // With a stored best of 7, a score of 9 is saved and shown, while a score of 5 shows 7 and
        // leaves the stored value; a tie does not rewrite it.
        if(GameManager._instance._score > best)
        {
            newBest = GameManager._instance._score;
            PlayerPrefs.SetInt("Score", newBest);
        }
        else
        {
            newBest = best;
        }

        bestScoreText.text = newBest.ToString();
        
    }
    public void RePlay()
    {
        GameManager._instance.ReStart();
    }
}
