/*
 * Routes each menu button, keypad key, dimmer, network port and occupancy command to one shared
 * handler. Every public Receive method passes its action object unchanged to receive, which calls
 * the static onReceive delegate. A null result means the command was handled with no result, and
 * Failure means no handler is set. Because onReceive is static, one assignment serves every caller
 * in the process, and a later assignment replaces the earlier handler.
 */
using System;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    // Carries a key press or setter of the menu, keypad, dimmer, network port and occupancy capabilities
    // to the driver's receiver; without one the command fails.
    public static class DriverSDKCommandTransport
    {
        /// <summary>
        /// The one handler behind all Receive methods; setting it back to null makes every command
        /// answer Failure again.
        /// </summary>
        public static Action<object> onReceive;

        /// <summary>
        /// Shared body of every Receive method. Only the action object reaches the handler, not the
        /// name of the method that was called, so ReceiveUp and ReceiveDown given the same action
        /// look alike to it.
        /// </summary>
        private static object receive(object action)
        {
            // Checked before the call so that an unset handler answers Failure instead of throwing
            // NullReferenceException.
            if (onReceive == null)
                return DriverEntityCommandResult.Failure;

            // An exception thrown by the handler is not caught here and reaches the caller of the
            // Receive method.
            onReceive(action);
            // Null means handled: for example, ReceiveUp(action) returns Failure before a handler
            // is set and null after.
            return null;
        }

        /// <summary>
        /// Each menu method from here to ReceiveUp differs only in its name and has no logic of its
        /// own.
        /// </summary>
        public static object ReceiveBack(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveClear(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveDown(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveExit(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveHome(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveInfo(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveLeft(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveMenu(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveOptions(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceivePageDown(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceivePageUp(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceivePopupMenu(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveRight(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveSearch(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveSelect(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveSettings(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveTopMenu(SOLNOTECMenuButtonAction action) { return receive(action); }
        public static object ReceiveUp(SOLNOTECMenuButtonAction action) { return receive(action); }
        /// <summary>
        /// Keypad keys take the same path; ReceivePressNumber has no digit argument, so any digit
        /// can only come from the action.
        /// </summary>
        public static object ReceivePressAsterisk(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressBackspace(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressClear(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressComma(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressEnter(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressHyphen(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressNumber(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressPeriod(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceivePressPound(SOLNOTECNumericKeypadAction action) { return receive(action); }
        public static object ReceiveSetMaximumLevel(SOLNOTECLightDimmerConfigurationAction action) { return receive(action); }
        public static object ReceiveSetMinimumLevel(SOLNOTECLightDimmerConfigurationAction action) { return receive(action); }
        public static object ReceiveSetRaiseLowerTime(SOLNOTECLightDimmerConfigurationAction action) { return receive(action); }
        public static object ReceiveDisable(SOLNOTECNetworkPortAction action) { return receive(action); }
        public static object ReceiveEnable(SOLNOTECNetworkPortAction action) { return receive(action); }
        public static object ReceiveSetIndicatorOperation(SOLNOTECOccupancySensorConfigurationAction action) { return receive(action); }
        public static object ReceiveSetProgrammaticTimeout(SOLNOTECOccupancySensorConfigurationAction action) { return receive(action); }
        public static object ReceiveSetTimeoutType(SOLNOTECOccupancySensorConfigurationAction action) { return receive(action); }
    }
}
