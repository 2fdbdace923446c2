// Stand-in for the RSS reading library the program calls as Rss.RssFeed (an RSS.NET-style API),
// which is not available here. Only what RSSWatcher.cs uses: RssFeed.Read(url, stream) and
// feed.Channels[i].Items with Title, Description and PubDate. The document is parsed with the
// framework's XDocument (RSS 2.0: <rss><channel><item>).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Rss
{
	public class RssFeed
	{
		public RssFeed()
		{
			Channels = new List<RssChannel>();
		}

		public List<RssChannel> Channels { get; private set; }

		/// <summary>
		/// Reads an RSS document from the stream. url names where it came from and is not used to
		/// fetch anything.
		/// </summary>
		public static RssFeed Read(string url, Stream stream)
		{
			RssFeed feed = new RssFeed();
			XDocument doc = XDocument.Load(stream);
			foreach (XElement channel in doc.Root.Elements("channel"))
			{
				RssChannel c = new RssChannel();
				foreach (XElement item in channel.Elements("item"))
				{
					RssItem i = new RssItem();
					i.Title = Text(item, "title");
					i.Description = Text(item, "description");
					i.PubDate = Date(Text(item, "pubDate"));
					c.Items.Add(i);
				}
				feed.Channels.Add(c);
			}
			return feed;
		}

		static string Text(XElement parent, string name)
		{
			XElement e = parent.Element(name);
			return e == null ? string.Empty : e.Value;
		}

		/// <summary>
		/// RFC 822 dates ("Tue, 10 Jun 2003 04:00:00 GMT" or "... +0000"); DateTime.MinValue when
		/// absent or unreadable.
		/// </summary>
		static DateTime Date(string s)
		{
			if (string.IsNullOrEmpty(s))
				return DateTime.MinValue;
			s = s.Trim();
			if (s.EndsWith(" GMT") || s.EndsWith(" UT") || s.EndsWith(" Z"))
				s = s.Substring(0, s.LastIndexOf(' ')) + " +00:00";
			else if (s.Length > 5 && (s[s.Length - 5] == '+' || s[s.Length - 5] == '-'))
				s = s.Insert(s.Length - 2, ":");
			DateTimeOffset dto;
			string[] formats = { "ddd, d MMM yyyy HH:mm:ss zzz", "d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm zzz", "d MMM yyyy HH:mm zzz" };
			if (DateTimeOffset.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dto))
				return dto.LocalDateTime;
			DateTime dt;
			if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt))
				return dt;
			return DateTime.MinValue;
		}
	}
}
