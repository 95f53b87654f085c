// Stand-in for Crosstales Bad Word Filter, Crosstales.BWF.Manager.BadWordManager (it is not to be had
// here): a text is bad when it contains, in any case, a word of a short list.
using System;

namespace Crosstales.BWF.Manager
{
	public static class BadWordManager
	{
		static readonly string[] BadWords = { "damn", "shit", "fuck", "bitch", "bastard" };

		public static bool Contains(string text, params string[] sourceNames)
		{
			if (string.IsNullOrEmpty(text))
				return false;
			foreach (string word in BadWords)
			{
				if (text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
					return true;
			}
			return false;
		}
	}
}
