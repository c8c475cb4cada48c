/*
 * Describes a device's network adapters: a string-keyed dictionary of adapter entries, plus
 * hasAdapters, which no code here keeps in step with the dictionary's contents.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("networkAdapterInformation")]

    public class SOLNOTECNetworkAdapterInformation
    {
        private bool _hasAdapters;
        public bool hasAdapters { get { return _hasAdapters; } set { _hasAdapters = value; } }

        private Dictionary<string, SOLNOTECNetworkAdapterInformationAdapter> _adapters = new Dictionary<string, SOLNOTECNetworkAdapterInformationAdapter>();
        public Dictionary<string, SOLNOTECNetworkAdapterInformationAdapter> adapters { get { return _adapters; } set { _adapters = value; } }
    }

}
