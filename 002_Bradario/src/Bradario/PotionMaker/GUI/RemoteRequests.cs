namespace Bradario.PotionMaker.GUI
{
    public sealed class RemoteRequests
    {
    }
}
