/*
 * Links the screens to MainManager: Start resets the game, the start button starts it, and
 * SetActive and Result show a panel by index and copy the score into ResultText.
 */
using UnityEngine;
using UnityEngine.UI;
using renvalix.api;

public class GameStarter : MonoBehaviour
{
    // One panel per ParticleManager.GameState.
    public GameObject[] Panels;
    public Text ResultText;

    void Start()
    {
        Singleton<MainManager>.Instance.Reset();
    }

    // The start button's handler.
    public void OnClickStart()
    {
        Singleton<MainManager>.Instance.StartGame();
    }

    public void SetActive(int index, bool active)
    {
        Panels[index].SetActive(active);
    }

    public void Result()
    {
        ResultText.text = string.Empty + Singleton<ScoreManager>.Instance.GetScore();
    }
}
