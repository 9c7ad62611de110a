// Stand-in for the host program's plugin SDK, which no registry serves: the converters and file
// tools that the plugin's commands call.
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using XHEPluginsCommon.Attributes;

namespace XHE.Plugin.Tools
{
    public static class StringObjectConverter
    {
        public static T convert_from_string<T>(string value)
        {
            if (value == null)
                return default;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static string convert_to_string(object value)
        {
            if (value is bool flag)
                return flag ? "true" : "false";
            return value?.ToString() ?? "";
        }
    }

    public static class FileTools
    {
        /// <summary>
        /// Makes a relative path full against the connector's script folder; null and rooted
        /// paths come back unchanged.
        /// </summary>
        public static Task<string> GetFullPathFromScriptFolder(string path, Connector connector, FilePathAttribute attribute)
        {
            if (path == null || Path.IsPathRooted(path))
                return Task.FromResult(path);
            return Task.FromResult(Path.GetFullPath(Path.Combine(connector.ScriptFolder, path)));
        }
    }
}
