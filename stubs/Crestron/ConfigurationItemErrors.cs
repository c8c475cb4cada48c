// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
using System.Collections.Generic;

namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // The errors a configuration callback reports, message by item key; null stands for none
    public class ConfigurationItemErrors : Dictionary<string, string>
    {
    }
}
