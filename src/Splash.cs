using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(PlayGame());
	}

	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Loads the "Game" scene by name after three seconds, so that name must match a scene in the
    /// build.
    /// </summary>
    IEnumerator PlayGame()
    {
        yield return new WaitForSeconds(3.0F);
        Application.LoadLevel("Game");
    }
}
