/*
 * A meeting entry with no members, held in the scheduling service's meetings list.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECSchedulingServiceMeeting
    {
    }

}
