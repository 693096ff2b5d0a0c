// Stand-in for the billing plug-in's storage, which is not part of the source: the engine's
// PlayerPrefs.
using UnityEngine;

namespace App.Billing
{
	public class StorageDriver : IKeyValueStore
	{
		public int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}
	}
}
