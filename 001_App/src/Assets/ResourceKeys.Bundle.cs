/*
 * The firmware bundle's key, IV and file name. The build's EncryptTask writes them into these
 * lines before the program is compiled, and ClearConfigTask empties them again afterwards, so no
 * key is ever kept in the source.
 */
namespace Assets
{
    public static partial class ResourceKeys
    {
        public static string hv() { return ""; }
        public static string hW() { return ""; }
        public static string hw() { return ""; }
    }
}
