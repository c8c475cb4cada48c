/*
 * Models a scheduling capability tagged SOLNOTECApi("schedulingService") that lists meetings and
 * takes four meeting commands. Each command converts the host's argument dictionary with args and
 * passes the result to send. None of them edits meetings, which changes only when the list or its
 * contents are assigned.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("schedulingService")]

    public class SOLNOTECSchedulingService : SOLNOTECCapability
    {
        private bool _hasCheckIntoMeeting;
        public bool hasCheckIntoMeeting { get { return _hasCheckIntoMeeting; } set { _hasCheckIntoMeeting = value; } }

        private bool _hasEndMeeting;
        public bool hasEndMeeting { get { return _hasEndMeeting; } set { _hasEndMeeting = value; } }

        private bool _hasExtendMeeting;
        public bool hasExtendMeeting { get { return _hasExtendMeeting; } set { _hasExtendMeeting = value; } }

        /// <summary>
        /// hasMeetings pairs with the meetings list, and the other flags with their commands; no
        /// method in this class reads them.
        /// </summary>
        private bool _hasMeetings;
        public bool hasMeetings { get { return _hasMeetings; } set { _hasMeetings = value; } }

        private bool _hasReserveNow;
        public bool hasReserveNow { get { return _hasReserveNow; } set { _hasReserveNow = value; } }

        /// <summary>
        /// Starts as an empty list; the setter accepts any replacement.
        /// </summary>
        private List<SOLNOTECSchedulingServiceMeeting> _meetings = new List<SOLNOTECSchedulingServiceMeeting>();
        public List<SOLNOTECSchedulingServiceMeeting> meetings { get { return _meetings; } set { _meetings = value; } }

        /// <summary>
        /// Meetings are the driver's: each command goes to onCommand with the host's arguments.
        /// </summary>
        public object CheckIntoMeeting(IDictionary<string, DriverEntityValue> values) { return send(args(values)); }
        public object EndMeeting(IDictionary<string, DriverEntityValue> values) { return send(args(values)); }
        public object ExtendMeeting(IDictionary<string, DriverEntityValue> values) { return send(args(values)); }
        public object ReserveNow(IDictionary<string, DriverEntityValue> values) { return send(args(values)); }
    }

}
