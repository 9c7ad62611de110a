// Stand-in for the host program's plugin SDK, which no registry serves: the base class of a
// plugin and the host's connection, with only the members that the plugin calls.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Resources;
using System.Threading.Tasks;
using XHEPluginsCommon;
using XHEPluginsCommon.ForTests;

namespace XHE.Plugin
{
    public abstract class PluginBase
    {
        /// <summary>
        /// The host's connection; the host sets it before it runs a command.
        /// </summary>
        public static Connector _Connector;

        private readonly TestContentItem[] _testContentItems;

        /// <summary>
        /// The host reads the plugin's texts from the resource manager; this stand-in needs none.
        /// </summary>
        protected PluginBase(ResourceManager resourceManager, TestContentItem[] testContentItems)
        {
            _testContentItems = testContentItems;
        }

        public abstract ICollection<PluginCommandInfo> Commands { get; }

        public abstract int PluginContentFlags { get; }

        public abstract string GetFullName(string language);

        public abstract Task<string> RunCommand(string command, NameValueCollection args);

        /// <summary>
        /// Copies each test content item from the plugin's folder into the script folder, at the
        /// same relative path.
        /// </summary>
        public Task InitTest()
        {
            string pluginFolder = Path.GetDirectoryName(GetType().Assembly.Location);
            foreach (TestContentItem item in _testContentItems)
            {
                string target = Path.Combine(_Connector.ScriptFolder, item.RelativePath);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(pluginFolder, item.RelativePath), target, true);
            }

            return Task.CompletedTask;
        }
    }

    public class Connector
    {
        public Connector(string scriptFolder)
        {
            ScriptFolder = scriptFolder;
        }

        /// <summary>
        /// The folder of the running script.
        /// </summary>
        public string ScriptFolder { get; }
    }
}
