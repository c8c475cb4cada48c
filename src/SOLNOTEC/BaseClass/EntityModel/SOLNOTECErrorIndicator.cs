/*
 * Holds a device's error codes as a list that starts empty, with a hasErrorCodes flag that stays
 * false unless set directly.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("errorIndicator")]

    public class SOLNOTECErrorIndicator
    {
        private bool _hasErrorCodes;
        public bool hasErrorCodes { get { return _hasErrorCodes; } set { _hasErrorCodes = value; } }

        /// <summary>
        /// Elements carry no fields of their own.
        /// </summary>
        private List<SOLNOTECErrorIndicatorDeviceErrorCode> _errorCodes = new List<SOLNOTECErrorIndicatorDeviceErrorCode>();
        public List<SOLNOTECErrorIndicatorDeviceErrorCode> errorCodes { get { return _errorCodes; } set { _errorCodes = value; } }
    }
}
