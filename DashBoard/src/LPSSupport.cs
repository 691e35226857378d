using System;

namespace DashBoard
{
    /// <summary>
    /// A support (licence) code to register, look up or give back, with what the registration
    /// service says about it.
    /// </summary>
    [Serializable]
    public class LPSSupport
    {
        public string code = string.Empty;
        public DateTime expiration_date = DateTime.MinValue;
    }
}
