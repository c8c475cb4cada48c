// Stand-in for the Crestron Home driver SDK (the host program): placeholder types so that every
// host namespace the driver imports exists in this assembly.
namespace Crestron.DeviceDrivers.SDK.EntityModel { public static class NamespaceMarker { } }
namespace Crestron.DeviceDrivers.SDK.EntityModel.Capabilities { public static class NamespaceMarker { } }
namespace Crestron.DeviceDrivers.SDK.EntityModel.Data { public static class NamespaceMarker { } }
namespace Crestron.DeviceDrivers.SDK.EntityModel.Storage { public static class NamespaceMarker { } }
namespace Crestron.DeviceDrivers.SDK.Entities { public static class NamespaceMarker { } }
namespace Crestron.DeviceDrivers.EntityModel { public static class NamespaceMarker { } }
namespace Crestron.DeviceDrivers.EntityModel.Configuration { public static class NamespaceMarker { } }
namespace Crestron.SimplSharp { public static class NamespaceMarker { } }
