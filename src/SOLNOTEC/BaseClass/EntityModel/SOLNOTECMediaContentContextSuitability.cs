/*
 * Suitability type with no members; its default value 0 names none.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECMediaContentContextSuitability
    {
    }
}
