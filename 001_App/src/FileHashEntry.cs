/*
 * Defines the name-and-expected-hash record used by the integrity check. It also holds three token
 * values that are read once from ResourceKeys accessors when TokenStore is first used.
 */
using System;
using static Assets.ResourceKeys;

namespace App
{
	internal class FileHashEntry
	{
		public string FileName { get; set; }

		public string Hash { get; set; }

		public FileHashEntry(string path, string hash)
		{
			this.FileName = path;
			this.Hash = hash;
		}

		/// <summary>
		/// Compares against a plain string, not another FileHashEntry, so any other type throws
		/// InvalidCastException. Equality is an ordinal match on FileName, consistent with
		/// GetHashCode.
		/// </summary>
		public override bool Equals(object obj)
		{
			string text = (string)obj;
			return text != null && this.FileName.Equals(text, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return StringComparer.Ordinal.GetHashCode(this.FileName);
		}

	}

	public static class TokenStore
	{
		public static readonly string PrimaryToken = hQ();

		public static readonly string SecondaryToken = hq();

		public static readonly string TertiaryToken = hR();
	}
}
