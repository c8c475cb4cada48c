/*
 * Three actions, matching the hasSet flags in SOLNOTECOccupancySensorConfiguration.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECOccupancySensorConfigurationAction
    {
        setIndicatorOperation,
        setProgrammaticTimeout,
        setTimeoutType
    }

}
