/*
 * Case-insensitive prefix test: a matches b when b starts with a and a meets the minimum length.
 */
using System;

namespace HardwareAbstractionLayer.Test
{
	public static class StringExtensions
	{
		public static bool Matches(this string a, string b, params int[] lengths)
		{
			if (lengths.Length == 0 && a.Length < 1)
				return false;
			if (lengths.Length > 0 && a.Length < lengths[0])
				return false;

			return b.StartsWith(a, StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
