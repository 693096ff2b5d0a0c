/*
 * Named codes with explicit numbers in bands such as 101–104, 201–204 and 1001–2003.
 */
namespace Bindings
{
    public enum ErrorDomain
    {
        Network = 101,
        NetworkRetry = 102,
        Storage = 103,
        StorageFull = 104,
        Auth = 201,
        AuthExpired = 202,
        Server = 203,
        ServerBusy = 204,
        Client = 1001,
        ClientOutdated = 2001,
        Internal = 2002,
        InternalRetry = 2003,
        /// <summary>
        /// These have no explicit values, so Planted is 2004 and CouponUsed is 2008.
        /// </summary>
        Planted,
        Watered,
        MiniGameCountChange,
        ModifyTimestamp,
        CouponUsed,
    }
}
