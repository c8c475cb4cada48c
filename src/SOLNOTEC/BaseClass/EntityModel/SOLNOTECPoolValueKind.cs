/*
 * Three kinds matching the isOn, number and text fields of SOLNOTECPoolPartValue; OnOff is the
 * default.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECPoolValueKind
    {
        OnOff,
        Number,
        Text
    }

}
