/*
 * Hands out fixed resource strings one at a time in shuffled order, each wrapped in a resource
 * prefix and suffix. TweetManager.Get gives access to one shared Tweet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BELLERO;

namespace Pellera {
	class TweetManager {
		public static Tweet Get {
			get {
				return singleton;
			}
		}
		private static Tweet singleton = new Tweet();

		public TweetManager() {

		}
	}

	class Tweet {
		private List<string> texts = new List<string>();
		/// <summary>
		/// -1 means nothing has been returned yet, so the first Next call uses index 0.
		/// </summary>
		private int index = -1;

		public Tweet() {
			texts.Add(Properties.Resources.StringPellera0);
			texts.Add(Properties.Resources.StringPellera1);
			texts.Add(Properties.Resources.StringPellera2);
			texts.Add(Properties.Resources.StringPellera3);
			texts.Add(Properties.Resources.StringPellera4);
			texts.Add(Properties.Resources.StringPellera5);
			texts.Add(Properties.Resources.StringPellera6);
			texts.Add(Properties.Resources.StringPellera7);
			texts.Add(Properties.Resources.StringPellera8);

			Shuffle();
		}

		/// <summary>
		/// With nine texts, the ninth call uses index 8. The tenth call pushes index to 9, which
		/// reshuffles the list and starts again at 0.
		/// </summary>
		public string Next() {
			if (texts.Count == 0) {
				return "";
			}
			index++;
			if (index >= texts.Count) {
				Shuffle();
				index = 0;
			}

			StringBuilder builder = new StringBuilder();
			builder.Append(Properties.Resources.StringTweetPrefix);
			builder.Append(texts[index]);
			builder.Append(Properties.Resources.StringTweetPostfix);
			return builder.ToString();
		}

		/// <summary>
		/// Reorders the texts in place through CollUtil.Shuffle. Both the constructor and Next call
		/// it.
		/// </summary>
		public void Shuffle() {
			CollUtil.Shuffle(texts);
		}
	}
}
