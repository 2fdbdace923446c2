/*
 * Plain data holders with no behaviour of their own. VideoFX carries one named effect's alpha,
 * border colour, rectangle, source flag, mapped key reference and three input flags, and
 * VideoFXSet pairs a name with a list of them.
 */
namespace ISBoxer_Toolkit.Configs.Live
{
    using System.Collections.Generic;
    using System.Drawing;

    public class VideoFX
    {
        #region Properties (9) 

        public int Alpha
        {
            get;
            set;
        }

        public RGBColor BorderColor
        {
            get;
            set;
        }

        public bool IsSource
        {
            get;
            set;
        }

        public MappedKeyLooseRef MappedKey
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public Rectangle Rect
        {
            get;
            set;
        }

        public bool UseFocusHotkey
        {
            get;
            set;
        }

        public bool UseKeyRepeat
        {
            get;
            set;
        }

        public bool UseMouseRepeat
        {
            get;
            set;
        }

        #endregion Properties
    }
    public class VideoFXSet
    {
        #region Properties (2) 

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor or initializer sets this list, so it stays null until assigned, and
        /// callers must check it before iterating.
        /// </summary>
        public List<VideoFX> VFX
        {
            get;
            set;
        }

        #endregion Properties
    }
}
