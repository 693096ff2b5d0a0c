/*
 * Base for actions run against a city: each subclass implements Execute, and Payload returns null
 * unless a subclass overrides it.
 */
using App.Engine.Model;

namespace App.Engine.Events
{
	public abstract class Command
	{
		public enum CommandKind
		{
			Primary,
			Secondary
		}

		public readonly string Label;

		protected Command(string label)
		{
			Label = label;
		}

		public virtual object Payload()
		{
			return null;
		}

		public abstract void Execute(CityModel city, CommandKind kind);
	}
}
