/*
 * Wraps Plgn_JSON.get_by_path_from_file as a workflow activity that takes two string inputs, Path
 * and JsonPath. Execute reads both from the running context, passes them in that order, and
 * returns the resulting string as the activity's Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByPathFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(GetByPathFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_GetByPathFromFile", typeof(GetByPathFromFile))]
    [LocalizedDescription("ActivityDescription_GetByPathFromFile", typeof(GetByPathFromFile))]
    public sealed class GetByPathFromFile : CodeActivity<string>
    {
        /// <summary>
        /// RequiredArgument makes workflow validation reject the activity if Path is left unbound.
        /// A bound expression that evaluates to null still reaches the call as null, because
        /// nothing here checks it.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByPathFromFile))]
        [LocalizedCategory("Main", typeof(GetByPathFromFile))]
        [LocalizedDisplayName("Path", typeof(GetByPathFromFile))]
        [LocalizedDescription("Description_Path", typeof(GetByPathFromFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Path { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByPathFromFile))]
        [LocalizedCategory("Main", typeof(GetByPathFromFile))]
        [LocalizedDisplayName("JsonPath", typeof(GetByPathFromFile))]
        [LocalizedDescription("Description_JsonPath", typeof(GetByPathFromFile))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> JsonPath { get; set; }

        public GetByPathFromFile()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_GetByPathFromFile;
        }

        /// <summary>
        /// Each execution reads its own values with Get on this context. Path goes first and
        /// JsonPath second. Both are strings, so swapping them would still compile but would put
        /// each value into the other's parameter.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.get_by_path_from_file(Path.Get(context), JsonPath.Get(context));
        }
    }
}
