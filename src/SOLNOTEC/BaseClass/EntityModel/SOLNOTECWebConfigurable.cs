/*
 * Holds a URL string and a separate presence flag as plain settable properties on a class tagged
 * with an API name.
 */
using Crestron.DeviceDrivers.SDK;
using System;
using System.Numerics;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("webConfigurable")]

    public class SOLNOTECWebConfigurable
    {
        public const string UrlPropertyName = "url";
        /// <summary>
        /// Defaults to true and is independent of url, so setting either property never changes the
        /// other.
        /// </summary>
        private bool _hasUrl = true;
        public bool hasUrl { get { return _hasUrl; } set { _hasUrl = value; } }

        private string _url = String.Empty;
        public string url { get { return _url; } set { _url = value; } }

    }

}
