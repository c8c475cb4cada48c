/*
 * Holds eighteen bool flags, one per menu navigation button, each exposed through a plain get-set
 * property over a private field that starts false. The class has no base type in its declaration
 * and declares no methods. The flag names line up one to one with the members of
 * SOLNOTECMenuButtonAction, for example hasPageUp with pageUp.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// The attribute carries the name "menuButton"; everything below is plain state with no logic.
    /// </summary>
    [SOLNOTECApi("menuButton")]

    public class SOLNOTECMenuButton
    {
        /// <summary>
        /// A flag left false reports its button as absent, and only an assignment through its
        /// setter changes it.
        /// </summary>
        private bool _hasBack;
        public bool hasBack { get { return _hasBack; } set { _hasBack = value; } }

        private bool _hasClear;
        public bool hasClear { get { return _hasClear; } set { _hasClear = value; } }

        private bool _hasDown;
        public bool hasDown { get { return _hasDown; } set { _hasDown = value; } }

        private bool _hasExit;
        public bool hasExit { get { return _hasExit; } set { _hasExit = value; } }

        private bool _hasHome;
        public bool hasHome { get { return _hasHome; } set { _hasHome = value; } }

        private bool _hasInfo;
        public bool hasInfo { get { return _hasInfo; } set { _hasInfo = value; } }

        private bool _hasLeft;
        public bool hasLeft { get { return _hasLeft; } set { _hasLeft = value; } }

        private bool _hasMenu;
        public bool hasMenu { get { return _hasMenu; } set { _hasMenu = value; } }

        private bool _hasOptions;
        public bool hasOptions { get { return _hasOptions; } set { _hasOptions = value; } }

        private bool _hasPageDown;
        public bool hasPageDown { get { return _hasPageDown; } set { _hasPageDown = value; } }

        private bool _hasPageUp;
        public bool hasPageUp { get { return _hasPageUp; } set { _hasPageUp = value; } }

        /// <summary>
        /// hasPopupMenu and hasTopMenu are separate from hasMenu, and each has its own action
        /// member.
        /// </summary>
        private bool _hasPopupMenu;
        public bool hasPopupMenu { get { return _hasPopupMenu; } set { _hasPopupMenu = value; } }

        private bool _hasRight;
        public bool hasRight { get { return _hasRight; } set { _hasRight = value; } }

        private bool _hasSearch;
        public bool hasSearch { get { return _hasSearch; } set { _hasSearch = value; } }

        private bool _hasSelect;
        public bool hasSelect { get { return _hasSelect; } set { _hasSelect = value; } }

        private bool _hasSettings;
        public bool hasSettings { get { return _hasSettings; } set { _hasSettings = value; } }

        private bool _hasTopMenu;
        public bool hasTopMenu { get { return _hasTopMenu; } set { _hasTopMenu = value; } }

        private bool _hasUp;
        public bool hasUp { get { return _hasUp; } set { _hasUp = value; } }
    }
}
