/*
 * Wraps Plgn_JSON.validate_json as a workflow activity that returns bool. Execute reads the Json
 * and JsonSchema text arguments from the running context and passes them in that order. The
 * returned bool becomes Result, so it can feed a condition directly.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateJson))]
    [LocalizedCategory("ActivityCategory_Text", typeof(ValidateJson))]
    [LocalizedDisplayName("ActivityDisplayName_ValidateJson", typeof(ValidateJson))]
    [LocalizedDescription("ActivityDescription_ValidateJson", typeof(ValidateJson))]
    public sealed class ValidateJson : CodeActivity<bool>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateJson))]
        [LocalizedCategory("Main", typeof(ValidateJson))]
        [LocalizedDisplayName("Json", typeof(ValidateJson))]
        [LocalizedDescription("Description_Json", typeof(ValidateJson))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Json { get; set; }

        /// <summary>
        /// Both arguments are required, so workflow validation rejects the activity unless a schema
        /// argument is bound along with the JSON.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateJson))]
        [LocalizedCategory("Main", typeof(ValidateJson))]
        [LocalizedDisplayName("JsonSchema", typeof(ValidateJson))]
        [LocalizedDescription("Description_JsonSchema", typeof(ValidateJson))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> JsonSchema { get; set; }

        public ValidateJson()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_ValidateJson;
        }

        /// <summary>
        /// Json goes first and JsonSchema second. As both are strings, swapping them would compile
        /// but would pass each value into the other's parameter.
        /// </summary>
        protected override bool Execute(CodeActivityContext context)
        {
            return Plgn_JSON.validate_json(Json.Get(context), JsonSchema.Get(context));
        }
    }
}
