using UnityEngine;

/// <summary>
/// The game manager of the play scenes.
/// </summary>
public class GameMgr : MonoBehaviour
{
    public static GameMgr Instance;

    public GameControll gameControll = new GameControll();

    void Awake()
    {
        Instance = this;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }
}
