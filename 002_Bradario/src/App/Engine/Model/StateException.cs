/*
 * Exception kinds built on GameException that pass their message on unchanged. FailureException is
 * abstract, so only its subclasses can be created.
 */
namespace App.Engine.Model
{
	public class StateException : App.Engine.Events.GameException
	{
		public StateException(string message)
			: base(message)
		{
		}
	}

	public sealed class LimitException : App.Engine.Events.GameException
	{
		public LimitException(string message)
			: base(message)
		{
		}
	}

	public abstract class FailureException : App.Engine.Events.GameException
	{
		protected FailureException(string message)
			: base(message)
		{
		}
	}
}
