/*
 * Kind of a JSON node; collections compare it in Equals.
 */
namespace ISBoxer_Toolkit.JSON
{
    public enum JSONType
    {
        Object,
        Array,
        String,
        Numeric,
        Boolean,
    }
}
