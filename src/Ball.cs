/*
 * Moves the ball right at a set speed and judges each hit on a circle fragment: a fragment with
 * index 0 ends the game, and any other scores a point.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
    Rigidbody2D _rigidbody;
    public float speed;
    public GameObject SharpEffect;
    public Circle _circle;
    // Use this for initialization
    void Start () {
        _rigidbody = GetComponent<Rigidbody2D>();        
        _rigidbody.velocity = Vector2.right * speed;        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Fragment")
        {
            if (col.gameObject.GetComponent<Fragment>().index == 0)
            {
                gameObject.SetActive(false);
                Instantiate(SharpEffect,transform.position,transform.rotation);                
                GameManager._instance.GameOver();
                AudioManager._instance.PlayDestroy();
            }
            else
            {          
                GameManager._instance._score++;
                AudioManager._instance.PlayCorrect();
            }
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        // Recolors all fragments once the ball leaves one, so the next hit meets a fresh random
        // pattern.
        if (col.gameObject.tag == "Fragment")        
            _circle.SetColor();        
    }

    public void ReSpawn()
    {
        // Fetched again because GameManager.PlayGame activates the ball and calls this in the same
        // frame, before Start has run.
        _rigidbody = GetComponent<Rigidbody2D>();
        transform.position = Vector3.zero;
        _rigidbody.velocity = Vector2.right * speed;
        GameManager._instance._score = 0;
    }
}
