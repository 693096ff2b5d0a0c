/*
 * Declares the callback contract handed to IMessageChannel.Initialize: key-value registration,
 * subscriptions, messages and error reports by ChoiceKind code.
 */
using System.Collections.Generic;

namespace App.Billing
{
    public interface IAlertSink
    {
        void SetEnabled(bool enabled);

        void Register(string key, string value);

        void Remove(string key);

        void Notify(string message);

        void Subscribe(string key);

        void Unsubscribe(string key);

        void Reset();

        void Log(string message);

        void Import(IEnumerable<string> items);

        void Rename(string oldKey, string newKey);

        void Warn(string message);

        void ReportError(ChoiceKind error, params object[] args);

        /// <summary>
        /// A call with only a code binds here, since C# prefers this form over the expanded params
        /// overload.
        /// </summary>
        void ReportError(ChoiceKind error);
    }
}
