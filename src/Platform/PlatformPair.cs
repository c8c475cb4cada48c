using System;
using System.Reflection;

namespace SOLNOTEC.SDK.Platform;

public class PlatformPair
{
    string key;
    string obj;

    public PlatformPair(string key, string objectName)
    {
        Key = key;
        Object = objectName;
    }

    public string Key
    {
        get => key; set => key = value;
    }

    public string Object
    {
        get => obj; set => obj = value;
    }

    /// <summary>
    /// Looks up the class by name under SOLNOTEC.SDK.Platform. Type.GetType with an unqualified
    /// name only searches the calling assembly and mscorlib, so every loaded assembly is tried
    /// next. Returns null when no type matches. The type must have a constructor taking (owner,
    /// device, testing).
    /// </summary>
    public static object CreatePairedObject(string domain, CPLLCSDKPlatform owner, BaseClass.SOLNOTECBaseDevice device, bool testing = false)
    {
        string className = $"SOLNOTEC.SDK.Platform.{domain}"; // namespace

        Type type = Type.GetType(className);
        if (type is not null) return Activator.CreateInstance(type, new object[] { owner, device, testing });
        foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
        {
            type = a.GetType(className);
            if (type is not null) break;
        }
        return type is not null ? Activator.CreateInstance(type, new object[] { owner, device, testing }) : null;
    }
}
