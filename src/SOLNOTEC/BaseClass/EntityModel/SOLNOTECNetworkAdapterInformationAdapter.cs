/*
 * Declares no members; instances are the values in SOLNOTECNetworkAdapterInformation.adapters.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECNetworkAdapterInformationAdapter
    {
    }

}
