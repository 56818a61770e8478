using UnityEngine;

public class Fragment : MonoBehaviour {    
    /// <summary>
    /// Holds 0 or 1, written by Circle.SetColor and read by Ball.
    /// </summary>
    public int index;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetIndex(int _index)
    {
        index = _index;
    }
}
