using System.Collections.Generic;

/// <summary>
/// The maps and the one chosen to play.
/// </summary>
public class MapManager
{
    public static MapManager Instance = new MapManager();

    // In Id order. Only the first map is open at start; a win opens the next.
    public List<Map> mapList = new List<Map>
    {
        new Map { Id = 0, SceneID = 0, KillTarget = 10, Reward = new[] { 500, 1000 } },
        new Map { Id = 1, SceneID = 1, KillTarget = 15, Reward = new[] { 800, 1500 }, Locked = true },
        new Map { Id = 2, SceneID = 2, KillTarget = 20, Reward = new[] { 1000, 2000 }, Locked = true },
        new Map { Id = 3, SceneID = 0, KillTarget = 25, Reward = new[] { 1500, 2500 }, Locked = true },
        new Map { Id = 4, SceneID = 1, KillTarget = 30, Reward = new[] { 2000, 3000 }, Locked = true },
        new Map { Id = 5, SceneID = 2, KillTarget = 40, Reward = new[] { 3000, 5000 }, Locked = true },
    };
    public Map currentMap;

    public MapManager()
    {
        currentMap = mapList[0];
    }

    /// <summary>
    /// Moves to the next map and returns true. On the last map nothing changes and it returns false.
    /// </summary>
    public bool NextMap()
    {
        if (currentMap.Id + 1 >= mapList.Count)
        {
            return false;
        }
        currentMap = mapList[currentMap.Id + 1];
        return true;
    }
}
