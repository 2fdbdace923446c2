/*
 * Describes a downloadable sample configuration and lazily loads the list of samples from an XML
 * file, caching it in a static field once loading succeeds.
 */
using ISBoxer_Toolkit.Utils;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs
{
    public class Sample
    {
        private static List<Sample> _DownloadedSamples;
        public string Game { get; set; }
        public string ShortDescription { get; set; }
        public string Author { get; set; }
        public string MoreInformation { get; set; }

        public VariousObjects Objects { get; set; }
        /// <summary>
        /// The file is read only while the cache is null. A null load or an exception returns null
        /// and leaves the cache empty, so the next access tries again.
        /// </summary>
        public static List<Sample> DownloadedSamples
        {
            get
            {                
                if (_DownloadedSamples == null)
                {
                    try
                    {
                        var X = Box.Load("ISBoxerToolkit.Samples.XML");
                        if (X != null)
                        {
                            _DownloadedSamples = X.UnboxObject<List<Sample>>();
                        }
                    }
                    catch
                    {
                        return null;
                    }
                    
                }
                return _DownloadedSamples;
            }
        }
    }
}
