/*
 * Wraps Plgn_JSON.to_bson as a workflow activity. Execute reads the required Json argument from
 * the running context, and the call's result reaches the workflow as a string.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(ToBson))]
    [LocalizedCategory("ActivityCategory_Text", typeof(ToBson))]
    [LocalizedDisplayName("ActivityDisplayName_ToBson", typeof(ToBson))]
    [LocalizedDescription("ActivityDescription_ToBson", typeof(ToBson))]
    public sealed class ToBson : CodeActivity<string>
    {
        /// <summary>
        /// RequiredArgument makes workflow validation fail when Json is unbound. A run-time null is
        /// passed through unchanged.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ToBson))]
        [LocalizedCategory("Main", typeof(ToBson))]
        [LocalizedDisplayName("Json", typeof(ToBson))]
        [LocalizedDescription("Description_Json", typeof(ToBson))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Json { get; set; }

        public ToBson()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_ToBson;
        }

        /// <summary>
        /// The string returned by to_bson becomes Result directly, with no conversion or check.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.to_bson(Json.Get(context));
        }
    }
}
