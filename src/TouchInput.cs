/*
 * Draws three on-screen buttons with IMGUI and reports touches on them: a walk direction of -1, 1
 * or 0, and a jump flag. A button's size is its texture's texelSize (one over the pixel dimension)
 * times twice the screen width plus height. For example, a 128-pixel-wide texture on an 800x480
 * screen gives 2560/128 = 20 pixels. The same width is used for hit-testing, and only the x
 * coordinate is compared.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour
{
    public Texture leftTex, rightTex, jumpTex;
    public Vector2 leftPos, rightPos, jumpPos;
    bool jump;
    int axesX;

    /// <summary>
    /// Only stationary touches count, so a touch that has just begun or is moving gives 0.
    /// </summary>
    public int GetTouchInputWalk()
    {
        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.touches[i];
                if (touch.phase == TouchPhase.Stationary)
                {

                    // The left range is tested before the right one for each touch, so where the
                    // ranges overlap, -1 wins; the first matching touch decides the result.
                    if (touch.position.x > leftPos.x)
                    {
                        if (touch.position.x < leftPos.x + leftTex.texelSize.x * (Screen.width + Screen.height)*2)
                        {
                            return -1;
                        }
                    }
                }

                if (touch.phase == TouchPhase.Stationary)
                {

                    if (touch.position.x > rightPos.x)
                    {
                        if (touch.position.x < rightPos.x + rightTex.texelSize.x * (Screen.width + Screen.height) * 2)
                        {
                            return 1;
                        }
                    }
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns true only on the frame a touch begins inside the jump button's x range, so a held
    /// finger yields true once.
    /// </summary>
    public bool GetTouchInputJump()
    {
        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.touches[i];
                if (touch.phase == TouchPhase.Began)
                {

                    if (touch.position.x > jumpPos.x)
                    {
                        if (touch.position.x < jumpPos.x + jumpTex.texelSize.x * (Screen.width + Screen.height) * 2)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    void OnGUI()
    {
        // Rect y is in GUI coordinates, measured from the top of the screen, while touch positions
        // are measured from the bottom; this does not matter here because the hit tests compare x
        // alone.
        GUI.DrawTexture(new Rect(leftPos.x, leftPos.y, leftTex.texelSize.x * (Screen.width + Screen.height) * 2, leftTex.texelSize.y * (Screen.width + Screen.height) *2), leftTex);
        GUI.DrawTexture(new Rect(rightPos.x, rightPos.y, rightTex.texelSize.x * (Screen.width + Screen.height) * 2, rightTex.texelSize.y * (Screen.width + Screen.height) * 2), rightTex);
        GUI.DrawTexture(new Rect(jumpPos.x, jumpPos.y, jumpTex.texelSize.x * (Screen.width + Screen.height) * 2, jumpTex.texelSize.y * (Screen.width + Screen.height) * 2), jumpTex);
    }
}
