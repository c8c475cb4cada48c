namespace SOLNOTEC.BaseClass.EntityModel.Interfaces
{
    // CPLLCSDKCapabilities.ExternalStates.cs imports this namespace; nothing of it is used yet
    internal static class NamespaceMarker { }
}
