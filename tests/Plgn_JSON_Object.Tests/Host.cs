using System.Activities;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using XHE.Plugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plgn_JSON_Object.Tests
{
    /// <summary>
    /// Joins the plugin as the host does: a MEF container over the plugin's assembly, and a
    /// temporary script folder in PluginBase._Connector.
    /// </summary>
    internal static class Host
    {
        private static readonly AssemblyCatalog Catalog = new AssemblyCatalog(typeof(global::Plgn_JSON_Object.Plgn_JSON_Object).Assembly);

        public static readonly PluginBase Plugin = new CompositionContainer(Catalog).GetExportedValue<PluginBase>();

        public static readonly string ScriptFolder = Directory.CreateTempSubdirectory().FullName;

        static Host()
        {
            PluginBase._Connector = new Connector(ScriptFolder);
        }

        /// <summary>
        /// Each call composes anew, so no activity keeps the arguments of another test.
        /// </summary>
        public static Activity[] Activities()
        {
            return new CompositionContainer(Catalog).GetExportedValues<Activity>().ToArray();
        }

        public static Task<string> Run(string command, params string[] pairs)
        {
            var args = new NameValueCollection();
            for (int i = 0; i < pairs.Length; i += 2)
                args.Add(pairs[i], pairs[i + 1]);
            return Plugin.RunCommand(command, args);
        }

        public static object Invoke(string activityName, params string[] pairs)
        {
            Activity activity = Activities().Single(a => a.GetType().Name == activityName);
            for (int i = 0; i < pairs.Length; i += 2)
                activity.GetType().GetProperty(pairs[i]).SetValue(activity, new InArgument<string>(pairs[i + 1]));
            return WorkflowInvoker.Invoke((dynamic)activity);
        }

        /// <summary>
        /// Writes a file into the script folder and returns its full path.
        /// </summary>
        public static string WriteFile(string name, string content)
        {
            string path = Path.Combine(ScriptFolder, name);
            File.WriteAllText(path, content);
            return path;
        }
    }
}
