/*
 * Wraps Plgn_JSON.get_json_from_xml_file as a workflow activity. The single required PathXmlFile
 * argument is read from the running context and passed on unchanged, and the returned string
 * becomes Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetJsonFromXmlFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(GetJsonFromXmlFile))]
    [LocalizedDisplayName("ActivityDisplayName_GetJsonFromXmlFile", typeof(GetJsonFromXmlFile))]
    [LocalizedDescription("ActivityDescription_GetJsonFromXmlFile", typeof(GetJsonFromXmlFile))]
    public sealed class GetJsonFromXmlFile : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetJsonFromXmlFile))]
        [LocalizedCategory("Main", typeof(GetJsonFromXmlFile))]
        [LocalizedDisplayName("PathXmlFile", typeof(GetJsonFromXmlFile))]
        [LocalizedDescription("Description_PathXmlFile", typeof(GetJsonFromXmlFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> PathXmlFile { get; set; }

        public GetJsonFromXmlFile()
        {
            // The caption is the two resource strings joined with a colon; for example, "A" and
            // "B" give "A:B". Every activity in this plugin builds its caption the same way.
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_GetJsonFromXmlFile;
        }

        /// <summary>
        /// Nothing here catches exceptions, so any failure raised by get_json_from_xml_file
        /// propagates out of Execute and faults the activity instance.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.get_json_from_xml_file(PathXmlFile.Get(context));
        }
    }
}
