/*
 * Each frame, if the player exists, the visibility check on its SpriteRenderer fails for the main
 * camera, and the status is not "GameOver", this object jumps by one full screen in world units
 * toward the player on each axis where the player is more than half a screen away. The screen's
 * world size comes from projecting the two screen corners. For example, with a 10-unit-wide view,
 * the camera at x=0 and the player at x=6, 6 > 5, so the camera moves to x=10. Only one screen
 * step is taken per axis per frame, so a player further away is caught up over later frames.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    GameObject player;
    Vector3 cameraHalfSize;
    Vector3[] test = new Vector3[4];
    bool gT = true;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Read again every frame, so a player spawned or replaced later is picked up.
        player = PlayerControl.player;
        if (player != null && !player.GetComponent<SpriteRenderer>().IsVisibleFrom(Camera.main) && GameManager.GameStatus()!="GameOver")
        {
            print("Проврка вне камеры");
            Vector3 screenMin = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
            Vector3 screenMax = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

            Vector3 screenSize = new Vector3(Mathf.Abs(screenMax.x - screenMin.x), Mathf.Abs(screenMax.y - screenMin.y), Mathf.Abs(screenMax.z - screenMin.z));
            if (Mathf.Abs(transform.position.x - player.transform.position.x) > screenSize.x / 2)
            {
                if (transform.position.x - player.transform.position.x < 0)
                {
                    transform.position = new Vector3(transform.position.x + screenSize.x, transform.position.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x - screenSize.x, transform.position.y, transform.position.z);
                }
            }
            if (Mathf.Abs(transform.position.y - player.transform.position.y) > screenSize.y / 2)
            {
                if (transform.position.y - player.transform.position.y < 0)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + screenSize.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y - screenSize.y, transform.position.z);
                }
            }



        }
    }
}
