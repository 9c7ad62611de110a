/*
 * Wraps Plgn_JSON.minify_from_file as a workflow activity. The required Path argument is read from
 * the running context and passed on unchanged, and the returned string becomes the activity's
 * Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(MinifyFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(MinifyFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_MinifyFromFile", typeof(MinifyFromFile))]
    [LocalizedDescription("ActivityDescription_MinifyFromFile", typeof(MinifyFromFile))]
    public sealed class MinifyFromFile : CodeActivity<string>
    {
        /// <summary>
        /// RequiredArgument makes workflow validation fail when Path is unbound. A value that
        /// evaluates to null or empty at run time is still passed straight through.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(MinifyFromFile))]
        [LocalizedCategory("Main", typeof(MinifyFromFile))]
        [LocalizedDisplayName("Path", typeof(MinifyFromFile))]
        [LocalizedDescription("Description_Path", typeof(MinifyFromFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Path { get; set; }

        public MinifyFromFile()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_MinifyFromFile;
        }

        /// <summary>
        /// There is no exception handling here, so a failure inside minify_from_file propagates out
        /// of Execute and faults the activity.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.minify_from_file(Path.Get(context));
        }
    }
}
