// Part of the Rss.RssFeed stand-in (see RssFeed.cs): one <item> of a channel. Missing text
// elements read as empty strings, a missing date as DateTime.MinValue.
using System;

namespace Rss
{
	public class RssItem
	{
		public string Title { get; set; }
		public string Description { get; set; }
		public DateTime PubDate { get; set; }
	}
}
