namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Tells about a timed offer run with a partner's coupons.
    /// </summary>
    public sealed class ThirdPartyCouponEventInformationGUI : RemoteEventInformationGUI
    {
    }
}
