/*
 * Describes a power meter capability: flags say which readings and energy reset it offers, doubles
 * hold the readings, and an optional callback performs the reset.
 * SOLNOTECSensorDevice.setResetEnergy reaches it through Capabilities.powerMetering and, when one
 * is present, sets energy to 0.
 */
using System;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.BaseClass
{
    [SOLNOTECApi("powerMetering")]

    public class SOLNOTECPowerMeter
    {
        /// <summary>
        /// Each has-flag starts false, and no constructor shown here turns any of them on.
        /// </summary>
        private bool _hasAmperage;
        public bool hasAmperage { get { return _hasAmperage; } set { _hasAmperage = value; } }

        private bool _hasEnergy;
        public bool hasEnergy { get { return _hasEnergy; } set { _hasEnergy = value; } }

        private bool _hasFrequency;
        public bool hasFrequency { get { return _hasFrequency; } set { _hasFrequency = value; } }

        private bool _hasPower;
        public bool hasPower { get { return _hasPower; } set { _hasPower = value; } }

        private bool _hasVoltage;
        public bool hasVoltage { get { return _hasVoltage; } set { _hasVoltage = value; } }

        private bool _canResetEnergy;
        public bool canResetEnergy { get { return _canResetEnergy; } set { _canResetEnergy = value; } }

        private bool _isPresent;
        public bool isPresent { get { return _isPresent; } set { _isPresent = value; } }

        /// <summary>
        /// Readings start at 0 and are only stored here. Nothing checks their range or keeps them
        /// in step with the flags.
        /// </summary>
        private double _amperage;
        public double amperage { get { return _amperage; } set { _amperage = value; } }

        private double _energy;
        public double energy { get { return _energy; } set { _energy = value; } }

        private double _frequency;
        public double frequency { get { return _frequency; } set { _frequency = value; } }

        private double _power;
        public double power { get { return _power; } set { _power = value; } }

        private double _voltage;
        public double voltage { get { return _voltage; } set { _voltage = value; } }

        /// <summary>
        /// A public field that stays null until something assigns it.
        /// </summary>
        public Action onResetEnergy;
    }

}
