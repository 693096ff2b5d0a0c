/*
 * Declares a channel that receives an IAlertSink at Initialize, then handles purchases, restores
 * and key lookups.
 */
namespace App.Billing
{
    public interface IMessageChannel
    {
        void Initialize(IAlertSink callback);

        void Purchase(string key, string value);

        void RestorePurchases();

        bool Contains(string key);

        string Resolve(string key);
    }
}
