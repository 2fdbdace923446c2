/*
 * Declares a public class with no members, so its instances carry no state or behaviour.
 */
namespace ISBoxer_Toolkit.Games.CrypticEngine
{
    public class CrypticMacro
    {
    }
}
