/*
 * Holds a text payload for one device, beside a hasSendData flag that starts false; assigning data
 * does not change the flag, and data starts empty but its setter stores null too.
 */
using SOLNOTEC.BaseClass;
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("customCommand")]

    public class SOLNOTECCustomCommand
    {
        private bool _hasSendData;
        public bool hasSendData { get { return _hasSendData; } set { _hasSendData = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }

        private string _data = String.Empty;
        public string data { get { return _data; } set { _data = value; } }
    }
}
