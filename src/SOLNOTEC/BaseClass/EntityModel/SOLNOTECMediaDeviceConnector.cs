/*
 * Value type for connectors entries; it declares no members.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECMediaDeviceConnector
    {
    }
}
