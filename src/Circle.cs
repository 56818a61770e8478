using UnityEngine;

/// <summary>
/// Spins the ring only while the state is PLAYING and the pointer is held.
/// </summary>
public class Circle : MonoBehaviour {
    public GameObject[] _fragment;
    public float _speed;
    float angle;
	// Use this for initialization
	void Start () {
        SetColor();
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButton(0) && GameManager._instance.currentState ==  GameManager.GAME_STATE.PLAYING)
        {            
            // Integer halving means that on a 1081-pixel-wide screen, x of 540 or more counts as
            // the right half.
            if (Input.mousePosition.x >= Screen.width / 2)
            {
                // Turns at _speed degrees per second whatever the frame rate. The angle is never
                // wrapped, and Euler handles any angle.
                angle += Time.deltaTime * _speed;
                transform.rotation = Quaternion.Euler(0, 0, angle);
            }
            else
            {                
                angle -= Time.deltaTime * _speed;
                transform.rotation = Quaternion.Euler(0, 0, angle);
            }

        }
	}

    public void SetColor()
    {
        for (int i = 0; i < _fragment.Length; i++)
        {
            // The upper bound is exclusive, so this gives 0 (white) or 1 (black).
            int random = Random.Range(0, 2);
            if (random == 0)
            {
                _fragment[i].GetComponent<SpriteRenderer>().color = Color.white;
                
            }
            else
            {
                _fragment[i].GetComponent<SpriteRenderer>().color = Color.black;

            }
            _fragment[i].GetComponent<Fragment>().SetIndex(random);
        }
    }
}
