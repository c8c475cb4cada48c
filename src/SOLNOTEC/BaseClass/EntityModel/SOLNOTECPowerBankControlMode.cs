/*
 * FullControl is the only named mode and also the default zero value.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECPowerBankControlMode
    {
        FullControl
    }

}
