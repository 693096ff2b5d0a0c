namespace App.Engine.Events
{
    /// <summary>
    /// How well an explorer's level suits a zone.
    /// </summary>
    public enum Grade
    {
        Excellent,
        Good,
        Fair,
        Poor,
    }
}
