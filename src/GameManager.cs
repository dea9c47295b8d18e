using UnityEngine;

/// <summary>
/// Holds the game status: "Game" from the level's start, then "GameOver" or "GameWin".
/// </summary>
public class GameManager : MonoBehaviour
{
    static string status = "Game";

    void Awake()
    {
        status = "Game";
    }

    public static string GameStatus()
    {
        return status;
    }

    public void ChangeGameStatus(string newStatus)
    {
        status = newStatus;
    }
}
