/*
 * Plays one-shot sound effects through one shared AudioSource and keeps the mute setting in step
 * with a speaker icon. The setting is stored in PlayerPrefs under "Sound", and other scripts reach
 * this object through the static _instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public AudioClip buttonSound;
    public AudioClip destroySound;
    public AudioClip correctSound;
    public AudioSource _source;
    public static AudioManager _instance;
    public Image soundImage;
    public Sprite soundOn;
    public Sprite soundOff;

    // Use this for initialization
    void Awake () {
        _instance = this;
        SetSound();
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PlayButton()
    {
        _source.PlayOneShot(buttonSound,1.0F);
    }

    public void PlayDestroy()
    {
        _source.PlayOneShot(destroySound,1.0F);        
    }

    public void PlayCorrect()
    {
        _source.PlayOneShot(correctSound, 1.0F);        
    }

    void SetSound()
    {
        // A missing key reads as 0, so sound starts on until the player mutes it; 1 means muted.
        if(PlayerPrefs.GetInt("Sound") == 0)
        {
            soundImage.sprite = soundOn;
            _source.mute = false;
        }
        else
        {
            soundImage.sprite = soundOff;
            _source.mute = true;
        }        
    }

    /// <summary>
    /// Flips the stored value and updates icon and source together, so the next Awake restores the
    /// same state.
    /// </summary>
    public void ToggleSound()
    {
        if(PlayerPrefs.GetInt("Sound") == 0)
        {
            soundImage.sprite = soundOff;
            _source.mute = true;            
            PlayerPrefs.SetInt("Sound",1);
        }
        else
        {
            soundImage.sprite = soundOn;
            _source.mute = false;
            PlayerPrefs.SetInt("Sound", 0);
        }
    }

    
}
