using System;
using System.Globalization;

namespace Host
{
	/// <summary>The start: dotnet run --project host [-- --level N] [--seed N] [--scene NAME], then commands on standard input.</summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int? level = null, seed = null;
			string scene = "Splash";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--level": level = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
					case "--seed": seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
					case "--scene": scene = args[i + 1]; break;
					default: Console.Error.WriteLine("usage: [--level N] [--seed N] [--scene NAME]"); return 2;
				}
			}
			var session = new Session(Console.WriteLine).Start(scene, level, seed);
			string line;
			while (!session.Quit && (line = Console.ReadLine()) != null) session.Do(line);
			return 0;
		}
	}
}
