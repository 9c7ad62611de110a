/*
 * Wraps Plgn_JSON.format_from_file as a workflow activity. Execute reads the Path argument from
 * the running context, passes it on unchanged, and returns the resulting string as the activity's
 * Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.FileCategory
{
    /// <summary>
    /// The MEF Export under the Activity contract lets a composition container that imports
    /// Activity find this class along with the other plugin activities.
    /// </summary>
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(FormatFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(FormatFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_FormatFromFile", typeof(FormatFromFile))]
    [LocalizedDescription("ActivityDescription_FormatFromFile", typeof(FormatFromFile))]
    public sealed class FormatFromFile : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(FormatFromFile))]
        [LocalizedCategory("Main", typeof(FormatFromFile))]
        [LocalizedDisplayName("Path", typeof(FormatFromFile))]
        [LocalizedDescription("Description_Path", typeof(FormatFromFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Path { get; set; }

        public FormatFromFile()
        {
            // Joins the two resource strings with a colon, so resource values "A" and "B" give the
            // designer caption "A:B".
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_FormatFromFile;
        }

        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.format_from_file(Path.Get(context));
        }
    }
}
