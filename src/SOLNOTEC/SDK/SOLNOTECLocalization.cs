/*
 * Holds the string constants the platform uses as configuration keys, step and field titles, error
 * texts and log tags. Each value equals its own name, so a key written by one part matches the
 * same key read by another.
 */
namespace SOLNOTEC.SDK
{
    // Texts, configuration keys and log tags of the platform; each value is the code's own name
    public static class SOLNOTECLocalization
    {
        // Configuration keys of the connection step
        public const string Host = "Host";
        public const string Port = "Port";
        public const string Username = "Username";
        /// <summary>
        /// CPLLCSDKPlatform.invalidUsernamePassword also uses this as the key for a rejected login,
        /// so the error is filed under the same key as this field.
        /// </summary>
        public const string Password = "Password";
        /// <summary>
        /// CPLLCSDKPlatform.useNativePower reads this as a boolean and falls back to false when no
        /// IO has been set.
        /// </summary>
        public const string NativePower = "NativePower";

        // Configuration steps and fields
        public const string connectionPropertiesTitle = "connectionPropertiesTitle";
        public const string RebuildConnectionConfigurationStepTitle = "RebuildConnectionConfigurationStepTitle";
        public const string screenFooterTitle = "screenFooterTitle";
        public const string SwitchDelimiterTitle = "SwitchDelimiterTitle";
        public const string SwitchDelimiterDetail = "SwitchDelimiterDetail";
        public const string DefaultSwitchDelimiter = "DefaultSwitchDelimiter";

        // Errors
        public const string InvalidLogin = "InvalidLogin";
        /// <summary>
        /// invalidIPAddress reports this under the Host key, while InvalidLogin goes under the
        /// Password key.
        /// </summary>
        public const string InvalidAddress = "InvalidAddress";

        // Areas and log tags
        public const string Platform = "Platform";
        public const string ApplyConfigurationItems = "ApplyConfigurationItems";
        public const string LoginAndPowerCheck = "LoginAndPowerCheck";
        public const string Connect = "Connect";
        public const string PairAgain = "PairAgain";
        /// <summary>
        /// Shares its name with the CPLLCSDKPlatform method that swaps a re-paired extension in for
        /// the old one.
        /// </summary>
        public const string onPairedAgain = "onPairedAgain";
        public const string addNetworkDevice = "addNetworkDevice";
        public const string updateNetworkDevice = "updateNetworkDevice";
        public const string updateOutletState = "updateOutletState";
        public const string createExtension = "createExtension";
        public const string createPowerController = "createPowerController";
        public const string createChildBankDevice = "createChildBankDevice";
        public const string doSwitchOutlet = "doSwitchOutlet";
        public const string cycleOutlet = "cycleOutlet";
        public const string onCycle = "onCycle";
        public const string removeOutletTimer = "removeOutletTimer";
        public const string refreshController = "refreshController";
        public const string getDeviceName = "getDeviceName";
        public const string onConnect = "onConnect";
        public const string Internal = "Internal";
        public const string Dispose = "Dispose";
    }
}
