using System;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// An owner that hosts extension UI lists (the project side of a button list).
    /// </summary>
    public interface IExtensionUIOwner : ICPLLCOwner
    {
    }
}
