/// <summary>
/// A panel that shows the player's coins again once free coins have been granted.
/// </summary>
public interface IGetCoinsUpdate
{
    void UpdateCoins(bool showParticel);
}
