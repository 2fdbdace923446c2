/*
 * Defines a key-map action that sends a set of streaming changes to a target. These are a scene
 * name, streaming, pause, commercial and microphone switches, two volumes and an optional action
 * timer. GetPage hands the action to its editor page, and DeepCopy duplicates it, including the
 * timer. GetSetting flattens it into a nested XML setting with shorter attribute names.
 */
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Pages.MappedKeyActions;
using ISBoxer_Toolkit.TreeNodes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
    public class TwitchAction : MappedKeyAction, IHasATarget, IHasATimer
    {
        /// <summary>
        /// Five members start at -1, matching their DefaultValue attributes so XmlSerializer omits
        /// them while unchanged. RunCommercial has no such attribute and starts at 0, and Target
        /// and NewScene start null.
        /// </summary>
        public TwitchAction()
        {
            this.StartStreaming = -1;
            this.PauseStream = -1;
            this.MuteMicrophone = -1;
            this.MicrophoneVolume = -1;
            this.PlaybackVolume = -1;
        }
        public TwitchAction(TwitchAction copyfrom)
        {
            this.Target = copyfrom.Target;
            this.NewScene = copyfrom.NewScene;
            this.StartStreaming = copyfrom.StartStreaming;
            this.PauseStream = copyfrom.PauseStream;
            this.RunCommercial = copyfrom.RunCommercial;
            this.MuteMicrophone = copyfrom.MuteMicrophone;
            this.MicrophoneVolume = copyfrom.MicrophoneVolume;
            this.PlaybackVolume = copyfrom.PlaybackVolume;
            // The timer is passed through ActionTimer.DeepCopy rather than assigned directly,
            // unlike the value-type and string members above it.
            this.ActionTimer = KeyMaps.ActionTimer.DeepCopy(copyfrom.ActionTimer);
        }

        public override string GetHelpURL() { return WikiHelp("Twitch_Action"); }

        public string Target { get; set; }
        [DefaultValue(null)]
        public string NewScene { get; set; }
        [DefaultValue(-1)]
        public int StartStreaming { get; set; }
        [DefaultValue(-1)]
        public int PauseStream { get; set; }
        public int RunCommercial { get; set; }
        [DefaultValue(-1)]
        public int MuteMicrophone { get; set; }
        [DefaultValue(-1f)]
        public float MicrophoneVolume { get; set; }
        [DefaultValue(-1f)]
        public float PlaybackVolume { get; set; }        
        [DefaultValue(null)]
        public ActionTimer ActionTimer { get; set; }

        public override MappedKeyAction DeepCopy()
        {
            return new TwitchAction(this);
        }

        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
        {
            return new TwitchActionSetting(this);
        }

        public override Pages.ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
        {
            return new TwitchActionPage(tn, this);
        }

        public override string ToString()
        {
            string name = "Twitch Streaming Change -> ";
            if (string.IsNullOrEmpty(this.Target))
                name += "<NO TARGET>";
            else
                name += this.Target;
            // Produces "Twitch Streaming Change -> " followed by the target, or "<NO TARGET>" when
            // it is null or empty. It then appends whatever suffix
            // ActionTimer.ActionToStringSuffix returns for the timer.
            return name + ISBoxer_Toolkit.Configs.KeyMaps.ActionTimer.ActionToStringSuffix(this.ActionTimer);
        }
        
        /// <summary>
        /// Attribute names are shorter than the action's property names: StartStreaming becomes
        /// Start, PauseStream Pause, RunCommercial Commercial and MuteMicrophone Mute. The new
        /// scene name goes into the inherited Value member.
        /// </summary>
        public class TwitchActionSetting : ISBoxer_Toolkit.Configs.KeyMaps.ActionTimer.ActionTimerSetting
        {
            [XmlAttribute]
            public string ActionType = "Twitch";

            [XmlAttribute]
            public string Target;
            [XmlAttribute]
            public int Start;
            [XmlAttribute]
            public int Pause;
            [XmlAttribute]
            public int Commercial;
            [XmlAttribute]
            public int Mute;
            [XmlAttribute]
            public float MicrophoneVolume;
            [XmlAttribute]
            public float PlaybackVolume;

            /// <summary>
            /// XmlSerializer needs a public parameterless constructor; this one hands null to the
            /// ActionTimerSetting base instead of an action.
            /// </summary>
            public TwitchActionSetting()
                : base(null)
            {
            }
            public TwitchActionSetting(TwitchAction action)
                : base(action)
            {
                this.Target = action.Target;
                this.Value = action.NewScene;
                this.Start = action.StartStreaming;
                this.Pause = action.PauseStream;
                this.Commercial = action.RunCommercial;
                this.Mute = action.MuteMicrophone;
                this.MicrophoneVolume = action.MicrophoneVolume;
                this.PlaybackVolume = action.PlaybackVolume;
            }
        }
    }
}
