// Stand-in for the billing plug-in's engine helper, which is not part of the source: what the
// device is, coroutines on the billing host object, and work handed back to the main thread (run
// on the next frame).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace App.Billing
{
	public class UnityUtil : MonoBehaviour, IDeviceInfo
	{
		private readonly List<Action> pending = new List<Action>();

		public RuntimePlatform Platform
		{
			get { return Application.platform; }
		}

		public bool IsEditor
		{
			get { return false; }
		}

		public string Model
		{
			get { return Application.platform.ToString(); }
		}

		public DateTime Timestamp
		{
			get { return DateTime.UtcNow; }
		}

		public string OperatingSystem
		{
			get { return Environment.OSVersion.ToString(); }
		}

		public string Version
		{
			get { return Application.version; }
		}

		public DeviceType DeviceKind
		{
			get { return DeviceType.Desktop; }
		}

		public string Manufacturer
		{
			get { return string.Empty; }
		}

		public T[] GetItems<T>() where T : class
		{
			return new T[0];
		}

		public string GetIdentifier()
		{
			return Environment.MachineName;
		}

		object IDeviceInfo.StartCoroutine(IEnumerator routine)
		{
			return this.StartCoroutine(routine);
		}

		/// <summary>
		/// A wait of the given number of seconds, for a coroutine to yield.
		/// </summary>
		public object GetWaitForSeconds(int index)
		{
			return new WaitForSeconds(index);
		}

		public void RunCoroutineAfter(IEnumerator routine, int delay)
		{
			this.StartCoroutine(this.After(routine, delay));
		}

		public void OnReady(Action callback)
		{
			lock (this.pending)
			{
				this.pending.Add(callback);
			}
		}

		public void OnError(Action callback)
		{
			this.OnReady(callback);
		}

		private IEnumerator After(IEnumerator routine, int delay)
		{
			yield return new WaitForSeconds(delay);
			yield return routine;
		}

		private void Update()
		{
			Action[] due;
			lock (this.pending)
			{
				due = this.pending.ToArray();
				this.pending.Clear();
			}
			foreach (Action action in due)
			{
				action();
			}
		}
	}
}
