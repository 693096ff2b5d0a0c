namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// A letter to show in the mail dialog: its title and its lines.
    /// </summary>
    public sealed class RemoteRequests
    {
        public readonly string Title;
        public readonly string[] Lines;

        public RemoteRequests(string title, string[] lines)
        {
            this.Title = title;
            this.Lines = lines;
        }
    }
}
