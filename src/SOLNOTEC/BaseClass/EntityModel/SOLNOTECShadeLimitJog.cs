/*
 * Flags and two callback fields for jogging a shade's limits; nothing in this class invokes
 * onClose or onOpen.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeLimitJog")]

    public class SOLNOTECShadeLimitJog
    {
        private bool _hasClose;
        public bool hasClose { get { return _hasClose; } set { _hasClose = value; } }

        private bool _hasOpen;
        public bool hasOpen { get { return _hasOpen; } set { _hasOpen = value; } }

        public Action onClose;
        public Action onOpen;
    }

}
