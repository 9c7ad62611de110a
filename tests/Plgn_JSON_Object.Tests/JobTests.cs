/*
 * Runs every job of the plugin twice over: once as a command by its snake_case name through
 * Host.Run, and once as an activity by its class name through Host.Invoke. Commands get file names
 * relative to Host's shared script folder, which the plugin resolves against the connector, while
 * activities get the full paths that WriteFile returns. Commands answer with text such as "true",
 * and activities with typed values such as bool. All tests share that one folder and plugin
 * instance, so each test writes files under its own names, and Host turns off parallel runs.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Plgn_JSON_Object.Tests
{
    /// <summary>
    /// One test a job, each reaching the command and the activity of the job.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The expected formatting of {"a":1}: a two-space indent, with lines joined by the
        /// platform's own newline rather than a bare "\n".
        /// </summary>
        private static readonly string Indented = "{\n  \"a\": 1\n}".Replace("\n", Environment.NewLine);

        /// <summary>
        /// A date-like string, which every job must give back as written.
        /// </summary>
        private const string Dated = "{\"d\":\"2020-01-01T10:00:00+05:45\"}";

        /// <summary>
        /// The sequence check is ordered, so the plugin's Commands must list these 15 names in
        /// exactly this order.
        /// </summary>
        [Fact]
        public void HostFindsThePluginAndItsActivities()
        {
            Assert.Equal(new[]
            {
                "format", "format_from_file", "minify", "minify_from_file", "validate_json", "validate_json_from_file",
                "get_json_from_xml", "get_json_from_xml_file", "get_xml_from_json", "get_xml_from_json_file",
                "get_by_path", "get_by_path_from_file", "to_bson", "to_bson_from_file", "get_json_from_bson",
            }, Host.Plugin.Commands.Select(c => c.Name));
            Assert.Equal("Plgn_JSON", Host.Plugin.GetFullName("en"));
            Assert.Equal(9, Host.Plugin.PluginContentFlags);
            var activities = Host.Activities();
            // Counting distinct types makes this a check of 15 different activity classes, one for
            // each command, whatever number of instances the container exports.
            Assert.Equal(15, activities.Select(a => a.GetType()).Distinct().Count());
            // Every exported activity, not only FormatFromFile, must carry the prefix in its
            // DisplayName.
            Assert.All(activities, a => Assert.StartsWith("Json.NET Plugin:", a.DisplayName));
        }

        [Fact]
        public async Task FormatsJson()
        {
            string path = Host.WriteFile("format.json", "{\"a\":1}");
            Assert.Equal(Indented, await Host.Run("format", "json", "{\"a\":1}"));
            // The bare name works only because the plugin joins it to Host.ScriptFolder, where
            // WriteFile put the file.
            Assert.Equal(Indented, await Host.Run("format_from_file", "path", "format.json"));
            // Activities take PascalCase property names, and Host wraps each value as an
            // InArgument<string>.
            Assert.Equal(Indented, Host.Invoke("Format", "Json", "{\"a\":1}"));
            Assert.Equal(Indented, Host.Invoke("FormatFromFile", "Path", path));
            // Contains is used because the indented output spans several lines; the quoted date,
            // offset included, must appear unchanged.
            Assert.Contains("\"2020-01-01T10:00:00+05:45\"", await Host.Run("format", "json", Dated));
        }

        [Fact]
        public async Task MinifiesJson()
        {
            string path = Host.WriteFile("minify.json", "{ \"a\" : [ 1, 2 ] }");
            Assert.Equal("{\"a\":[1,2]}", await Host.Run("minify", "json", "{ \"a\" : [ 1, 2 ] }"));
            Assert.Equal("{\"a\":[1,2]}", await Host.Run("minify_from_file", "path", "minify.json"));
            Assert.Equal("{\"a\":[1,2]}", Host.Invoke("Minify", "Json", "{ \"a\" : [ 1, 2 ] }"));
            Assert.Equal("{\"a\":[1,2]}", Host.Invoke("MinifyFromFile", "Path", path));
            // Minified output already has no spaces, so the whole text must come back exactly as
            // given.
            Assert.Equal(Dated, await Host.Run("minify", "json", Dated));
        }

        [Fact]
        public async Task ValidatesJsonAgainstASchema()
        {
            // The schema accepts an object whose "a" is an integer, so {"a":1} passes and
            // {"a":"x"} fails.
            const string schema = "{\"type\":\"object\",\"properties\":{\"a\":{\"type\":\"integer\"}}}";
            string good = Host.WriteFile("good.json", "{\"a\":1}");
            string bad = Host.WriteFile("bad.json", "{\"a\":\"x\"}");
            Assert.Equal("true", await Host.Run("validate_json", "json", "{\"a\":1}", "json_schema", schema));
            Assert.Equal("false", await Host.Run("validate_json", "json", "{\"a\":\"x\"}", "json_schema", schema));
            Assert.Equal("true", await Host.Run("validate_json_from_file", "path", "good.json", "json_schema", schema));
            Assert.Equal("false", await Host.Run("validate_json_from_file", "path", "bad.json", "json_schema", schema));
            // The activity returns a boxed bool, so the expected value is true and not the string
            // "true".
            Assert.Equal(true, Host.Invoke("ValidateJson", "Json", "{\"a\":1}", "JsonSchema", schema));
            Assert.Equal(false, Host.Invoke("ValidateJson", "Json", "{\"a\":\"x\"}", "JsonSchema", schema));
            Assert.Equal(true, Host.Invoke("ValidateJsonFromFile", "Path", good, "JsonSchema", schema));
            Assert.Equal(false, Host.Invoke("ValidateJsonFromFile", "Path", bad, "JsonSchema", schema));
            // The date must stay a JSON string, so it fails the integer type and the command
            // answers "false".
            Assert.Equal("false", await Host.Run("validate_json", "json", Dated, "json_schema", "{\"properties\":{\"d\":{\"type\":\"integer\"}}}"));
        }

        [Fact]
        public async Task ConvertsXmlToJson()
        {
            string path = Host.WriteFile("convert.xml", "<a><b>1</b></a>");
            // The element text "1" becomes the JSON string "1", not the number 1.
            Assert.Equal("{\"a\":{\"b\":\"1\"}}", await Host.Run("get_json_from_xml", "xml", "<a><b>1</b></a>"));
            Assert.Equal("{\"a\":{\"b\":\"1\"}}", await Host.Run("get_json_from_xml_file", "path_xml_file", "convert.xml"));
            Assert.Equal("{\"a\":{\"b\":\"1\"}}", Host.Invoke("GetJsonFromXml", "Xml", "<a><b>1</b></a>"));
            Assert.Equal("{\"a\":{\"b\":\"1\"}}", Host.Invoke("GetJsonFromXmlFile", "PathXmlFile", path));
            // The same file is rewritten as Latin-1 bytes with a matching declaration, where é is
            // one byte that is not valid UTF-8 on its own. The result is "café" only if the reader
            // follows the declared encoding.
            File.WriteAllBytes(path, Encoding.Latin1.GetBytes("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><a>caf\u00e9</a>"));
            // EndsWith checks only the end of the JSON, so whatever comes before the "a" property
            // is not compared.
            Assert.EndsWith("\"a\":\"caf\u00e9\"}", await Host.Run("get_json_from_xml_file", "path_xml_file", "convert.xml"));
        }

        [Fact]
        public async Task ConvertsJsonToXml()
        {
            string path = Host.WriteFile("convert.json", "{\"a\":{\"b\":1}}");
            // The JSON is wrapped in an element named root, and the number 1 becomes the text 1.
            Assert.Equal("<root><a><b>1</b></a></root>", await Host.Run("get_xml_from_json", "json", "{\"a\":{\"b\":1}}"));
            Assert.Equal("<root><a><b>1</b></a></root>", await Host.Run("get_xml_from_json_file", "path", "convert.json"));
            Assert.Equal("<root><a><b>1</b></a></root>", Host.Invoke("GetXmlFromJson", "Json", "{\"a\":{\"b\":1}}"));
            Assert.Equal("<root><a><b>1</b></a></root>", Host.Invoke("GetXmlFromJsonFile", "Path", path));
            Assert.Equal("<root><d>2020-01-01T10:00:00+05:45</d></root>", await Host.Run("get_xml_from_json", "json", Dated));
        }

        [Fact]
        public async Task GetsAnElementByJsonPath()
        {
            string path = Host.WriteFile("path.json", "{\"a\":{\"b\":[1,5]}}");
            // The index is zero-based, so a.b[1] selects the second element of [1,5], which is 5.
            Assert.Equal("5", await Host.Run("get_by_path", "json", "{\"a\":{\"b\":[1,5]}}", "json_path", "a.b[1]"));
            Assert.Equal("5", await Host.Run("get_by_path_from_file", "path", "path.json", "json_path", "a.b[1]"));
            Assert.Equal("5", Host.Invoke("GetByPath", "Json", "{\"a\":{\"b\":[1,5]}}", "JsonPath", "a.b[1]"));
            Assert.Equal("5", Host.Invoke("GetByPathFromFile", "Path", path, "JsonPath", "a.b[1]"));
            // A string value comes back as its bare text, without JSON quotes.
            Assert.Equal("2020-01-01T10:00:00+05:45", await Host.Run("get_by_path", "json", Dated, "json_path", "d"));
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Russian culture writes decimals with a comma, so the expected "1.5" proves that the
            // number is formatted without the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                Assert.Equal("1.5", await Host.Run("get_by_path", "json", "{\"a\":1.5}", "json_path", "a"));
            }
            finally
            {
                // The old culture is restored even when the assert fails, so later tests run under
                // the culture they started with.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public async Task ConvertsJsonToBsonAndBack()
        {
            string path = Host.WriteFile("bson.json", "{\"a\":1}");
            // The BSON comes back as text. It is compared only for equality among the four routes
            // and then fed back in.
            string bson = await Host.Run("to_bson", "json", "{\"a\":1}");
            Assert.Equal(bson, await Host.Run("to_bson_from_file", "path", "bson.json"));
            Assert.Equal(bson, Host.Invoke("ToBson", "Json", "{\"a\":1}"));
            Assert.Equal(bson, Host.Invoke("ToBsonFromFile", "Path", path));
            // Decoding the BSON gives indented JSON, the same as Indented.
            Assert.Equal(Indented, await Host.Run("get_json_from_bson", "bson", bson));
            Assert.Equal(Indented, Host.Invoke("GetJsonFromBson", "Bson", bson));
            Assert.Contains("\"2020-01-01T10:00:00+05:45\"", await Host.Run("get_json_from_bson", "bson", await Host.Run("to_bson", "json", Dated)));
        }

        [Fact]
        public async Task InitTestCopiesTheTestContentIntoTheScriptFolder()
        {
            // InitTest is reached like any other command and answers with empty text.
            Assert.Equal("", await Host.Run("InitTest"));
            foreach (string name in new[] { "test.xml", "test_file.json" })
            {
                string copy = Path.Combine(Host.ScriptFolder, "Resources", name);
                // The source is the Resources folder beside the test binaries, where the plugin
                // assembly also sits, and each copy must match it byte for byte as text.
                Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", name)), File.ReadAllText(copy));
            }
        }

        [Fact]
        public void DesignerShowsTheTextsOfTheResources()
        {
            // TypeDescriptor reads the localized attributes, which look their texts up in the
            // plugin assembly's resources.
            var activity = Host.Activities().Single(a => a.GetType().Name == "FormatFromFile");
            // The activity's DisplayName carries the prefix, but the DisplayNameAttribute text
            // checked below does not.
            Assert.Equal("Json.NET Plugin:Format From File", activity.DisplayName);
            AttributeCollection attributes = TypeDescriptor.GetAttributes(activity);
            Assert.Equal("File", ((CategoryAttribute)attributes[typeof(CategoryAttribute)]).Category);
            Assert.Equal("Format From File", ((DisplayNameAttribute)attributes[typeof(DisplayNameAttribute)]).DisplayName);
            Assert.StartsWith("This activity will read from a file", ((DescriptionAttribute)attributes[typeof(DescriptionAttribute)]).Description);
            // The Path property carries its own localized category, name and description, separate
            // from those of the class.
            PropertyDescriptor path = TypeDescriptor.GetProperties(activity)["Path"];
            Assert.Equal("Main", path.Category);
            Assert.Equal("Path", path.DisplayName);
            Assert.StartsWith("The file path where the xml file", path.Description);
        }
    }
}
