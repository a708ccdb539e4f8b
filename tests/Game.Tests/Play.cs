using System;
using System.IO;
using System.Reflection;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Starts the game through the host, with its saved data in a fresh folder.</summary>
	public static class Play
	{
		public static Session Start(string scene = "Splash", int? level = null, int? seed = null, int width = 1080, int height = 1920)
		{
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
			return new Session().Start(scene, level, seed, width, height);
		}

		/// <summary>A restart of the program on the same saved data.</summary>
		public static Session Restart(string scene = "Splash") => new Session().Start(scene);

		/// <summary>Reads an object's field by name, private ones too.</summary>
		public static object Get(object target, string name) => target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}
}
