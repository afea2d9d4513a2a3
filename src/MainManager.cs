/*
 * Switches the game between idle and playing and keeps IsGame in step. Each switch is passed on to
 * the score and to the first active ParticleManager and TimeManager in the scene, which are looked
 * up afresh on every call.
 */
using UnityEngine;
using renvalix.api;

public class MainManager
{
    public bool IsGame { get; private set; }

    public void Reset()
    {
        IsGame = false;
        Singleton<ScoreManager>.Instance.Reset();
        GameObject.FindObjectOfType<ParticleManager>().Reset();
        GameObject.FindObjectOfType<TimeManager>().Reset();
    }

    public void StartGame()
    {
        IsGame = true;
        GameObject.FindObjectOfType<ParticleManager>().StartGame();
        GameObject.FindObjectOfType<TimeManager>().StartGame();
    }

    // Called by ParticleManager when the last particle is gone.
    public void Finish()
    {
        IsGame = false;
        GameObject.FindObjectOfType<TimeManager>().StopTime();
        GameObject.FindObjectOfType<ParticleManager>().Finish();
    }
}
