// Stand-in for the obfuscator's string table. The plug-in's hidden strings are not decoded:
// every id gives string.Empty. Where HALCON receives such an empty parameter value, the
// HALCON stand-in raises a HalconException and the plug-in's own error path records it.
namespace StringTable
{
    public static class ResourceStrings
    {
        public static string KX0HrYNeb(int id) => string.Empty;
        public static string GetString(int id) => string.Empty;
    }
}
