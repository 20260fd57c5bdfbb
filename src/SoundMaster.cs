/*
 * Plays named sound effects through a single shared AudioSource. PlayFX maps a key string to one
 * of ten inspector clip and volume pairs, grouped by minigame, and then starts playback. Other
 * scripts call it by key; MiniGame3 uses "mg3Start", "mg3Right" and "mg3Wrong".
 */
using UnityEngine;

public class SoundMaster : MonoBehaviour {

	public AudioSource source;

    //sounds
    //mg1
    public AudioClip mg1fx_spoon;
    public float mg1fxVol_spoon;
    public AudioClip mg1fx_puk;
    public float mg1fxVol_puk;
    //mg2
    public AudioClip mg2fx_click;
    public float mg2fxVol_click;
    public AudioClip mg2fx_shoutDown;
    public float mg2fxVol_shutDown;
    public AudioClip mg2fx_pwWrong;
    public float mg2fxVol_spwWrong;
    public AudioClip mg2fx_pwRight;
    public float mg2fxVol_spwRight;
    public AudioClip mg2fx_mail;
    public float mg2fxVol_mail;
    //mg3
    public AudioClip mg3fx_start;
    public float mg3fxVol_start;
    public AudioClip mg3fx_right;
    public float mg3fxVol_right;
    public AudioClip mg3fx_wrong;
    public float mg3fxVol_wrong;

	void Start () {
	}

	void Update () {
	}

	void Play () {
	}

    /// <summary>
    /// Keys must match exactly and are case-sensitive, so "mg2Pwwrong" falls through to default.
    /// Clip and volume are always reassigned, but Play is only called when the source is idle, so a
    /// sound that is already playing is not started again here.
    /// </summary>
    public void PlayFX(string fx)
    {
        switch (fx)
        {
            case "mg1Spoon":
                source.clip = mg1fx_spoon;
                source.volume = mg1fxVol_spoon;
                break;
            case "mg1Puk":
                source.clip = mg1fx_puk;
                source.volume = mg1fxVol_puk;
                break;
            case "mg2Click":
                source.clip = mg2fx_click;
                source.volume = mg2fxVol_click;
                break;
            case "mg2Shutdown":
                source.clip = mg2fx_shoutDown;
                source.volume = mg2fxVol_shutDown;
                break;
            case "mg2PWwrong":
                source.clip = mg2fx_pwWrong;
                source.volume = mg2fxVol_spwWrong;
                break;
            case "mg2PWright":
                source.clip = mg2fx_pwRight;
                source.volume = mg2fxVol_spwRight;
                break;
            case "mg2Mail":
                source.clip = mg2fx_mail;
                source.volume = mg2fxVol_mail;
                break;
            case "mg3Start":
                source.clip = mg3fx_start;
                source.volume = mg3fxVol_start;
                break;
            case "mg3Right":
                source.clip = mg3fx_right;
                source.volume = mg3fxVol_right;
                break;
            case "mg3Wrong":
                source.clip = mg3fx_wrong;
                source.volume = mg3fxVol_wrong;
                break;
            // An unknown key is logged and leaves the previous clip and volume in place. The check
            // below then plays that previous clip if the source is idle.
            default:
                Debug.Log("fehler in " + fx);
                break;
        }
        if (source.isPlaying == false)
        {
            source.Play();
        }
    }
}
