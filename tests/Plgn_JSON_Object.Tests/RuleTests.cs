/*
 * Covers the edge and error rules that the jobs rely on. An unknown command gives text, while null
 * inputs and missing required activity arguments throw. Null-like words and absent files act as no
 * file, and an unmatched path gives empty text. Failures during parsing reach the caller wrapped
 * in an AggregateException.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;

namespace Plgn_JSON_Object.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public async Task UnknownOrMissingCommandsAndArgumentsAreRefused()
        {
            // An unknown name gives this text and no exception.
            Assert.Equal("command not found", await Host.Run("no_such_command"));
            await Assert.ThrowsAsync<ArgumentNullException>(() => Host.Plugin.RunCommand(null, new()));
            await Assert.ThrowsAsync<ArgumentNullException>(() => Host.Plugin.RunCommand("format", null));
            // The check for the required JsonPath comes from WorkflowInvoker, and the exception
            // names the missing property.
            Assert.Equal("JsonPath", Assert.Throws<ArgumentException>(() => Host.Invoke("GetByPath", "Json", "{}")).ParamName);
        }

        [Fact]
        public async Task NullWordsAndMissingFilesMeanNoFile()
        {
            // Each word counts as no file even though a file with that name exists in the script
            // folder. Formatting gives "" and validation gives "false".
            foreach (string word in new[] { "null", "null!", "NULL", "None" })
            {
                Host.WriteFile(word, "{}");
                Assert.Equal("", await Host.Run("format_from_file", "path", word));
                Assert.Equal("false", await Host.Run("validate_json_from_file", "path", word, "json_schema", "{}"));
            }
            Assert.Equal("", await Host.Run("format_from_file", "path", "missing.json"));
            Assert.Equal("false", await Host.Run("validate_json_from_file", "path", "missing.json", "json_schema", "{}"));
        }

        [Fact]
        public async Task PathThatMatchesNothingGivesEmptyText()
        {
            // A path with no match gives "" rather than null or an exception.
            Assert.Equal("", await Host.Run("get_by_path", "json", "{\"a\":1}", "json_path", "b"));
        }

        [Fact]
        public async Task SeveralTopLevelPropertiesShareOneXmlRoot()
        {
            Assert.Equal("<root><a>1</a><b>2</b></root>", await Host.Run("get_xml_from_json", "json", "{\"a\":1,\"b\":2}"));
        }

        [Fact]
        public async Task ArrayRootAndTextThatIsNotBase64Throw()
        {
            // The exception arrives wrapped in an AggregateException, with the parser's own
            // exception inside it.
            var array = await Assert.ThrowsAsync<AggregateException>(() => Host.Run("validate_json", "json", "[1]", "json_schema", "{}"));
            Assert.IsType<JsonReaderException>(array.InnerException);
            var text = await Assert.ThrowsAsync<AggregateException>(() => Host.Run("get_json_from_bson", "bson", "not base64!"));
            Assert.IsType<FormatException>(text.InnerException);
        }
    }
}
