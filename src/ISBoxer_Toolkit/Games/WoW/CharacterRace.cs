namespace ISBoxer_Toolkit.Games.WoW
{
    /// <summary>
    /// A character's race as the armory numbers it (the raceId attribute).
    /// </summary>
    public enum CharacterRace
    {
        Human = 1,
        Orc = 2,
        Dwarf = 3,
        NightElf = 4,
        Undead = 5,
        Tauren = 6,
        Gnome = 7,
        Troll = 8,
        Goblin = 9,
        BloodElf = 10,
        Draenei = 11,
        Worgen = 22,
        Pandaren = 24,
        PandarenAlliance = 25,
        PandarenHorde = 26,
    }
}
