/*
 * Wraps Plgn_JSON.to_bson_from_file as a workflow activity. Execute reads the required Path
 * argument from the running context, and the call's result reaches the workflow as a string
 * because the activity's result type is string.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(ToBsonFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(ToBsonFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_ToBsonFromFile", typeof(ToBsonFromFile))]
    [LocalizedDescription("ActivityDescription_ToBsonFromFile", typeof(ToBsonFromFile))]
    public sealed class ToBsonFromFile : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ToBsonFromFile))]
        [LocalizedCategory("Main", typeof(ToBsonFromFile))]
        [LocalizedDisplayName("Path", typeof(ToBsonFromFile))]
        [LocalizedDescription("Description_Path", typeof(ToBsonFromFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Path { get; set; }

        public ToBsonFromFile()
        {
            // The colon-joined resource strings form the caption; for example, "A" and "B" give
            // "A:B".
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_ToBsonFromFile;
        }

        /// <summary>
        /// Any exception from to_bson_from_file is not caught here, so it propagates and faults the
        /// activity instance.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.to_bson_from_file(Path.Get(context));
        }
    }
}
