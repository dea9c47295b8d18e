/*
 * Blinks this object's sprite. It is hidden for 0.3 seconds each time delay seconds have passed
 * since the previous hide, timed from level load.
 */
using UnityEngine;

public class SpriteVisable : MonoBehaviour
{
    public float delay;
    float timeOn = 0, timeOff = 0;
    SpriteRenderer spriteRender;
    // Use this for initialization
    void Start()
    {
        spriteRender = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // timeOn starts at 0, so the first hide happens on the first frame.
        if (Time.timeSinceLevelLoad > timeOn && spriteRender.enabled == true)
        {
            spriteRender.enabled = false;
            timeOff = Time.timeSinceLevelLoad + 0.3f;
            timeOn = Time.timeSinceLevelLoad + delay;
        }
        if (Time.timeSinceLevelLoad > timeOff && spriteRender.enabled == false)
        {
            spriteRender.enabled = true;
        }

    }
}
