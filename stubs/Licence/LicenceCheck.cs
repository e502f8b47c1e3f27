// Stand-in for the vendor's licence check: the key judge behind the licence server, which these
// machines do not have. It refuses every key, so the program stays in trial mode with every trial
// limit in force. It knows no key format and makes no keys.

namespace Licence
{
    /// <summary>
    /// Judges a registration key.
    /// </summary>
    public static class LicenceCheck
    {
        /// <summary>
        /// The number of copies the key licenses to the name; 0 when the key is refused, which the
        /// stand-in does for every key.
        /// </summary>
        public static int Check(string name, string key)
        {
            return 0;
        }
    }
}
