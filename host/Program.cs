/*
 * Parses option pairs and starts a session with the chosen scene, level, seed and screen size. It
 * then passes each line from standard input to the session until it quits or input ends.
 */
using System;
using System.Globalization;

namespace Host
{
	/// <summary>The start: dotnet run --project host [-- --level N] [--seed N] [--scene NAME] [--screen WxH], then commands on standard input.</summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int? level = null, seed = null;
			int width = 1080, height = 1920;
			string scene = "Splash";
			// Options are read in pairs, so a trailing option with no value is ignored.
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					// A level outside 1 to 11 falls through to the usage message and exit code 2.
					case "--level": level = int.Parse(args[i + 1], CultureInfo.InvariantCulture); if (level >= 1 && level <= 11) break; goto default;
					case "--seed": seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
					case "--scene": scene = args[i + 1]; break;
					case "--screen":
						// The value has the form WxH, such as 720x1280; a malformed part makes
						// int.Parse throw.
						var size = args[i + 1].Split('x');
						width = int.Parse(size[0], CultureInfo.InvariantCulture);
						height = int.Parse(size[1], CultureInfo.InvariantCulture);
						break;
					default: Console.Error.WriteLine("usage: [--level 1..11] [--seed N] [--scene NAME] [--screen WxH]"); return 2;
				}
			}
			var session = new Session(Console.WriteLine).Start(scene, level, seed, width, height);
			string line;
			while (!session.Quit && (line = Console.ReadLine()) != null) session.Do(line);
			return 0;
		}
	}
}
