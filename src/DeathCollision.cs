/*
 * Ends the game when a Player-tagged object collides with this one, then hides that player's
 * sprite.
 */
using UnityEngine;

public class DeathCollision : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player" && GameManager.GameStatus() != "GameOver")
        {
            Camera.main.GetComponent<GameManager>().ChangeGameStatus("GameOver");
            col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
