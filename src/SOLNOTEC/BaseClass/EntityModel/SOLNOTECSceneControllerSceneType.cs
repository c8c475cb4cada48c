/*
 * Declares no named values; used for numberedScenesApplicableTypes.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECSceneControllerSceneType
    {
    }

}
