using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECPoolPartProperty
    {
        /// <summary>
        /// The entity property name of the pool value.
        /// </summary>
        private string _Name = String.Empty;
        public string Name { get { return _Name; } set { _Name = value; } }

        /// <summary>
        /// The command name registered when the value can be set.
        /// </summary>
        private string _SetCommand = String.Empty;
        public string SetCommand { get { return _SetCommand; } set { _SetCommand = value; } }
    }

}
