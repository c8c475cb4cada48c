/*
 * Names the three dimmer configuration setters, numbered 0, 1 and 2.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECLightDimmerConfigurationAction
    {
        setMaximumLevel,
        setMinimumLevel,
        setRaiseLowerTime
    }
}
