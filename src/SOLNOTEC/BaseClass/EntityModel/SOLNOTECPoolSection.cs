/*
 * A class with no members, so its instances hold no state.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECPoolSection
    {
    }

}
