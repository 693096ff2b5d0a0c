/*
 * A fixed 720×1280 size; float division gives an AspectRatio of 0.5625, and Scale is 100.
 */
namespace App.Engine.Events
{
	public static class DisplayConfig
	{
		public static readonly int Width = 720;

		public static readonly int Height = 1280;

		public static readonly float AspectRatio = (float)Width / Height;

		public static readonly int Scale = 100;
	}
}
