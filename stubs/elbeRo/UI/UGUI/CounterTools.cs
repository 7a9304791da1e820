// Stand-in for the maker's framework (elbeRo): CounterTools, counting a number up over time for display.
using System;
using System.Collections;
using UnityEngine;

namespace elbeRo.UI.UGUI
{
	/// <summary>Counters for displayed numbers.</summary>
	public static class CounterTools
	{
		#region Methods
		public static Coroutine StartCountUpTime(int from, int to, float duration, float delay, Action<int> onStep)
		{
			return Coroutine.Create(CountUp(from, to, duration, delay, onStep));
		}

		private static IEnumerator CountUp(int from, int to, float duration, float delay, Action<int> onStep)
		{
			if (delay > 0f)
			{
				yield return new WaitForSeconds(delay);
			}

			int last = from;
			onStep(from);
			float elapsed = 0f;
			while (elapsed < duration)
			{
				yield return null;
				elapsed += Time.deltaTime;
				int value = Mathf.RoundToInt(Mathf.Lerp(from, to, elapsed / duration));
				if (value != last)
				{
					last = value;
					onStep(value);
				}
			}

			if (last != to)
			{
				onStep(to);
			}
		}
		#endregion
	}
}
