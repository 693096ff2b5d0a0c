// Stand-in for the billing plug-in's resource loader, which is not part of the source: a text file
// among the engine's resources.
using System.IO;
using UnityEngine;

namespace App.Billing
{
	public class ConfigProvider : IResourceReader
	{
		public TextReader OpenReader(string path)
		{
			return new StringReader(((TextAsset)Resources.Load(path)).text);
		}
	}
}
