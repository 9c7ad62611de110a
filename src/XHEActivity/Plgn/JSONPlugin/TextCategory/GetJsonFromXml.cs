/*
 * Wraps Plgn_JSON.get_json_from_xml as a workflow activity. The required Xml argument is read from
 * the running context and passed on unchanged, and the returned string becomes the activity's
 * Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetJsonFromXml))]
    [LocalizedCategory("ActivityCategory_Text", typeof(GetJsonFromXml))]
    [LocalizedDisplayName("ActivityDisplayName_GetJsonFromXml", typeof(GetJsonFromXml))]
    [LocalizedDescription("ActivityDescription_GetJsonFromXml", typeof(GetJsonFromXml))]
    public sealed class GetJsonFromXml : CodeActivity<string>
    {
        /// <summary>
        /// RequiredArgument makes validation reject the activity if Xml is unbound. A bound value
        /// that is null or empty is still passed on as it is.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetJsonFromXml))]
        [LocalizedCategory("Main", typeof(GetJsonFromXml))]
        [LocalizedDisplayName("Xml", typeof(GetJsonFromXml))]
        [LocalizedDescription("Description_Xml", typeof(GetJsonFromXml))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Xml { get; set; }

        public GetJsonFromXml()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_GetJsonFromXml;
        }

        /// <summary>
        /// Whatever the call returns, null included, becomes Result with no check in between.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.get_json_from_xml(Xml.Get(context));
        }
    }
}
