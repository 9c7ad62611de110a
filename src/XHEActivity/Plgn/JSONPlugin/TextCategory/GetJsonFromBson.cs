/*
 * Wraps Plgn_JSON.get_json_from_bson as a workflow activity. The Bson argument is typed string, so
 * its content arrives as text. It is read from the running context and passed on unchanged, and
 * the returned string becomes Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetJsonFromBson))]
    [LocalizedCategory("ActivityCategory_Text", typeof(GetJsonFromBson))]
    [LocalizedDisplayName("ActivityDisplayName_GetJsonFromBson", typeof(GetJsonFromBson))]
    [LocalizedDescription("ActivityDescription_GetJsonFromBson", typeof(GetJsonFromBson))]
    public sealed class GetJsonFromBson : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetJsonFromBson))]
        [LocalizedCategory("Main", typeof(GetJsonFromBson))]
        [LocalizedDisplayName("Bson", typeof(GetJsonFromBson))]
        [LocalizedDescription("Description_Bson", typeof(GetJsonFromBson))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Bson { get; set; }

        public GetJsonFromBson()
        {
            // The caption is the colon-joined pair of resource strings; for example, "A" and "B"
            // give "A:B".
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_GetJsonFromBson;
        }

        /// <summary>
        /// Any exception from get_json_from_bson propagates out of Execute uncaught and faults the
        /// activity instance.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.get_json_from_bson(Bson.Get(context));
        }
    }
}
