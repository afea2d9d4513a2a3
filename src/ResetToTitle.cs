/*
 * Loads the Title scene on any frame where Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetToTitle : MonoBehaviour {

	void Update () {
	    if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Title");
        }
	}
}
