/*
 * Two flags for tilting a shade up and down while setting limits; unlike the limit jog, there are
 * no callback fields.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeTiltLimitJog")]

    public class SOLNOTECShadeTiltLimitJog
    {
        private bool _hasTiltDown;
        public bool hasTiltDown { get { return _hasTiltDown; } set { _hasTiltDown = value; } }

        private bool _hasTiltUp;
        public bool hasTiltUp { get { return _hasTiltUp; } set { _hasTiltUp = value; } }
    }

}
