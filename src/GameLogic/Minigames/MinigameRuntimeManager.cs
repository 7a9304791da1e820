using System;
using System.Collections.Generic;
using elbeRo.UI.Menu;
using UnityEngine;


namespace PetHotel.GameLogic.Minigames
{
	/// <summary>
	/// Runs the minigames as a stack: the enclosure minigame at the bottom, an animal's own
	/// minigame on top of it. Only the top one (Current) is updated, and its menu is the one shown.
	/// </summary>
	public static class MinigameRuntimeManager
	{

		#region Constants
		/// <summary>The menu shown again when the last minigame stops.</summary>
		private const string DefaultMenuName = "HUD";
		#endregion


		#region Variables
		/// <summary>The running minigames, the current one last.</summary>
		private static List<MinigameRuntime> runtimes = new List<MinigameRuntime>();

		/// <summary>The hidden scene object that updates the current minigame every frame.</summary>
		private static Updater updater;
		#endregion


		#region Events
		/// <summary>Raised after a minigame was started.</summary>
		public static event Action<MinigameRuntime> OnMinigameStarted;

		/// <summary>Raised after a minigame was stopped.</summary>
		public static event Action<MinigameRuntime> OnMinigameStopped;
		#endregion


		#region Properties
		/// <summary>Gets the minigame on top, or null when none runs.</summary>
		/// <value>The current minigame.</value>
		public static MinigameRuntime Current
		{
			get { return runtimes.Count > 0 ? runtimes[runtimes.Count - 1] : null; }
		}
		#endregion


		#region Methods
		/// <summary>
		/// Starts a minigame on top of the running ones: it becomes Current first, then its menu is
		/// shown and then its statemachine starts, so the menu finds it when it is enabled and sees
		/// the first state entered.
		/// </summary>
		/// <param name="settings">The minigame.</param>
		/// <param name="target">The object it is played on.</param>
		/// <returns>The runtime, or null without settings or while the same minigame runs.</returns>
		public static MinigameRuntime StartMinigame(MinigameSettings settings, object target)
		{
			if (!settings)
			{
				return null;
			}

			// A runtime runs on its controller asset, so one minigame cannot run twice at once.
			if (runtimes.Exists(r => r.Settings == settings))
			{
				Debug.LogWarning("Minigame " + settings.name + " is already running");
				return null;
			}

			if (!updater)
			{
				updater = new GameObject("MinigameRuntimeManager").AddComponent<Updater>();
			}

			MinigameRuntime runtime = new MinigameRuntime(settings, target);
			runtimes.Add(runtime);
			ShowMenu(runtime);
			runtime.Start();

			if (OnMinigameStarted != null)
			{
				OnMinigameStarted(runtime);
			}

			return runtime;
		}

		/// <summary>
		/// Stops a minigame and every minigame above it. Each one's menu is hidden while it is still
		/// Current, then it is taken off the stack and disposed; at the end the menu of the new
		/// Current, or the HUD, is shown.
		/// </summary>
		/// <param name="runtime">The minigame.</param>
		public static void StopMinigame(MinigameRuntime runtime)
		{
			if (!runtimes.Contains(runtime))
			{
				return;
			}

			while (runtimes.Contains(runtime))
			{
				Pop();
			}

			if (Current)
			{
				ShowMenu(Current);
			}
			else if (MenuManager.Instance)
			{
				MenuManager.Instance.ActivateMenu(DefaultMenuName);
			}
		}

		/// <summary>
		/// Stops every minigame (top first) and shows no menu instead; used when the player shuts
		/// down.
		/// </summary>
		public static void StopAllMinigames()
		{
			while (runtimes.Count > 0)
			{
				Pop();
			}
		}

		/// <summary>
		/// Hides the top minigame's menu, takes it off the stack, disposes it and raises
		/// OnMinigameStopped.
		/// </summary>
		private static void Pop()
		{
			MinigameRuntime runtime = Current;

			if (MenuManager.Instance && !string.IsNullOrEmpty(runtime.Settings.MenuName))
			{
				MenuManager.Instance.DeactivateMenuImmediately(runtime.Settings.MenuName);
			}

			runtimes.RemoveAt(runtimes.Count - 1);
			runtime.Dispose();

			if (OnMinigameStopped != null)
			{
				OnMinigameStopped(runtime);
			}
		}

		/// <summary>Shows the menu of a minigame.</summary>
		/// <param name="runtime">The minigame.</param>
		private static void ShowMenu(MinigameRuntime runtime)
		{
			if (MenuManager.Instance && !string.IsNullOrEmpty(runtime.Settings.MenuName))
			{
				MenuManager.Instance.ActivateMenu(runtime.Settings.MenuName);
			}
		}
		#endregion


		#region Nested classes
		/// <summary>Updates the current minigame once per frame.</summary>
		private sealed class Updater : MonoBehaviour
		{
			/// <summary>Advances the current minigame.</summary>
			private void Update()
			{
				MinigameRuntime runtime = Current;
				if (runtime)
				{
					runtime.Update();
				}
			}
		}
		#endregion

	}

}
