// Part of the Rss.RssFeed stand-in (see RssFeed.cs): one <channel> of a feed.
using System.Collections.Generic;

namespace Rss
{
	public class RssChannel
	{
		public RssChannel()
		{
			Items = new List<RssItem>();
		}

		public List<RssItem> Items { get; private set; }
	}
}
