namespace Galvovia.GUI
{
    /// <summary>
    /// A button drawn flat; it clicks like every other button.
    /// </summary>
    public class FlatButton : StandardButton
    {
    }
}
