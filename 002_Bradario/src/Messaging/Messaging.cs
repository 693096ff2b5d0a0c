/*
 * Declares the contracts and value sets for a messaging layer: logging, channel and room
 * operations, a message bus, a retry queue, configuration and playback. None of them is
 * implemented here. IMessageBus callbacks report an OperationResult together with either one
 * IDocumentInfo or a list of them. IConfigStore applies its settings to any IResettable.
 */
using System;

namespace Messaging
{

    internal interface ILogWriter
    {
        string Label { get; }
        string Describe();
        void WriteFormat(string format, params object[] args);
        void Flush();
        void Write(string message);
    }
    /// <summary>
    /// Unset is 0, so an ErrorLevel field left at its default reads as Unset. The other values rise
    /// with severity, so Severe &gt; Minor holds as a plain numeric comparison.
    /// </summary>
    public enum ErrorLevel
    {
        Unset = 0,
        Minor = 1,
        Major = 2,
        Severe = 3,
        Fatal = 4,
    }
    internal interface IChannelOperations
    {
        void Connect(string channel);
        void Disconnect(string channel);
        void Subscribe(string channel);
        void Unsubscribe(string channel);
        void Publish(string channel);
        void Retract(string channel);
        void Acknowledge(string channel);
        void Reject(string channel);
    }
    /// <summary>
    /// Most members share the name Execute and differ only in parameter types and order. For
    /// example, a call with an int and a string picks Execute(int, string), while a lone bool picks
    /// Execute(bool).
    /// </summary>
    internal interface IRoomCommands
    {
        void Execute(string text, bool flag, string first, string second);
        void Execute(int id, string text);
        void Rename(int id, string name);
        void Execute();
        void Execute(int id);
        void Execute(int id, string first, string second, string third, string fourth);
        void Execute(int id, string first, string second, string third, string fourth, string fifth, string sixth, string seventh);
        /// <summary>
        /// Only id, first, second and third are required here. A call with just those four picks
        /// Execute(int, string, string, string) instead, because C# prefers the candidate that
        /// needs no omitted optional arguments.
        /// </summary>
        void Execute(int id, string first, string second, string third, string[] firstList = null, int firstCount = 0, string fourth = "", string[] secondList = null, int secondCount = 0, bool flag = false, int thirdCount = 0, string fifth = "", string sixth = "");
        void Execute(int id, string first, string second);
        void Execute(int id, string first, string second, string third);
        void Kick(int id, string reason);
        void Execute(string text);
        /// <summary>
        /// This overload and the next take the same types, with the double and the string swapped.
        /// Argument order alone decides which one is called.
        /// </summary>
        void Execute(string text, double amount, int count, string[] firstList, string[] secondList);
        void Execute(double amount, string text, int count, string[] firstList, string[] secondList);
        void Execute(bool flag);
        void Mute(int id);
        void Kick(int id);
        string Describe();
        void Unban(int id);
    }

    public enum ScrollDirection
    {
        Up = 0,
        Down = 1,
        Left = 2,
    }
    public enum Alignment
    {
        Start = 0,
        Center = 1,
        End = 2,
    }

    public interface IResettable
    {
        void Reset();
        string Name { get; }
    }

    public enum SwitchState
    {
        Off = 0,
        On = 1,
    }
    /// <summary>
    /// Ready is the only positive value, and the failures are negative with gaps between them, so a
    /// check for &gt; 0 separates success. Casting an unlisted int such as -7 still gives an
    /// ErrorCode, just one with no name.
    /// </summary>
    public enum ErrorCode
    {
        Ready = 1,
        Waiting = -2,
        Failed = -3,
        Timeout = -4,
        Denied = -5,
        Cancelled = -6,
        Invalid = -12,
        Corrupt = -18,
    }
    /// <summary>
    /// Numbering starts at 1, so default(ProcessStage), which is 0, matches none of the named
    /// stages. ToggleOption, Visibility and Orientation behave the same way.
    /// </summary>
    public enum ProcessStage
    {
        First = 1,
        Second = 2,
        Third = 3,
    }
    public enum ToggleOption
    {
        Enabled = 1,
        Disabled = 2,
    }
    public interface IMessageBus
    {
        /// <summary>
        /// Both callbacks receive the OperationResult first. This overload delivers a list of
        /// documents, and the next delivers a single document chosen by id.
        /// </summary>
        void Subscribe(SwitchState state, Action<OperationResult, System.Collections.Generic.List<IDocumentInfo>> callback);
        void Subscribe(SwitchState state, string id, Action<OperationResult, IDocumentInfo> callback);
        void Register(string name, uint value);
    }
    /// <summary>
    /// Values rise with quality, so High &gt; Medium compares as expected.
    /// </summary>
    public enum Quality
    {
        Low = 0,
        Medium = 1,
        High = 2,
        Ultra = 3,
    }
    internal interface IRetryQueue
    {
        void Queue(string item);
        void Dequeue(string item);
        void Retry(string item);
        void Cancel(string item);
    }
    /// <summary>
    /// Tiers are numbered 0 to 5 in rank order, so Gold &gt; Silver holds numerically.
    /// </summary>
    public enum Tier
    {
        Bronze = 0,
        Silver = 1,
        Gold = 2,
        Platinum = 3,
        Diamond = 4,
        Master = 5,
    }
    public interface IConfigStore
    {
        void Apply(IResettable target);
        bool HasKey(string key);
        string Key { get; }
    }
    internal interface IPlaybackControl
    {
        void Start();
        void StartNamed(string name);
        void Resume();
        void Pause();
        void Rewind();
        void Seek();
    }
    /// <summary>
    /// Success and Partial are positive and every failure is negative, so result &gt; 0 means at
    /// least partial success.
    /// </summary>
    public enum OperationResult
    {
        Success = 1,
        Partial = 2,
        Error = -1,
        TimedOut = -2,
        Refused = -3,
        Unknown = -4,
        Fatal = -5,
    }
    public enum Visibility
    {
        Visible = 1,
        Hidden = 2,
    }
    public enum Orientation
    {
        Portrait = 1,
        Landscape = 2,
    }
    public interface IDocumentInfo
    {
        string Title { get; }
        string Subtitle { get; }
        string Description { get; }
        string Summary { get; }
        /// <summary>
        /// Size is an unsigned 64-bit value, so it can never be negative.
        /// </summary>
        ulong Size { get; }
        ToggleOption Kind { get; }
    }
}
