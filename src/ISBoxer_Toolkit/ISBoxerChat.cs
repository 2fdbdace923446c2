/*
 * Deserializes the chat channel list that RSSWatcher.RssFeeds holds as XML text under
 * "channels.xml" into Channels, Channel and Member objects. Get reads the text and passes it to
 * Deserialize, and FindChannel then looks up a channel by name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace ISBoxer_Toolkit
	{
	public class ISBoxerChat
		{
		public ISBoxerChat()
			{
			}

		[XmlType("Channels")]
		public class Channels
			{
			[XmlAttribute]
			public UInt32 Timestamp;
			[XmlElement(typeof(Channel), ElementName = "Channel")]
			public List<Channel> channels;

			/// <summary>
			/// Returns the first channel whose name matches, ignoring case under the invariant
			/// culture, so "general" finds "General". Returns null when nothing was deserialized
			/// into the list or no name matches.
			/// </summary>
			public Channel FindChannel(string name)
				{
				if(channels == null)
					return null;
				foreach(Channel c in channels)
					if(name.Equals(c.name, StringComparison.InvariantCultureIgnoreCase))
						return c;
				return null;
				}
			public static Channels Get()
				{
				string channels;
				// A missing key leaves channels null, so an unfetched feed and an empty feed both
				// give null rather than an exception.
				RSSWatcher.RssFeeds.TryGetValue("channels.xml", out channels);

				if(string.IsNullOrEmpty(channels))
					return null;
				return Channels.Deserialize(channels);
				}
			public static Channels Deserialize(string xml)
				{
				XmlSerializer serializer = new XmlSerializer(typeof(Channels));
				// DTDs are ignored and no resolver is set, so parsing loads no external entities.
				XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
				using(TextReader reader = new StringReader(xml))
				using(XmlReader xmlReader = XmlReader.Create(reader, settings))
				{
					return (Channels)serializer.Deserialize(xmlReader);
				}			
				}
			}

		[XmlType("Channel")]
		public class Channel
			{
			[XmlAttribute]
			public string name;
			[XmlAttribute]
			public string url;
			public string Topic;
			[XmlElement(typeof(Member), ElementName = "Member")]
			public List<Member> members;
			}

		[XmlType("Member")]
		public class Member
			{
			[XmlAttribute]
			public string name;
			[XmlAttribute]
			public UInt32 joined;
			[XmlAttribute]
			public string rank;
			[XmlAttribute]
			public UInt32 last;
			}
		}
	}
