/*
 * Keeps a count per string key in one static dictionary shared by all these methods. Increment
 * adds an absent key at 1 or raises an existing one, Decrement lowers only keys already present,
 * and a key counts as active while its count is above zero.
 */
using System.Collections.Generic;
using System.Text;

namespace App.Licensing.Core
{
	internal static class UsageCounter
	{
		internal static int EntryCount()
		{
			return UsageCounter.counts.Count;
		}

		internal static string GetActiveKeys()
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (KeyValuePair<string, int> keyValuePair in UsageCounter.counts)
			{
				if (keyValuePair.Value > 0)
				{
					stringBuilder.AppendLine(keyValuePair.Key);
				}
			}
			return stringBuilder.ToString();
		}

		internal static void Reset()
		{
			UsageCounter.counts.Clear();
		}

		internal static int ActiveCount()
		{
			int num = 0;
			foreach (int num2 in UsageCounter.counts.Values)
			{
				if (num2 > 0)
				{
					num++;
				}
			}
			return num;
		}

		internal static void Increment(string key)
		{
			if (UsageCounter.counts.ContainsKey(key))
			{
				int num;
				if (UsageCounter.counts.TryGetValue(key, out num))
				{
					UsageCounter.counts[key] = num + 1;
					return;
				}
			}
			else
			{
				UsageCounter.counts.Add(key, 1);
			}
		}

		internal static void Decrement(string key)
		{
			int num;
			if (UsageCounter.counts.ContainsKey(key) && UsageCounter.counts.TryGetValue(key, out num))
			{
				// A key stays in the dictionary at zero or below, so one Increment then two
				// Decrements leaves -1; this makes EntryCount exceed ActiveCount.
				UsageCounter.counts[key] = num - 1;
			}
		}

		private static Dictionary<string, int> counts = new Dictionary<string, int>();
	}
}
