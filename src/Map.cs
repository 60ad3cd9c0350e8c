/// <summary>
/// One map. Id is its index in MapManager.mapList, and its scene is "Play" + SceneID.
/// </summary>
public class Map
{
    public int Id;
    public int SceneID;
    public int KillTarget;
    // The low and the high reward.
    public int[] Reward;
    public bool Locked;
}
