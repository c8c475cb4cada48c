using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    // Names the API object a capability class stands for
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SOLNOTECApiAttribute : Attribute
    {
        private readonly string _apiName;
        public string apiName { get { return _apiName; } }

        public SOLNOTECApiAttribute(string apiName)
        {
            _apiName = apiName;
        }
    }
}
