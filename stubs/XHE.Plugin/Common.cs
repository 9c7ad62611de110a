// Stand-in for the host program's plugin SDK, which no registry serves: the command list entry
// and the test content items that a plugin hands to its base class.
namespace XHEPluginsCommon
{
    public class PluginCommandInfo
    {
        public PluginCommandInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace XHEPluginsCommon.ForTests
{
    public class TestContentItem
    {
        internal TestContentItem(string relativePath)
        {
            RelativePath = relativePath;
        }

        /// <summary>
        /// The file's path relative to the plugin's folder, and to the script folder it is
        /// copied into.
        /// </summary>
        public string RelativePath { get; }
    }

    public static class TestContentItemFactory
    {
        public static TestContentItem CreateManualItem(string relativePath)
        {
            return new TestContentItem(relativePath);
        }
    }
}
