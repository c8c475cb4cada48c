using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    // Carries a key press or setter of the menu, keypad, dimmer, network port and occupancy capabilities
    // to the host: the command's result is the action value that was received.
    public static class DriverSDKCommandTransport
    {
        public static object ReceiveBack(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveClear(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveDown(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveExit(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveHome(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveInfo(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveLeft(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveMenu(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveOptions(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceivePageDown(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceivePageUp(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceivePopupMenu(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveRight(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveSearch(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveSelect(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveSettings(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveTopMenu(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceiveUp(SOLNOTECMenuButtonAction action) { return action; }
        public static object ReceivePressAsterisk(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressBackspace(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressClear(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressComma(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressEnter(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressHyphen(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressNumber(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressPeriod(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceivePressPound(SOLNOTECNumericKeypadAction action) { return action; }
        public static object ReceiveSetMaximumLevel(SOLNOTECLightDimmerConfigurationAction action) { return action; }
        public static object ReceiveSetMinimumLevel(SOLNOTECLightDimmerConfigurationAction action) { return action; }
        public static object ReceiveSetRaiseLowerTime(SOLNOTECLightDimmerConfigurationAction action) { return action; }
        public static object ReceiveDisable(SOLNOTECNetworkPortAction action) { return action; }
        public static object ReceiveEnable(SOLNOTECNetworkPortAction action) { return action; }
        public static object ReceiveSetIndicatorOperation(SOLNOTECOccupancySensorConfigurationAction action) { return action; }
        public static object ReceiveSetProgrammaticTimeout(SOLNOTECOccupancySensorConfigurationAction action) { return action; }
        public static object ReceiveSetTimeoutType(SOLNOTECOccupancySensorConfigurationAction action) { return action; }
    }
}
