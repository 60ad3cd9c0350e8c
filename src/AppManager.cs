using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaving the game or the map, loading a map, and the store page.
/// </summary>
public static class AppManager
{
    private const string StorePage = "https://play.google.com/store/apps/details?id=";

    public static void ExitGame(RegisterNull callback)
    {
        callback();
    }

    public static void ExitMenu(RegisterNull callback)
    {
        callback();
    }

    /// <summary>
    /// Runs the callback, has the menu scene open on the map screen afterwards and loads the current
    /// map's scene.
    /// </summary>
    public static void LoadGame(RegisterNull callback)
    {
        callback();
        GameRoot.Instance.backPanel = BackPanel.MapPanel;
        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.SceneID);
    }

    public static void RateGame()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public static void ShareOther()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(StorePage + Application.identifier));
    }
}
