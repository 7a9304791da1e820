// The engine, the framework and the game keep static state: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PetHotel.Tests
{
	using System;
	using System.IO;
	using System.Text;
	using PetHotel.Host;
	using UnityEngine;
	using Xunit;

	/// <summary>
	/// Starts the game the way the host does (scene built by the host's code, save folder of its own) and
	/// runs the host's typed commands, keeping what they and Debug.Log print.
	/// </summary>
	public sealed class Game
	{
		#region Fields

		private readonly StringBuilder output = new StringBuilder();

		private readonly Commands commands;

		#endregion

		#region Constructors

		/// <summary>
		/// Starts a new game with an empty save folder, or with the given one.
		/// </summary>
		/// <param name="saveFolder">A save folder to reuse, or null for a new one.</param>
		public Game(string saveFolder = null)
		{
			EngineHost.Reset();
			this.SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "pethotel-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(this.SaveFolder);
			EngineHost.DataPath = AppContext.BaseDirectory;
			EngineHost.PersistentDataPath = this.SaveFolder;
			EngineHost.Log = line => this.output.AppendLine(line);

			SceneBuilder.Build();
			Commands.Settle();
			this.commands = new Commands(new StringWriter(this.output));
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the save folder.
		/// </summary>
		public string SaveFolder { get; }

		/// <summary>
		/// Gets everything printed so far.
		/// </summary>
		public string Output
		{
			get { return this.output.ToString(); }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Runs host commands, one a line, and returns what they printed.
		/// </summary>
		/// <param name="lines">The commands.</param>
		/// <returns>The output of these commands.</returns>
		public string Run(params string[] lines)
		{
			int start = this.output.Length;
			foreach (string line in lines)
			{
				this.commands.Execute(line);
			}

			return this.output.ToString(start, this.output.Length - start);
		}

		/// <summary>
		/// Quits the way the host does at the end of its input.
		/// </summary>
		public void Quit()
		{
			EngineHost.Quit();
		}

		#endregion
	}
}
