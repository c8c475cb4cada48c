/*
 * Declares no members; SOLNOTECNetworkPort.physicalStatus holds one, null until assigned.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECNetworkPortEthernetPhysicalProperties
    {
    }

}
