/*
 * Starts the _BGM clip through SoundManager, passing true, and plays _click from OnClickSe.
 */
using UnityEngine;
using renvalix.api;

public class Sound : MonoBehaviour
{

    public AudioClip _BGM,_click,_ingameSE;

    void Start()
    {
        SoundManager.Instance.playBGM(this._BGM, true);
    }

    public void OnClickSe()
    {
        SoundManager.Instance.playSFX(this._click);
    }
}
