using UnityEngine;

/// <summary>
/// Walks and jumps the player by the touch buttons on the same object.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public static GameObject player;
    public float speed = 5;
    public float jumpSpeed = 8;
    TouchInput touchInput;
    Rigidbody2D body;

    void Start()
    {
        player = gameObject;
        touchInput = GetComponent<TouchInput>();
        body = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        body.velocity = new Vector2(touchInput.GetTouchInputWalk() * speed, touchInput.GetTouchInputJump() ? jumpSpeed : body.velocity.y);
    }
}
