/*
 * A scene entry with no members, held by id in the scenes dictionary.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECSceneControllerScene
    {
    }

}
