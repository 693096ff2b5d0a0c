namespace App.Billing
{
    public interface IMessageChannel
    {
        void Send(IAlertSink sink);

        void Post(string key, string value);

        void Flush();

        bool Contains(string key);

        string Resolve(string key);
    }
}
