using SOLNOTEC.BaseClass;

namespace SOLNOTEC.SDK.Platform.Interfaces
{
    // A paired entity that follows the changes of its device
    public interface IPlatformDevice
    {
        void updateDevice(SOLNOTECBaseDevice device);
    }
}
