/*
 * Declares an enum with no named members, used for exposure modes.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECCameraExposureExposureMode
    {
    }
}
