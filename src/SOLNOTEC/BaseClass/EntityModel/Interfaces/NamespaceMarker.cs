namespace SOLNOTEC.BaseClass.EntityModel.Interfaces
{
    // CPLLCSDKCapabilities.ExternalStates.cs imports this namespace; it holds nothing that file uses
    internal static class NamespaceMarker { }
}
