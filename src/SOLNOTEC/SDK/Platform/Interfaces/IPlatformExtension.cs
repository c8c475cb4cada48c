using System;
using SOLNOTEC.BaseClass;
using Crestron.DeviceDrivers.EntityModel.Data;
using static SOLNOTEC.SDK.Definitions;

namespace SOLNOTEC.SDK.Platform.Interfaces
{
    // What a platform does with the extension it pairs to a device
    public interface IPlatformExtension : IPlatformDevice, IDisposable
    {
        event sendString onExtensionConsole;
        event sendException onExtensionException;

        DeviceUxCategory UxCategory { get; set; }

        void Link();
        void onDebuggingStateChange(bool state);
    }
}
