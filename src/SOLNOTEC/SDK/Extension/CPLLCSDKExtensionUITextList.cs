/*
 * Publishes up to maxLines text lines as one newline-joined property, keyed by the list's own name
 * instead of the "ui" + id key. setLines caps and compares the lines before publishing, so an
 * unchanged set causes no write.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Read-only lines of text, published newline-joined under the list's name and capped at
    /// maxLines.
    /// </summary>
    public class CPLLCSDKExtensionUITextList : CPLLCSDKExtensionUIBase
    {
        private string _name;
        private int _maxLines;
        private bool _isTesting;
        private List<string> _lines = new List<string>();

        public CPLLCSDKExtensionUITextList(ICPLLCOwner owner, string name, int id, int maxLines, bool hasSave, bool hasEvents)
          : base(owner, id)
        {
            _name = name;
            _maxLines = maxLines;
        }

        /// <summary>
        /// With name "log" the property key is plain "log". establishProperties doesn't call the
        /// base, so no label, visible or enabled properties are made.
        /// </summary>
        public override string key(string suffix = "") { return _name + suffix; }

        /// <summary>
        /// While testing, each new set of lines is also written to onConsole.
        /// </summary>
        public void Link(bool isTesting) { _isTesting = isTesting; }

        public override void establishProperties() { addProperty(string.Empty, text()); }

        public void initializeUI() { setProperty(string.Empty, text()); }

        public void setLines(List<string> lines)
        {
            // Lines beyond maxLines are dropped, and a maxLines of zero or less keeps none. The
            // comparison is against the capped lines.
            List<string> capped = lines.Take(_maxLines).ToList();
            if (capped.SequenceEqual(_lines)) return;

            _lines = capped;
            if (_isTesting) onConsole?.Invoke(_name + ": " + string.Join(" | ", _lines));
            setProperty(string.Empty, text());
        }

        private string text() { return string.Join("\n", _lines); }

        public override string createUI(int width) { return markup("list", width, string.Empty); }
    }
}
