/*
 * Holds one song's lyrics as two line lists, the original and the translation, paired by index.
 */
using System.Collections.Generic;

namespace MusicLearner
{
	public class Song
	{
		public List<string> OriginalLanguage { get; set; }
		public List<string> TranslationLanguage { get; set; }
	}
}
