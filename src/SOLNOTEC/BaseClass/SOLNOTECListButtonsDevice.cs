namespace SOLNOTEC.BaseClass
{
    /// <summary>
    /// A project's device that shows a list of buttons.
    /// </summary>
    public class SOLNOTECListButtonsDevice : SOLNOTECBaseDevice
    {
        /// <summary>
        /// The cover type the project's device declares for its list.
        /// </summary>
        private string _coverType = string.Empty;
        public string coverType { get { return _coverType; } set { _coverType = value; } }
    }

}
