/*
 * Wraps Plgn_JSON.get_xml_from_json_file as a workflow activity. Execute reads the required Path
 * argument from the running context and returns the call's string result as Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.FileCategory
{
    /// <summary>
    /// Exporting under the Activity contract is what makes this class discoverable through MEF;
    /// without the export it would not be composed with the other activities.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetXmlFromJsonFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(GetXmlFromJsonFile))]
    [LocalizedDisplayName("ActivityDisplayName_GetXmlFromJsonFile", typeof(GetXmlFromJsonFile))]
    [LocalizedDescription("ActivityDescription_GetXmlFromJsonFile", typeof(GetXmlFromJsonFile))]
    public sealed class GetXmlFromJsonFile : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetXmlFromJsonFile))]
        [LocalizedCategory("Main", typeof(GetXmlFromJsonFile))]
        [LocalizedDisplayName("Path", typeof(GetXmlFromJsonFile))]
        [LocalizedDescription("Description_Path", typeof(GetXmlFromJsonFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Path { get; set; }

        public GetXmlFromJsonFile()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_GetXmlFromJsonFile;
        }

        /// <summary>
        /// Whatever string the call returns, null included, becomes Result, because no check or
        /// conversion happens in between.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.get_xml_from_json_file(Path.Get(context));
        }
    }
}
