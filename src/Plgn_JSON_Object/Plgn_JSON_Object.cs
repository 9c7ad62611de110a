/*
 * Exposes JSON formatting, minifying, schema validation, XML and BSON conversion and path lookup
 * as named plugin commands. RunCommand matches the command string and reads the arguments it needs
 * from the name/value collection. It converts each argument from its string form and calls the
 * Work.Plgn_JSON method of the same name on a pool thread. Commands ending in file first resolve
 * their path argument through FileTools.GetFullPathFromScriptFolder, passing the FilePathAttribute
 * read by reflection from the Work method's parameter. StringObjectConverter turns each result
 * back into a string before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;
using XHE.Plugin;
using XHE.Plugin.Tools;
using XHEPluginsCommon;
using XHEPluginsCommon.Attributes;
using XHEPluginsCommon.ForTests;

namespace Plgn_JSON_Object
{
    /// <summary>
    /// The Plugin attribute and the MEF Export as PluginBase make this class discoverable through
    /// composition as a plugin.
    /// </summary>
    [Plugin]
    [System.ComponentModel.Composition.Export(typeof(PluginBase))]
    public class Plgn_JSON_Object : PluginBase
    {
        /// <summary>
        /// Names of the fifteen commands; each matches a case label in RunCommand and a static
        /// method of Work.Plgn_JSON with the same name, so a new command needs all three kept in
        /// step.
        /// </summary>
        public override ICollection<PluginCommandInfo> Commands { get; } = new PluginCommandInfo[]
        {
            new PluginCommandInfo("format"),
            new PluginCommandInfo("format_from_file"),
            new PluginCommandInfo("minify"),
            new PluginCommandInfo("minify_from_file"),
            new PluginCommandInfo("validate_json"),
            new PluginCommandInfo("validate_json_from_file"),
            new PluginCommandInfo("get_json_from_xml"),
            new PluginCommandInfo("get_json_from_xml_file"),
            new PluginCommandInfo("get_xml_from_json"),
            new PluginCommandInfo("get_xml_from_json_file"),
            new PluginCommandInfo("get_by_path"),
            new PluginCommandInfo("get_by_path_from_file"),
            new PluginCommandInfo("to_bson"),
            new PluginCommandInfo("to_bson_from_file"),
            new PluginCommandInfo("get_json_from_bson"),
        };

        /// <summary>
        /// Two sample files under the Resources folder, handed to the base constructor.
        /// </summary>
        private static readonly TestContentItem[] _testContentItems =
        {
            TestContentItemFactory.CreateManualItem(Path.Combine("Resources", "test.xml")),
            TestContentItemFactory.CreateManualItem(Path.Combine("Resources", "test_file.json")),
        };

        /// <summary>
        /// The base receives this assembly's resource manager together with the sample items; the
        /// class keeps no other state.
        /// </summary>
        public Plgn_JSON_Object(): base(global::Plgn_JSON_Object.Properties.Resources.ResourceManager, _testContentItems) {}

        /// <summary>
        /// The language argument is ignored, so every language gets the same name.
        /// </summary>
        public override string GetFullName(string language)
        {
            return "Plgn_JSON";
        }

        public override int PluginContentFlags => 9;

        /// <summary>
        /// Each data case awaits a Task.Run over an async lambda, which Task.Run unwraps, then a
        /// ContinueWith that converts the result to text. Because the continuation reads x.Result,
        /// an exception from the Work method, such as malformed JSON, reaches the caller wrapped in
        /// an AggregateException.
        /// </summary>
        public override async Task<string> RunCommand(string command, NameValueCollection args)
        {
            // Only a null command or a null collection is rejected; a key missing from args is
            // not, since NameValueCollection returns null for it and that null goes on to the
            // converter.
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            if (args == null)
                throw new ArgumentNullException(nameof(args));

            switch (command)
            {
                // InitTest is matched by its own name, apart from the Commands list, and answers
                // with an empty string once it completes.
                case nameof(InitTest):
                    await InitTest();
                    return "";
case "format":
                    // Text commands take their payload inline; here the json key goes to
                    // Work.Plgn_JSON.format and the indented text comes back.
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.format(StringObjectConverter.convert_from_string<string>(args["json"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "format_from_file":
                    // The literal strings null, null!, NULL and None in path all become a real
                    // null before resolution; any other text, empty included, passes as given. The
                    // attribute comes from the parameter named path of the Work method looked up
                    // by name, so renaming either makes this lookup throw.
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.format_from_file(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder(args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"], PluginBase._Connector,typeof(Work.Plgn_JSON).GetMethod("format_from_file").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>()))); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "minify":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.minify(StringObjectConverter.convert_from_string<string>(args["json"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "minify_from_file":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.minify_from_file(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder(args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"], PluginBase._Connector,typeof(Work.Plgn_JSON).GetMethod("minify_from_file").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>()))); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "validate_json":
                    // Two inline arguments, the JSON and the schema under json_schema; the boolean
                    // result is turned into text by convert_to_string.
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.validate_json(StringObjectConverter.convert_from_string<string>(args["json"]), StringObjectConverter.convert_from_string<string>(args["json_schema"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "validate_json_from_file":
                    // Only the JSON comes from a file; the schema is still read inline from
                    // json_schema.
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.validate_json_from_file(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder(args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"], PluginBase._Connector,typeof(Work.Plgn_JSON).GetMethod("validate_json_from_file").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["json_schema"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "get_json_from_xml":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.get_json_from_xml(StringObjectConverter.convert_from_string<string>(args["xml"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "get_json_from_xml_file":
                    // This command reads path_xml_file, not path, and looks up the parameter of
                    // that name, so the key, the parameter name and the string given to First must
                    // agree.
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.get_json_from_xml_file(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder(args["path_xml_file"] == "null" || args["path_xml_file"] == "null!" || args["path_xml_file"] == "NULL" || args["path_xml_file"] == "None" ? null : args["path_xml_file"], PluginBase._Connector,typeof(Work.Plgn_JSON).GetMethod("get_json_from_xml_file").GetParameters().First(x => x.Name.Equals("path_xml_file")).GetCustomAttribute<FilePathAttribute>()))); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "get_xml_from_json":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.get_xml_from_json(StringObjectConverter.convert_from_string<string>(args["json"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "get_xml_from_json_file":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.get_xml_from_json_file(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder(args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"], PluginBase._Connector,typeof(Work.Plgn_JSON).GetMethod("get_xml_from_json_file").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>()))); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "get_by_path":
                    // json_path holds the JSON Path expression, passed on unchanged with the JSON
                    // text.
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.get_by_path(StringObjectConverter.convert_from_string<string>(args["json"]), StringObjectConverter.convert_from_string<string>(args["json_path"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "get_by_path_from_file":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.get_by_path_from_file(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder(args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"], PluginBase._Connector,typeof(Work.Plgn_JSON).GetMethod("get_by_path_from_file").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>())), StringObjectConverter.convert_from_string<string>(args["json_path"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "to_bson":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.to_bson(StringObjectConverter.convert_from_string<string>(args["json"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "to_bson_from_file":
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.to_bson_from_file(StringObjectConverter.convert_from_string<string>(await FileTools.GetFullPathFromScriptFolder(args["path"] == "null" || args["path"] == "null!" || args["path"] == "NULL" || args["path"] == "None" ? null : args["path"], PluginBase._Connector,typeof(Work.Plgn_JSON).GetMethod("to_bson_from_file").GetParameters().First(x => x.Name.Equals("path")).GetCustomAttribute<FilePathAttribute>()))); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
case "get_json_from_bson":
                    // The bson key carries base-64 text of the kind to_bson produces.
                    return await Task.Run(async () => 
                        { return Work.Plgn_JSON.get_json_from_bson(StringObjectConverter.convert_from_string<string>(args["bson"])); })
                        .ContinueWith(x => StringObjectConverter.convert_to_string(x.Result));
                // An unknown name yields this text rather than an exception, so callers must check
                // the returned string.
                default:
                    return "command not found";
            }
        }
    }
}
