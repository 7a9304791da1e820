namespace PetHotel.Host
{
	using System;
	using System.Globalization;
	using System.IO;
	using UnityEngine;

	/// <summary>
	/// Runs the typed commands of the host, one line at a time: <c>click PATH</c>, <c>drag PATH TARGET [SECONDS]</c>,
	/// <c>key NAME</c>, <c>wait SECONDS</c>, <c>show</c> and <c>quit</c>; a line starting with <c>#</c> is ignored.
	/// </summary>
	public sealed class Commands
	{
		#region Fields

		/// <summary>Frames run after a command so that its effects settle.</summary>
		public const int SettleFrames = 10;

		/// <summary>Where the command results go.</summary>
		private readonly TextWriter output;

		#endregion

		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="Commands"/> class.</summary>
		/// <param name="output">Where the command results go.</param>
		public Commands(TextWriter output)
		{
			this.output = output;
		}

		#endregion

		#region Public methods

		/// <summary>Runs one command line.</summary>
		/// <param name="line">The line.</param>
		/// <returns>False once the line asks to quit, otherwise true.</returns>
		public bool Execute(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
			{
				return true;
			}

			string[] words = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
			string command = words[0].ToLowerInvariant();
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			switch (command)
			{
				case "quit":
					return false;
				case "show":
					ScenePrinter.Print(this.output);
					return true;
				case "click":
					this.Click(argument);
					return true;
				case "drag":
					this.Drag(argument);
					return true;
				case "key":
					this.Key(argument);
					return true;
				case "wait":
					this.Wait(argument);
					return true;
				default:
					this.output.WriteLine("unknown command '" + command + "' (commands: click PATH, drag PATH TARGET [SECONDS], key NAME, wait SECONDS, show, quit)");
					return true;
			}
		}

		/// <summary>Runs the frames that let a command's effects settle.</summary>
		public static void Settle()
		{
			for (int i = 0; i < SettleFrames; i++)
			{
				EngineHost.Step();
			}
		}

		#endregion

		#region Private methods

		/// <summary>A pointer click on the object at the path.</summary>
		/// <param name="path">The path.</param>
		private void Click(string path)
		{
			GameObject target;
			if (ScenePath.TryFind(path, this.output, out target) && !this.IsBlocked(path, target))
			{
				EngineHost.Click(target);
				Settle();
			}
		}

		/// <summary>
		/// Drags the object at the first path and drops it over the object at the second path, after holding it
		/// there for the seconds given as a third argument, if any.
		/// </summary>
		/// <param name="arguments">The two paths and the optional seconds.</param>
		private void Drag(string arguments)
		{
			string[] paths = arguments.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			float hold = 0f;
			if ((paths.Length != 2 && paths.Length != 3) || (paths.Length == 3 && (!float.TryParse(paths[2], NumberStyles.Float, CultureInfo.InvariantCulture, out hold) || hold < 0)))
			{
				this.output.WriteLine("usage: drag PATH TARGET [SECONDS]");
				return;
			}

			GameObject item;
			GameObject target;
			if (ScenePath.TryFind(paths[0], this.output, out item) && ScenePath.TryFind(paths[1], this.output, out target)
				&& !this.IsBlocked(paths[0], item) && !this.IsBlocked(paths[1], target))
			{
				EngineHost.Drag(item, target, hold);
				Settle();
			}
		}

		/// <summary>
		/// Prints one line if a shown dialog or the shutter catches the pointer aimed at the object.
		/// </summary>
		/// <param name="path">The path as given.</param>
		/// <param name="target">The object.</param>
		/// <returns>True if the pointer does not reach the object.</returns>
		private bool IsBlocked(string path, GameObject target)
		{
			Transform blocker = PointerBlocker.Find();
			if (PointerBlocker.Blocks(blocker, target.transform))
			{
				this.output.WriteLine("blocked: " + path + " is under " + blocker.name);
				return true;
			}

			return false;
		}

		/// <summary>Presses a key for the next frame.</summary>
		/// <param name="name">The key name, e.g. escape.</param>
		private void Key(string name)
		{
			KeyCode key;
			if (name.Length == 0 || !Enum.TryParse(name, true, out key) || int.TryParse(name, out _))
			{
				this.output.WriteLine("unknown key '" + name + "'");
				return;
			}

			EngineHost.PressKey(key);
			Settle();
		}

		/// <summary>Runs frames for that much simulated time.</summary>
		/// <param name="value">The seconds.</param>
		private void Wait(string value)
		{
			float seconds;
			if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
			{
				this.output.WriteLine("usage: wait SECONDS");
				return;
			}

			EngineHost.Run(seconds);
		}

		#endregion
	}
}
