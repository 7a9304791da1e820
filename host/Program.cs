namespace PetHotel.Host
{
	using System;
	using System.IO;
	using UnityEngine;

	/// <summary>
	/// The start of the game: plays Unity's part. Points the data and save paths, builds the scene, then runs
	/// frames and reads one command a line from standard input until its end or <c>quit</c>.
	/// </summary>
	public static class Program
	{
		#region Public methods

		/// <summary>Runs the game.</summary>
		/// <param name="args">Optional <c>--save DIR</c> (default ./save).</param>
		/// <returns>The exit code.</returns>
		public static int Main(string[] args)
		{
			string save = "save";
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--save" && i + 1 < args.Length)
				{
					save = args[++i];
				}
				else
				{
					Console.Error.WriteLine("usage: dotnet run --project host [-- --save DIR]");
					return 2;
				}
			}

			// The game's Resources/ lie beside this program (copied through the project reference).
			EngineHost.DataPath = AppContext.BaseDirectory;
			EngineHost.PersistentDataPath = Path.GetFullPath(save);
			Directory.CreateDirectory(EngineHost.PersistentDataPath);

			Commands commands = new Commands(Console.Out);
			Report(() =>
			{
				SceneBuilder.Build();
				Commands.Settle();
			});

			string line;
			bool running = true;
			while (running && (line = Console.ReadLine()) != null)
			{
				// Piped input is echoed, so that the output reads as a transcript.
				if (Console.IsInputRedirected && line.Trim().Length > 0)
				{
					Console.WriteLine("> " + line.Trim());
				}

				Report(() => running = commands.Execute(line));
			}

			// Saving on quit happens here.
			Report(EngineHost.Quit);
			return 0;
		}

		#endregion

		#region Private methods

		/// <summary>Runs an action; like Unity, a fault in game code is reported and the game goes on.</summary>
		/// <param name="action">The action.</param>
		private static void Report(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.WriteLine("exception: " + e);
			}
		}

		#endregion
	}
}
