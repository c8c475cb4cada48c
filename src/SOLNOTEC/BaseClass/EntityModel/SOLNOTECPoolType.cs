/*
 * Spa is the only named value, so it is also the default.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECPoolType
    {
        Spa
    }

}
