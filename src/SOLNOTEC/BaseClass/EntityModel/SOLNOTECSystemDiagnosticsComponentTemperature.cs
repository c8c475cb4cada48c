/*
 * Component temperature type that declares no members and carries no state.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECSystemDiagnosticsComponentTemperature
    {
    }

}
