/*
 * Declares no named values; fields of this type default to 0.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECOccupancySensorConfigurationIndicatorOperation
    {
    }

}
