namespace SOLNOTEC.SDK
{
    // One item of a configuration step: its key, what the host shows, and its default value
    public class CPLLCIOItem
    {
        private string _key;
        public string Key { get { return _key; } set { _key = value; } }

        private string _title;
        public string Title { get { return _title; } set { _title = value; } }

        private string _detail;
        public string Detail { get { return _detail; } set { _detail = value; } }

        private object _default;
        public object Default { get { return _default; } set { _default = value; } }
    }
}
