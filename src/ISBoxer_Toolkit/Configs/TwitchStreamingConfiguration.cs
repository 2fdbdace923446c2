/*
 * Holds capture and encoding settings for a Twitch stream: a source rectangle, output size, frame
 * rate, bitrate limit and capture toggles. Copies are made through the copy constructor or
 * CopyFrom, and GenerateInnerSpaceSettings writes every field as a named Setting into a Set
 * supplied by the caller.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;

namespace ISBoxer_Toolkit.Configs
{
    public class TwitchStreamingConfiguration
    {

        /// <summary>
        /// X and Y are signed, so they can hold negative offsets, unlike the unsigned sizes.
        /// </summary>
        public int SourceX;
        public int SourceY;
        public uint SourceWidth;
        public uint SourceHeight;

        public uint OutputWidth;
        public uint OutputHeight;

        public uint TargetFPS;
        public uint MaxKbps;


        [DefaultValue(false)]
        public bool AdaptiveBitrate;

        [DefaultValue(false)]
        public bool CaptureAudio;

        [DefaultValue(true)]
        public bool CaptureMicrophone;

        [DefaultValue(false)]
        public bool CaptureCursor;

        public uint CPUUsage_0_to_2;

        public uint PushToTalkKey;

        public TwitchStreamingConfiguration()
        {
            // DefaultValue(true) on CaptureMicrophone does not assign the field, so the
            // constructor sets it to match; the other bool fields already start false.
            CaptureMicrophone = true;
        }

        public TwitchStreamingConfiguration(TwitchStreamingConfiguration copyfrom)
        {
            // This constructor skips the default one, so CaptureMicrophone comes only from
            // copyfrom; a null copyfrom throws.
            CopyFrom(copyfrom);
        }

        public void CopyFrom(TwitchStreamingConfiguration copyfrom)
        {
            SourceX = copyfrom.SourceX;
            SourceY = copyfrom.SourceY;
            SourceWidth = copyfrom.SourceWidth;
            SourceHeight = copyfrom.SourceHeight;
            OutputWidth = copyfrom.OutputWidth;
            OutputHeight = copyfrom.OutputHeight;
            TargetFPS = copyfrom.TargetFPS;
            MaxKbps = copyfrom.MaxKbps;
            AdaptiveBitrate = copyfrom.AdaptiveBitrate;
            CaptureAudio = copyfrom.CaptureAudio;
            CaptureCursor = copyfrom.CaptureCursor;
            CaptureMicrophone = copyfrom.CaptureMicrophone;
            CPUUsage_0_to_2 = copyfrom.CPUUsage_0_to_2;
            PushToTalkKey = copyfrom.PushToTalkKey;
        }

        /// <summary>
        /// Adds one Setting per field, keyed by name, to the given set.
        /// </summary>
        public void GenerateInnerSpaceSettings(Set set)
        {
            set.Add(new Setting("SourceX", SourceX));
            set.Add(new Setting("SourceY", SourceY));
            set.Add(new Setting("SourceWidth", SourceWidth));
            set.Add(new Setting("SourceHeight", SourceHeight));
            set.Add(new Setting("OutputWidth", OutputWidth));
            set.Add(new Setting("OutputHeight", OutputHeight));
            set.Add(new Setting("TargetFPS", TargetFPS));
            set.Add(new Setting("MaxKbps", MaxKbps));
            set.Add(new Setting("AdaptiveBitrate", AdaptiveBitrate));
            set.Add(new Setting("CaptureAudio", CaptureAudio));
            set.Add(new Setting("CaptureCursor", CaptureCursor));
            set.Add(new Setting("CaptureMicrophone", CaptureMicrophone));
            // This field is written under the shorter key CPUUsage, so readers of the Set must use
            // that name.
            set.Add(new Setting("CPUUsage", CPUUsage_0_to_2));
            set.Add(new Setting("PushToTalkKey", PushToTalkKey));
        }
    }
}
