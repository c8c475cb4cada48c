/*
 * Declares what a thermostat control offers: a callback for automatic setpoint changes, setup and
 * update steps that take heating and cooling ranges, and building its UI at a given width.
 */
using System;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// A thermostat control whatever its value type.
    /// </summary>
    public interface IThermostat
    {
        Action<double> onAutoSetpointTo { get; set; }
        void establishProperties(SOLNOTECRange heat, SOLNOTECRange cool);
        void establishEvents();
        void initializeUI();
        void updateDeviceValues();
        void updateRange(SOLNOTECRange heat, SOLNOTECRange cool);
        void updateUI(bool visible, bool enabled);
        string createUI(int width);
    }
}
