using UnityEngine;

/// <summary>
/// The game manager of the play scenes.
/// </summary>
public class GameMgr : MonoBehaviour
{
    public static GameMgr Instance;

    public GameControll gameControll = new GameControll();

    // A game starts with its time running, also when it is replayed from the pause screen.
    void Awake()
    {
        Instance = this;
        ResumeGame();
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }
}
