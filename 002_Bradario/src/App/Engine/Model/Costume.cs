namespace App.Engine.Model
{
    /// <summary>
    /// Anything shown to the player by name.
    /// </summary>
    public interface Costume
    {
        string GetName();
    }
}
