/// <summary>
/// The panel that the menu scene opens on when it loads.
/// </summary>
public enum BackPanel
{
    No,
    MapPanel
}
