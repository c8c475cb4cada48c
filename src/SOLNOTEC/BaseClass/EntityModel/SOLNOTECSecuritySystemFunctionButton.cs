/*
 * Function button type that declares no members and carries no state.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECSecuritySystemFunctionButton
    {
    }

}
