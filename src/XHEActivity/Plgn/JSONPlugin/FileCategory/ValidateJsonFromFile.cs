/*
 * Wraps Plgn_JSON.validate_json_from_file as a workflow activity that returns bool, unlike the
 * string-returning file activities. Execute reads the Path and JsonSchema arguments from the
 * running context and passes them in that order. The returned bool becomes Result, so it can drive
 * a condition directly.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateJsonFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(ValidateJsonFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_ValidateJsonFromFile", typeof(ValidateJsonFromFile))]
    [LocalizedDescription("ActivityDescription_ValidateJsonFromFile", typeof(ValidateJsonFromFile))]
    public sealed class ValidateJsonFromFile : CodeActivity<bool>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateJsonFromFile))]
        [LocalizedCategory("Main", typeof(ValidateJsonFromFile))]
        [LocalizedDisplayName("Path", typeof(ValidateJsonFromFile))]
        [LocalizedDescription("Description_Path", typeof(ValidateJsonFromFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Both arguments carry RequiredArgument, so workflow validation rejects the activity
        /// unless a schema argument is bound as well as a path.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateJsonFromFile))]
        [LocalizedCategory("Main", typeof(ValidateJsonFromFile))]
        [LocalizedDisplayName("JsonSchema", typeof(ValidateJsonFromFile))]
        [LocalizedDescription("Description_JsonSchema", typeof(ValidateJsonFromFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> JsonSchema { get; set; }

        public ValidateJsonFromFile()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_ValidateJsonFromFile;
        }

        /// <summary>
        /// Path goes first and JsonSchema second. Both are strings, so swapping them would still
        /// compile but would send each value into the other's parameter.
        /// </summary>
        protected override bool Execute(CodeActivityContext context)
        {
            return Plgn_JSON.validate_json_from_file(Path.Get(context), JsonSchema.Get(context));
        }
    }
}
