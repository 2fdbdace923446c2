/*
 * Downloads XML documents from a remote web API over HTTP and maps them onto plain classes with
 * XmlSerializer. The outer static methods build a URL from a channel name or numeric id and pass
 * it to GetWebResult, which reads the whole response body into one string. The nested classes' Get
 * methods feed that string to a Deserialize method and return null when the body is null or empty.
 * Network and parse errors are not caught there and reach the caller as exceptions. Each
 * Deserialize creates its own XmlSerializer, so calls share no state and need no set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace ISBoxer_Toolkit
{
  public class JustinTV
  {
    #region Http helpers

    // Reference: http://msdn.microsoft.com/en-us/library/debx8sh9.aspx
    public static string GetWebResult(string http_uri)
    {
      // Assigned only inside the try; the catch always rethrows, so every path that reaches the
      // return has set it.
      string output;

      // The cast assumes WebRequest.Create chose an HTTP handler for the scheme; any other scheme
      // throws InvalidCastException here. GetResponse throws WebException for error status codes,
      // before the try is entered.
      HttpWebRequest web = (HttpWebRequest)WebRequest.Create(http_uri);
      HttpWebResponse response = (HttpWebResponse)web.GetResponse();

      // If reading the body fails, the catch closes the response before rethrowing, so the
      // connection is released. The bare throw keeps the original stack trace.
      try
      {
        using (System.IO.Stream stream = response.GetResponseStream())
        {
          // The body is decoded as UTF-8 whatever charset the server declares, and ReadToEnd
          // returns the full text, possibly empty but not null.
          using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
          {
            output = reader.ReadToEnd();
          }
        }
      }
      catch
      {
        response.Close();
        throw;
      }

      // The success path closes the response too, so it is released whether or not reading fails.
      response.Close();
      return output;
    }

    #endregion

    #region Static methods to retrieve data from Justin.Tv

    /// <summary>
    /// EscapeUriString percent-encodes characters such as spaces, so "my channel" becomes
    /// "my%20channel", but it leaves reserved characters such as '/' and '?' unchanged inside the
    /// path.
    /// </summary>
    public static string GetChannelInfo(string channel)
    {
      return GetWebResult("http://api.justin.tv/api/channel/show/" + Uri.EscapeUriString(channel) + ".xml");
    }

    public static string GetChannelClips(string channel)
    {
      return GetWebResult("http://api.justin.tv/api/channel/clips/" + Uri.EscapeUriString(channel) + ".xml");
    }

    public static string GetChannelEvents(string channel)
    {
      return GetWebResult("http://api.justin.tv/api/channel/events/" + Uri.EscapeUriString(channel) + ".xml");
    }

    public static string GetChannelEmbed(string channel)
    {
      return GetWebResult("http://api.justin.tv/api/channel/embed/" + Uri.EscapeUriString(channel) + ".xml");
    }

    /// <summary>
    /// Builds the same URL that GetChannelEmbed fetches, but returns it without any network call.
    /// </summary>
    public static string GetChannelEmbedURI(string channel)
    {
      return "http://api.justin.tv/api/channel/embed/" + Uri.EscapeUriString(channel) + ".xml";
    }

    /// <summary>
    /// The uint is appended through its decimal ToString, so id 42 gives the path
    /// "clip/show/42.xml".
    /// </summary>
    public static string GetClipInfo(uint id)
    {
      return GetWebResult("http://api.justin.tv/api/clip/show/" + id + ".xml");
    }

    public static string GetEventInfo(uint id)
    {
      return GetWebResult("http://api.justin.tv/api/event/show/" + id + ".xml");
    }

    public static string GetClipEmbed(uint id)
    {
      return GetWebResult("http://api.justin.tv/api/clip/embed/" + id + ".xml");
    }

    /// <summary>
    /// Returns the URL that GetClipEmbed would download, without fetching it.
    /// </summary>
    public static string GetClipEmbedURI(uint id)
    {
      return "http://api.justin.tv/api/clip/embed/" + id + ".xml";
    }

    /// <summary>
    /// Unlike the other channel lookups, the channel goes into a query value rather than a path
    /// segment and is appended as given.
    /// </summary>
    public static string GetStreamInfo(string channel)
    {
      return GetWebResult("http://api.justin.tv/api/stream/list.xml?channel=" + channel);
    }

    #endregion

    #region Objects from Justin.Tv

    [XmlType("channels")]
    public class Channels
    {
      /// <summary>
      /// Marking the list with XmlElement makes each &lt;channel&gt; child a list item directly
      /// under the parent, with no wrapping array element.
      /// </summary>
      [XmlElement(ElementName = "channel", Type = typeof(Channel))]
      public List<Channel> channels { get; set; }
    }

    [XmlType("clips")]
    public class Clips
    {
      [XmlElement(ElementName = "clip", Type = typeof(Clip))]
      public List<Clip> clips { get; set; }

      /// <summary>
      /// Chains the outer GetChannelClips download with Deserialize below and returns null when the
      /// body is null or empty.
      /// </summary>
      public static Clips GetChannelClips(string channel)
      {
        string xml = JustinTV.GetChannelClips(channel);
        if (String.IsNullOrEmpty(xml))
          return null;
        return Deserialize(xml);
      }

      public static Clips Deserialize(string xml)
      {
        // A new serializer is built on every call, so nothing is cached between calls.
        XmlSerializer mySerializer = new XmlSerializer(typeof(Clips));
        using (TextReader tr = new StringReader(xml))
        {
          return (Clips)mySerializer.Deserialize(tr);
        }
      }

    }

    [XmlType("streams")]
    public class Streams
    {
      [XmlElement(ElementName = "stream", Type = typeof(Stream))]
      public List<Stream> streams { get; set; }

      /// <summary>
      /// Same download-then-parse chain as Clips, using the stream list endpoint filtered by
      /// channel.
      /// </summary>
      public static Streams GetStreams(string channel)
      {
        string xml = JustinTV.GetStreamInfo(channel);
        if (String.IsNullOrEmpty(xml))
          return null;
        return Deserialize(xml);
      }

      public static Streams Deserialize(string xml)
      {
        XmlSerializer mySerializer = new XmlSerializer(typeof(Streams));
        using (TextReader tr = new StringReader(xml))
        {
          return (Streams)mySerializer.Deserialize(tr);
        }
      }
    }

    [XmlType("events")]
    public class Events
    {
      [XmlElement(ElementName = "event", Type = typeof(Event))]
      public List<Event> events { get; set; }
    }

    [XmlType("channel")]
    public class Channel
    {
      /// <summary>
      /// Public fields map to child elements of the same name. For uint fields, empty or
      /// non-numeric text makes Deserialize throw InvalidOperationException.
      /// </summary>
      public string category;
      public uint id;
      public string login;
      public string subcategory;
      public string title;
      public string status;
      public string tags;
      public string producer;
      public string category_title;
      public string subcategory_title;
      public string language;
      public string timezone;
      public string channel_url;
      public string mature;
      public string image_url_huge;
      public string image_url_large;
      public string image_url_medium;
      public string image_url_small;
      public string image_url_tiny;
      public string screencap_url_huge;
      public string screencap_url_large;
      public string screencap_url_medium;
      public string screencap_url_small;
      public string screencap_url_tiny;
      public string embed_enabled;
      public uint views_count;
      public string anonymous_chatters_allowed;
      public string about;
      public string description;
      public string channel_text_color;
      public string channel_link_color;
      public string channel_column_color;
      public string channel_background_color;
      public string channel_background_image_url;
      public string channel_header_image_url;

      /// <summary>
      /// Returns null only for a null or empty body; malformed XML throws from Deserialize.
      /// </summary>
      public static Channel Get(string channel)
      {
        string xml = JustinTV.GetChannelInfo(channel);
        if (String.IsNullOrEmpty(xml))
          return null;
        return Deserialize(xml);
      }

      public static Channel Deserialize(string xml)
      {
        XmlSerializer mySerializer = new XmlSerializer(typeof(Channel));
        using (TextReader tr = new StringReader(xml))
        {
          return (Channel)mySerializer.Deserialize(tr);
        }
      }
    }

    [XmlType("clip")]
    public class Clip
    {
      public string category;
      public string created_on;
      public string description;
      public uint id;
      public uint length;
      public string start_time;
      public string tags;
      public string title;
      public uint channel_id;
      public string category_title;
      public string page_url;
      public string video_file_url;
      public string embed_code;
      public string image_url_huge;
      public string image_url_large;
      public string image_url_medium;
      public string image_url_small;
      /// <summary>
      /// Filled from a nested &lt;channel&gt; element using the same field mapping as the top-level
      /// Channel.
      /// </summary>
      public Channel channel;

      public static Clip Get(uint id)
      {
        string xml = JustinTV.GetClipInfo(id);
        if (String.IsNullOrEmpty(xml))
          return null;
        return Deserialize(xml);
      }

      public static Clip Deserialize(string xml)
      {
        XmlSerializer mySerializer = new XmlSerializer(typeof(Clip));
        using (TextReader tr = new StringReader(xml))
        {
          return (Clip)mySerializer.Deserialize(tr);
        }
      }
    }

    [XmlType("stream")]
    public class Stream
    {
      /// <summary>
      /// The type attributes in these sample elements have no matching member, so the serializer
      /// skips them.
      /// </summary>
      public string subcategory;                  // <subcategory type="string">legends-of-norrath</subcategory>            
      public uint id;                            // <id type="integer">33472711</id>                                       
      public string category;                     // <category type="string">games</category>                              
      public string title;                        // <title type="string">Level 60 Mage grinding path of discovery. </title>
      public uint video_height;                  // <video_height type="integer">396</video_height>                        
      public string embed_enabled;                // <embed_enabled type="boolean">true</embed_enabled>                     
      public string up_time;                      // <up_time type="string">11:50:41</up_time>                              
      public uint embed_count;                   // <embed_count type="integer">1</embed_count>                            
      public string video_codec;                  // <video_codec type="string">unknown</video_codec>                       
      public string directory_hidden;             // <directory_hidden type="boolean">false</directory_hidden>              
      public uint video_width;                   // <video_width type="integer">576</video_width>                          
      /// <summary>
      /// Floating-point text is parsed culture-independently, so "1.33" reads the same under any
      /// locale.
      /// </summary>
      public double embed_ratio;                  // <embed_ratio type="float">1.33</embed_ratio>                           
      public string name;                         // <name type="string">live_1015000_180803177</name>                      
      public string language;                     // <language type="string">en</language>                                  
      public uint stream_count;                  // <stream_count type="integer">1</stream_count>                          
      public double video_bitrate;                // <video_bitrate type="float">0.0</video_bitrate>                        
      public Channel channel;
      /// <summary>
      /// Kept as a string; the sample's "2011-06-02 04:41:25 UTC" form is not xs:dateTime, so a
      /// DateTime field would not parse it.
      /// </summary>
      public string updated_on;                 // <updated_on type="datetime">2011-06-02 04:41:25 UTC</updated_on>

      /// <summary>
      /// The endpoint returns a list, so the body is parsed as Streams rather than with this
      /// class's Deserialize. The first entry is returned, and null comes back for an empty body, a
      /// missing list or an empty list.
      /// </summary>
      public static Stream Get(string channel)
      {
        string xml = JustinTV.GetStreamInfo(channel);
        if (String.IsNullOrEmpty(xml))
          return null;
        Streams streams = Streams.Deserialize(xml);
        if (streams != null && streams.streams != null && streams.streams.Count > 0)
          return streams.streams[0];
        return null;
      }

      /// <summary>
      /// Expects a single stream element as the document root, not the list that Get downloads.
      /// </summary>
      public static Stream Deserialize(string xml)
      {
        XmlSerializer mySerializer = new XmlSerializer(typeof(Stream));
        using (TextReader tr = new StringReader(xml))
        {
          return (Stream)mySerializer.Deserialize(tr);
        }
      }
    }

    [XmlType("event")]
    public class Event
    {
      public uint channel_id;
      public string description;
      public uint id;
      public uint length;
      public string start_time;
      public string tags;
      public string title;
      public Channel channel;

      /// <summary>
      /// Same pattern as Clip.Get: fetch by numeric id, return null on an empty body, otherwise
      /// parse a single event.
      /// </summary>
      public static Event Get(uint id)
      {
        string xml = JustinTV.GetEventInfo(id);
        if (String.IsNullOrEmpty(xml))
          return null;
        return Deserialize(xml);
      }

      public static Event Deserialize(string xml)
      {
        XmlSerializer mySerializer = new XmlSerializer(typeof(Event));
        using (TextReader tr = new StringReader(xml))
        {
          return (Event)mySerializer.Deserialize(tr);
        }
      }
    }

    #endregion
  }


}
