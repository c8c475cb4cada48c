namespace SOLNOTEC.SDK
{
    // What a configuration controller is built on: the definition whose items the host shows
    public class CPLLCIOArgs
    {
        public CPLLCIOArgs(CPLLCIO definition)
        {
            _definition = definition;
        }

        private readonly CPLLCIO _definition;
        public CPLLCIO Definition { get { return _definition; } }
    }
}
