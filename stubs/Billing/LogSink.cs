// Stand-in for the billing plug-in's logger, which is not part of the source: the engine's log.
using UnityEngine;

namespace App.Billing
{
	public class LogSink : ILogger
	{
		public string Prefix { get; set; }

		public void Log(string message)
		{
			Debug.Log(this.Prefix + message);
		}

		public void LogFormat(string format, params object[] formatArgs)
		{
			this.Log(string.Format(format, formatArgs));
		}

		public void LogWarning(string format, params object[] formatArgs)
		{
			this.Log(string.Format(format, formatArgs));
		}

		public void LogError(string format, params object[] formatArgs)
		{
			Debug.LogError(this.Prefix + string.Format(format, formatArgs));
		}
	}
}
