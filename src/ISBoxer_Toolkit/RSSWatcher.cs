/*
 * Keeps a rotating status-bar message fed by a list of periodic checks, most of which read
 * RSS/Atom text from a single zip downloaded over HTTP. InitFeeds builds the list of WatcherFeed
 * entries, and each CheckFeed call walks that list from where the last call stopped until one
 * entry pushes a message to Program.MainForm. The first entry refreshes the shared RssFeeds
 * dictionary from the zip, and the forum, blog, stream, Twitter, reddit and release checks parse
 * one dictionary entry each. The chat checks instead query ISBoxerChat.Channels and share a cached
 * channel list between them. InitFeeds must run before CheckFeed, or CheckFeed does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ISBoxer_Toolkit {
    class RSSWatcher {
        /// <summary>
        /// Path of the temp file that receives the downloaded zip; it is created on the first
        /// download and reused by every later download.
        /// </summary>
        public static string ZipTempFile = null;
        /// <summary>
        /// Copies input to output in 8 KB chunks until Read returns 0, writing only the len bytes
        /// actually read on each pass.
        /// </summary>
        public static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            byte[] buffer = new byte[8 * 1024];
            int len;
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, len);
            }
        }
        /// <summary>
        /// Downloads the aggregate zip into ZipTempFile, then loads each entry's UTF-8 text into
        /// RssFeeds, keyed by the entry's file name.
        /// </summary>
        public static void DownloadFeedsZip() {
            if (string.IsNullOrEmpty(ZipTempFile)) {
                // GetTempFileName creates an empty file, so the FileMode.Truncate open below can
                // succeed; Truncate throws if the file does not exist.
                ZipTempFile = System.IO.Path.GetTempFileName();
            }
            var webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://multibox.example/feeds/aggregate.zip");
            var webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
            try {
                using (var stream = webResponse.GetResponseStream()) {
                    // Truncate empties the previous download, so a shorter zip leaves no stale
                    // bytes behind.
                    using (var fileStream = new System.IO.FileStream(ZipTempFile, System.IO.FileMode.Truncate)) {
                        CopyStream(stream, fileStream);
                    }
                }
            }
            catch {
                //don't leave the connection open when we abort...
                webResponse.Close();
                // The exception propagates through RefreshDownload to WatcherFeed.Update and on to
                // CheckFeed's caller.
                throw;
            }
            using (var zip = System.IO.Compression.ZipStorer.Open(ZipTempFile, System.IO.FileAccess.Read)) {
                var entries = zip.ReadCentralDir();
                // An existing key is removed before Add because Add throws on a duplicate. Entries
                // that fail to extract keep their previous text, and keys no longer in the zip are
                // never removed.
                foreach (var entry in entries) {
                    string text;
                    if (zip.ExtractFile(entry, System.Text.Encoding.UTF8, out text)) {
                        if (RssFeeds.ContainsKey(entry.FilenameInZip)) {
                            RssFeeds.Remove(entry.FilenameInZip);
                        }
                        RssFeeds.Add(entry.FilenameInZip, text);
                    }
                }
            }
        }
        /// <summary>
        /// Signature shared by every check; returning null means the check has nothing to show.
        /// </summary>
        delegate StatusUpdate FeedCheck();
        /// <summary>
        /// One status-bar message: display text, link target, link caption, and the time the
        /// message was produced.
        /// </summary>
        private class StatusUpdate {
            /// <summary>
            /// Stamps the message with the current time; the game-chat check uses the other
            /// overload to pass the time its channel list was fetched.
            /// </summary>
            public StatusUpdate(string text, string link, string linktext): this(text, link, linktext, DateTime.Now) {                
            }
            public StatusUpdate(string text, string link, string linktext, DateTime generated) {
                Text = text;
                Link = link;
                LinkText = linktext;
                Generated = generated;
            }
            public string Text { get; private set; }
            public string Link { get; private set; }
            public string LinkText { get; private set; }
            public DateTime Generated { get; private set; }
        }
        /// <summary>
        /// Pairs a check with its minimum interval and caches the check's last result, so the
        /// message can be redisplayed without rerunning the check.
        /// </summary>
        private class WatcherFeed {
            public WatcherFeed(FeedCheck del, int interval_seconds) {
                FeedCheck = del;
                IntervalSeconds = interval_seconds;
                // MinValue makes the first Update call run the check immediately.
                LastUpdate = DateTime.MinValue;
            }
            public StatusUpdate StatusUpdate { get; set; }           
            public FeedCheck FeedCheck { get; set; }
            public DateTime LastUpdate { get; set; }
            public int IntervalSeconds { get; set; }
            /// <summary>
            /// Returns true when a message was shown. The check runs only once IntervalSeconds have
            /// passed since the last run; otherwise the cached StatusUpdate is shown again. With a
            /// 600 s interval, a check run at 12:00:00 is next run after 12:10:00.
            /// </summary>
            public bool Update() {
                try {
                    var now = DateTime.Now;
                    if (now > LastUpdate.AddSeconds(IntervalSeconds)) {
                        try {
                            StatusUpdate = FeedCheck();
                        }
                        catch {
                            // The run time is recorded even when the check throws, so a failing
                            // check is not retried until its next interval; its previous
                            // StatusUpdate stays cached.
                            LastUpdate = now;
                            throw;
                        }
                        LastUpdate = now;
                    }
                    // A check that returned null overwrites the cached message, so nothing is
                    // shown for this feed until a later run succeeds.
                    if (StatusUpdate != null) {
                        Program.MainForm.SetStatusText(StatusUpdate.Text + " -- generated " + StatusUpdate.Generated.ToString(), StatusUpdate.Link, StatusUpdate.LinkText);
                        return true;
                    }
                    return false;
                }
                catch {
                    throw;
                }
            }
        }

        /// <summary>
        /// Adapts the zip download to the FeedCheck signature. Returning null makes Update return
        /// false, so CheckFeed moves straight on to the next feed.
        /// </summary>
        private static StatusUpdate RefreshDownload() {
            DownloadFeedsZip();
            return null;
        }
        /// <summary>
        /// Feed text from the zip, keyed by the entry's file name inside the zip; it is read by
        /// ReadFromString.
        /// </summary>
        public static Dictionary<string, string> RssFeeds = new Dictionary<string, string>();
        /// <summary>
        /// Returns a MemoryStream rewound to position 0 and holding s encoded by StreamWriter's
        /// default encoding.
        /// </summary>
        public static System.IO.Stream GenerateStreamFromString(string s) {
            var stream = new System.IO.MemoryStream();
            // The writer is flushed but not disposed, because disposing it would also close the
            // stream being returned.
            var writer = new System.IO.StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Parses the cached text stored under _feedName and passes url through to
        /// Rss.RssFeed.Read. Returns null if the entry is absent or empty, for example before the
        /// first download succeeds.
        /// </summary>
        private static Rss.RssFeed ReadFromString(string url, string _feedName) {
            string str;
            if (!RssFeeds.TryGetValue(_feedName, out str))
                return null;
            if (string.IsNullOrEmpty(str))
                return null;
            using (var stream = GenerateStreamFromString(str)) {
                return Rss.RssFeed.Read(url, stream);
            }
        }

         /// <summary>
         /// Shows only the first item of the first channel, because the loop returns on its first
         /// pass. It returns null when the feed is missing or has no channels or items.
         /// </summary>
         private static StatusUpdate CheckISBoxerForum() {
            var feed = ReadFromString("http://multibox.example/forum/forum.xml", "isboxerforum.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                var statusText = " latest post: " + item.Title;
                // Appends the description up to the first "<br/>". For "New patch<br/>details",
                // ind is 9 and " New patch" is appended. An ind of 0 (a leading tag) or -1 appends
                // nothing.
                var ind = item.Description.IndexOf("<br/>");
                if (ind > 0)
                    statusText += " " + item.Description.Substring(0, ind);
                return new StatusUpdate(statusText, "http://multibox.example/forum", "ISBoxer Forums");
            }
            return null;
        }

        private static StatusUpdate CheckDualBoxingForum() {
            var feed = ReadFromString("http://www.dual-boxing.com/atom.php", "dualboxingforum.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                var statusText = " latest post: " + item.Title;
                var ind = item.Description.IndexOf("<br/>");
                if (ind > 0)
                    statusText += " " + item.Description.Substring(0, ind);
                return new StatusUpdate(statusText, "http://dual-boxing.com", "Dual-Boxing.com Forums");
            }
            return null;
        }

        /// <summary>
        /// Unlike the other feed checks, this one scans past items and returns the first one whose
        /// title mentions ISBoxer or Inner Space.
        /// </summary>
        private static StatusUpdate CheckLavishReleases() {
            var feed = ReadFromString("http://vendor.example/release/atom", "lavishreleases.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                if (!item.Title.Contains("ISBoxer") && !item.Title.Contains("Inner Space"))
                    continue;
                var statusText = " latest release: " + item.Title;
                var ind = item.Description.IndexOf("<br/>");
                if (ind > 0)
                    statusText += " " + item.Description.Substring(0, ind);
                return new StatusUpdate(statusText, "http://vendor.example/release", "Vendor releases");
            }
            return null;
        }

        private static StatusUpdate CheckDualBoxingCommons() {
            var feed = ReadFromString("http://www.dual-boxing.com/commons/rss", "commons.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                var statusText = " latest content: " + item.Title;
                var ind = item.Description.IndexOf("<br/>");
                if (ind > 0)
                    statusText += " " + item.Description.Substring(0, ind);
                return new StatusUpdate(statusText, "http://dual-boxing.com/commons", "Dual-Boxing.com Commons");
            }
            return null;
        }

        /// <summary>
        /// The Twitter and reddit checks show only the first item's title, without any description
        /// text.
        /// </summary>
        private static StatusUpdate CheckISBoxerTwitter() {
            var feed = ReadFromString("http://vendor.example/atom/ISBoxer.xml", "ISBoxer.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                var statusText = " latest tweet: " + item.Title;                
                return new StatusUpdate(statusText, "http://twitter.com/ISBoxer", "ISBoxer Twitter"); ;
            }
            return null;
        }

        private static StatusUpdate CheckDualBoxingTwitter() {
            var feed = ReadFromString("http://vendor.example/atom/dual_boxing.xml", "dual_boxing.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                var statusText = " latest tweet: " + item.Title;
                return new StatusUpdate(statusText, "http://twitter.com/dual_boxing", "Dual-Boxing.com Twitter");
            }
            return null;
        }

        private static StatusUpdate CheckRDualBoxing() {
            var feed = ReadFromString("http://www.reddit.com/r/dualboxing/.rss", "rdualboxing.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                var statusText = " latest post: " + item.Title;
                return new StatusUpdate(statusText, "http://www.reddit.com/r/dualboxing", "reddit.com/r/dualboxing"); ;
            }
            return null;
        }

        /// <summary>
        /// Only the first item is considered; if its title lacks the "] LIVE: " marker, the break
        /// yields null rather than searching older items.
        /// </summary>
        private static StatusUpdate CheckISBoxerStreams() {
            var feed = ReadFromString("http://multibox.example/multiboxing/streams/rss", "isboxerstreams.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                if (!item.Title.Contains("] LIVE: ")) break;
                var statusText = " " + item.Title;
                return new StatusUpdate(statusText, "http://multibox.example/multiboxing/streams", "multibox.example Streams"); ;
            }
            return null;
        }


         private static StatusUpdate CheckJoeTheMultiboxer() {
            var feed = ReadFromString("http://boxingblog.example/feed", "boxingblog.xml");
            if (feed == null || feed.Channels.Count == 0) return null;
            foreach (var item in feed.Channels[0].Items) {
                // Only the newest item is considered, and it is hidden once it is more than 7 days
                // old.
                if (DateTime.Now > item.PubDate.AddDays(7))
                    return null;
                var statusText = " latest blog entry: " + item.Title;
                return new StatusUpdate(statusText, "http://boxingblog.example", "boxingblog.example"); ;
            }
            return null;
        }

        /// <summary>
        /// Channel list from the last CheckISBoxerChat call that found activity, and the time it
        /// was fetched; CheckISBoxerGameChat reads both.
        /// </summary>
        static ISBoxerChat.Channels LastISBoxerChannels = null;
        static DateTime LastISBoxerChannelsUpdate = DateTime.MinValue;        
        /// <summary>
        /// Queries the chat channels directly rather than the zip. Any exception from the query is
        /// swallowed, which yields null.
        /// </summary>
        private static StatusUpdate CheckISBoxerChat() {
            ISBoxerChat.Channels channels = null;
            try {
                channels = ISBoxerChat.Channels.Get();
            }
            catch {           
            }
            if (channels != null) {
                var channel = channels.FindChannel("#isboxer");
                // Requires more than one member in #isboxer, and only then refreshes the cache, so
                // a quiet or failed query leaves the older cache in place.
                if (channel != null && channel.members != null && channel.members.Count > 1)
                {
                    LastISBoxerChannels = channels;
                    LastISBoxerChannelsUpdate = DateTime.Now;
                    var statusText = " currently has " + channel.members.Count.ToString() + " chatters. Click the link if you need some help or just want to hang out!";
                    return new StatusUpdate(statusText, "http://multibox.example/index.php/chat", "ISBoxer Chat Room"); 
                }
            }
            return null;
        }
        /// <summary>
        /// Index of the game channel shown last, so successive calls rotate through the channels.
        /// </summary>
        static int LastISBoxerGameChannel = 0;
        /// <summary>
        /// Shows the next busy #isboxer- channel after the one shown last, using the cached list.
        /// Any exception ends in null.
        /// </summary>
        private static StatusUpdate CheckISBoxerGameChat() {
            try {
                var channels = LastISBoxerChannels;
                if (channels == null) {                    
                    return null;
                }
                // A cache more than 15 minutes old is ignored, so stale member counts and topics
                // are not shown.
                if (DateTime.Now > LastISBoxerChannelsUpdate.AddMinutes(15)) {
                    return null;
                }
                // Resets the index if the cached list has shrunk since that index was stored.
                if (LastISBoxerGameChannel >= channels.channels.Count)
                    LastISBoxerGameChannel = 0;
                var nextChannel = LastISBoxerGameChannel;
                nextChannel++;
                if (nextChannel >= channels.channels.Count)
                    nextChannel = 0;
                // The scan starts after the last-shown channel, wraps to 0, and stops on reaching
                // it again, so that channel is not rechecked. With 4 channels and last = 2, it
                // checks 3, 0, 1; with one channel, the loop never runs.
                while (nextChannel != LastISBoxerGameChannel) {
                        var channel = channels.channels[nextChannel];
                        if (channel.members != null && channel.members.Count > 2 && channel.name.StartsWith("#isboxer-")) {
                            LastISBoxerGameChannel = nextChannel;
                            var url = channel.url;
                            var statusText = string.Empty;
                            // The member count is shown only for more than 10 members, although
                            // more than 2 are enough to qualify.
                            if (channel.members.Count > 10) {
                                statusText += " (" + channel.members.Count.ToString() +" chatters)";
                            }
                            statusText += " channel topic: " + channel.Topic;
                            // The message is stamped with the cache time rather than the current
                            // time.
                            return new StatusUpdate(statusText, url, channel.name + " Chat Room", LastISBoxerChannelsUpdate);
                        }
                        nextChannel++;
                        if (nextChannel >= channels.channels.Count)
                            nextChannel = 0;
                }
            }
            catch{
            }
            return null;
        }

        static bool WasStreaming = false;
        private static StatusUpdate CheckISBoxerLive() {
            return null;
        }
        static List<WatcherFeed> Feeds;
        /// <summary>
        /// Index of the feed where the next CheckFeed call starts.
        /// </summary>
        static int NextFeed = 0;
        /// <summary>
        /// Rebuilds the feed list; calling it again resets every feed's cached message and timer,
        /// but NextFeed keeps its value.
        /// </summary>
        public static void InitFeeds() {
            Feeds = new List<WatcherFeed>();
            // Listed first so the zip is downloaded before the feed checks that read RssFeeds.
            Feeds.Add(new WatcherFeed(RefreshDownload, 600));//download the last feeds
            Feeds.Add(new WatcherFeed(CheckISBoxerForum, 600));
            Feeds.Add(new WatcherFeed(CheckJoeTheMultiboxer, 600));            
            Feeds.Add(new WatcherFeed(CheckISBoxerStreams, 600));           
            // Chat comes before game chat so the shared channel cache is filled first.
            Feeds.Add(new WatcherFeed(CheckISBoxerChat, 600));
            Feeds.Add(new WatcherFeed(CheckISBoxerGameChat, 600));            
            Feeds.Add(new WatcherFeed(CheckISBoxerTwitter, 600));
            Feeds.Add(new WatcherFeed(CheckDualBoxingCommons, 600));
            Feeds.Add(new WatcherFeed(CheckDualBoxingForum, 600));
            Feeds.Add(new WatcherFeed(CheckDualBoxingTwitter, 600));
            Feeds.Add(new WatcherFeed(CheckRDualBoxing, 600));
            Feeds.Add(new WatcherFeed(CheckLavishReleases, 600));
        }
        /// <summary>
        /// Shows at most one message per call, in round-robin order. From feed 0, the download
        /// returns false and the forum returns true, leaving NextFeed at 2.
        /// </summary>
        public static void CheckFeed() {
            if (Feeds == null || Feeds.Count == 0)
                return;
            var startFeed = NextFeed;
            while (true) {
                // If Update throws, the exception leaves this method with NextFeed still on that
                // feed. Its timer was already set, so the next call shows its cached message or
                // moves on.
                if (Feeds[NextFeed].Update()) {
                    NextFeed++;
                    if (NextFeed >= Feeds.Count) {
                        NextFeed = 0;
                    }
                    break;
                }
                NextFeed++;
                if (NextFeed >= Feeds.Count) {
                    NextFeed = 0;
                }
                // After a full cycle with no message, NextFeed is back at startFeed, so the next
                // call starts from the same feed.
                if (NextFeed == startFeed) break;
            }
        }
    }
}
