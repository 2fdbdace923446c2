namespace ISBoxer_Toolkit.Games.WoW
{
    /// <summary>
    /// A character's class as the armory numbers it (the classId attribute).
    /// </summary>
    public enum CharacterClass
    {
        Warrior = 1,
        Paladin = 2,
        Hunter = 3,
        Rogue = 4,
        Priest = 5,
        DeathKnight = 6,
        Shaman = 7,
        Mage = 8,
        Warlock = 9,
        Monk = 10,
        Druid = 11,
        DemonHunter = 12,
    }
}
