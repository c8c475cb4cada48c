using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    // Names of the entity types and units that several capabilities share
    public static class SOLNOTECCommonTypes
    {
        public const string _Color = "color";
        public const string _Dbm = "dBm";
        public const string _Intensity = "intensity";
        public const string _Level = "level";
        public const string _NumberedScene = "numberedScene";
        public const string _Strength = "strength";
        public const string Minutes = "min";
        public const string Percent = "%";
    }
}
