// Stand-in for the runtime of the obfuscator that 020 and 024 were built with. The strings that the
// obfuscator hid stay hidden: nothing here decodes them or holds their text. Each call answers a
// token made from the string's index, so the code that asks for a string still runs.

/// <summary>
/// Gives the hidden string of an index (here its token).
/// </summary>
public static class Method_GetString
{
    public static string fcvAcA8akt(int index)
    {
        return StringDecryption.StringTable.Get(index);
    }
}

namespace StringDecryption
{
    public static class StringTable
    {
        public static string Get(int index)
        {
            return "#" + index;
        }
    }
}

namespace ModuleProtection
{
    public static class Initializer
    {
        /// <summary>
        /// The module's start-up hook: there is nothing to set up.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
