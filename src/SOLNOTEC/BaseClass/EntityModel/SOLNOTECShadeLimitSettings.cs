/*
 * Describes a shade's open and close limits: eleven has-flags, whether each limit is set, and
 * which way counts as open. Unlike the tilt limit settings it holds no callback fields, so it
 * records support and state only. Every member is a plain stored field.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeLimitSettings")]

    public class SOLNOTECShadeLimitSettings
    {
        private bool _hasClearCloseLimit;
        public bool hasClearCloseLimit { get { return _hasClearCloseLimit; } set { _hasClearCloseLimit = value; } }

        private bool _hasClearOpenLimit;
        public bool hasClearOpenLimit { get { return _hasClearOpenLimit; } set { _hasClearOpenLimit = value; } }

        /// <summary>
        /// hasCloseIgnoringLimit and hasOpenIgnoringLimit have no value or action in this class;
        /// they are flags only.
        /// </summary>
        private bool _hasCloseIgnoringLimit;
        public bool hasCloseIgnoringLimit { get { return _hasCloseIgnoringLimit; } set { _hasCloseIgnoringLimit = value; } }

        private bool _hasIsCloseLimitSet;
        public bool hasIsCloseLimitSet { get { return _hasIsCloseLimitSet; } set { _hasIsCloseLimitSet = value; } }

        private bool _hasIsOpenLimitSet;
        public bool hasIsOpenLimitSet { get { return _hasIsOpenLimitSet; } set { _hasIsOpenLimitSet = value; } }

        private bool _hasOpenDirection;
        public bool hasOpenDirection { get { return _hasOpenDirection; } set { _hasOpenDirection = value; } }

        private bool _hasOpenIgnoringLimit;
        public bool hasOpenIgnoringLimit { get { return _hasOpenIgnoringLimit; } set { _hasOpenIgnoringLimit = value; } }

        private bool _hasSetCloseLimit;
        public bool hasSetCloseLimit { get { return _hasSetCloseLimit; } set { _hasSetCloseLimit = value; } }

        private bool _hasSetOpenDirection;
        public bool hasSetOpenDirection { get { return _hasSetOpenDirection; } set { _hasSetOpenDirection = value; } }

        private bool _hasSetOpenLimit;
        public bool hasSetOpenLimit { get { return _hasSetOpenLimit; } set { _hasSetOpenLimit = value; } }

        /// <summary>
        /// hasStopLimit pairs with no stored value here; like the clear and set flags, it only
        /// records support.
        /// </summary>
        private bool _hasStopLimit;
        public bool hasStopLimit { get { return _hasStopLimit; } set { _hasStopLimit = value; } }

        private bool _isCloseLimitSet;
        /// <summary>
        /// isCloseLimitSet is not changed by the set or clear flags; hasSetCloseLimit = true leaves
        /// it false until it is written.
        /// </summary>
        public bool isCloseLimitSet { get { return _isCloseLimitSet; } set { _isCloseLimitSet = value; } }

        private bool _isOpenLimitSet;
        public bool isOpenLimitSet { get { return _isOpenLimitSet; } set { _isOpenLimitSet = value; } }

        private SOLNOTECShadeLimitSettingsDirection _openDirection;
        /// <summary>
        /// SOLNOTECShadeLimitSettingsDirection declares no members, so openDirection holds its
        /// default until it is set.
        /// </summary>
        public SOLNOTECShadeLimitSettingsDirection openDirection { get { return _openDirection; } set { _openDirection = value; } }
    }

}
