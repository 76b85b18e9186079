// Stand-in for the ArabicSupport package (not the real one; no Arabic shaping here): Fix returns the text in reverse character order, for a left-to-right renderer.
using System;
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str)
		{
			if (string.IsNullOrEmpty(str)) return str;
			// whole text elements, so surrogate pairs and combining marks stay in one piece
			TextElementEnumerator elements = StringInfo.GetTextElementEnumerator(str);
			StringBuilder reversed = new StringBuilder(str.Length);
			while (elements.MoveNext()) reversed.Insert(0, elements.GetTextElement());
			return reversed.ToString();
		}
	}
}
