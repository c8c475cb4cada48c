/*
 * Builds the markup strings that wrap the controls' createUI output: a header, pages, control
 * groups and button groups, each opener matched by its closer. Flags become 1 or 0, and titles and
 * text are escaped.
 */
using System;
using System.Security;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Layout markup of an extension's screen: a header, a page holding groups of controls, and a
    /// footer. Each Begin has its End.
    /// </summary>
    public static class CPLLCSDKUIX
    {
        public static string uiHeader(bool hasHome, bool hasRoom, bool hasTile = false, bool hasTileOnly = false, bool hasPin = false)
        {
            // For example, uiHeader(true, false) gives "<header home='1' room='0' tile='0'
            // tileOnly='0' pin='0'/>".
            return string.Format("<header home='{0}' room='{1}' tile='{2}' tileOnly='{3}' pin='{4}'/>",
              flag(hasHome), flag(hasRoom), flag(hasTile), flag(hasTileOnly), flag(hasPin));
        }

        public static string uiPageBegin(string title, bool hasScroll)
        {
            // An apostrophe in the title becomes &apos;, so the single-quoted attribute stays
            // intact.
            return string.Format("<page title='{0}' scroll='{1}'>", SecurityElement.Escape(title), flag(hasScroll));
        }

        public static string uiPageEnd() { return "</page>"; }

        public static string uiFooter(string text) { return "<footer>" + SecurityElement.Escape(text) + "</footer>"; }

        public static string uiControlGroupBegin(string title, int width)
        {
            return string.Format("<group title='{0}' width='{1}'>", SecurityElement.Escape(title), width);
        }

        public static string uiControlGroupEnd(int width) { return "</group>"; }

        public static string uiButtonGroupBegin(int width) { return string.Format("<buttons width='{0}'>", width); }

        public static string uiButtonGroupEnd(int width) { return "</buttons>"; }

        private static int flag(bool value) { return value ? 1 : 0; }
    }
}
