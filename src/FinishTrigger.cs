/*
 * Marks the level won when a Player-tagged collider enters this trigger, and saves level progress
 * in PlayerPrefs.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour
{

    GameManager manager;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && GameManager.GameStatus() != "GameWin")
        {
            manager = Camera.main.GetComponent<GameManager>();
            manager.ChangeGameStatus("GameWin");
            // The count only grows: stored 2 on loaded level index 3 becomes 4, while stored 5
            // stays 5.
            PlayerPrefs.SetInt("CountOpenLevels",(PlayerPrefs.GetInt("CountOpenLevels") < Application.loadedLevel + 1) ? Application.loadedLevel + 1 : PlayerPrefs.GetInt("CountOpenLevels"));
            PlayerPrefs.Save();
        }
    }
}
