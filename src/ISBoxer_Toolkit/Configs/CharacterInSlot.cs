/*
 * Links a character to a numbered slot within a character set.
 */
namespace ISBoxer_Toolkit.Configs
{
    public class CharacterInSlot
    {
        public Character Character { get; set; }
        public int Slot { get; set; }
        public CharacterSet CharacterSet { get; set; }

        public override string ToString()
        {
            // A missing character displays as empty text.
            if (Character == null) return string.Empty;
            return Character.Name;
        }
    }
}
