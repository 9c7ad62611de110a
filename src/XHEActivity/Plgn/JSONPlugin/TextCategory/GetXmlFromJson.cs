/*
 * Wraps Plgn_JSON.get_xml_from_json as a workflow activity. Execute reads the required Json
 * argument from the running context and returns the call's string result as Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    /// <summary>
    /// The MEF Export under the Activity contract is what lets a container importing Activity
    /// discover this class.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetXmlFromJson))]
    [LocalizedCategory("ActivityCategory_Text", typeof(GetXmlFromJson))]
    [LocalizedDisplayName("ActivityDisplayName_GetXmlFromJson", typeof(GetXmlFromJson))]
    [LocalizedDescription("ActivityDescription_GetXmlFromJson", typeof(GetXmlFromJson))]
    public sealed class GetXmlFromJson : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetXmlFromJson))]
        [LocalizedCategory("Main", typeof(GetXmlFromJson))]
        [LocalizedDisplayName("Json", typeof(GetXmlFromJson))]
        [LocalizedDescription("Description_Json", typeof(GetXmlFromJson))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Json { get; set; }

        public GetXmlFromJson()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_GetXmlFromJson;
        }

        /// <summary>
        /// No exception handling here, so a failure inside get_xml_from_json propagates and faults
        /// the activity.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.get_xml_from_json(Json.Get(context));
        }
    }
}
