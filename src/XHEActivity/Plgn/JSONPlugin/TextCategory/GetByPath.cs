/*
 * Wraps Plgn_JSON.get_by_path as a workflow activity that takes two strings passed in directly,
 * Json and JsonPath. Execute reads both from the running context, passes them in that order, and
 * returns the resulting string as Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByPath))]
    [LocalizedCategory("ActivityCategory_Text", typeof(GetByPath))]
    [LocalizedDisplayName("ActivityDisplayName_GetByPath", typeof(GetByPath))]
    [LocalizedDescription("ActivityDescription_GetByPath", typeof(GetByPath))]
    public sealed class GetByPath : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByPath))]
        [LocalizedCategory("Main", typeof(GetByPath))]
        [LocalizedDisplayName("Json", typeof(GetByPath))]
        [LocalizedDescription("Description_Json", typeof(GetByPath))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Json { get; set; }

        /// <summary>
        /// RequiredArgument makes workflow validation fail when JsonPath is unbound. A null value
        /// at run time is not caught here.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByPath))]
        [LocalizedCategory("Main", typeof(GetByPath))]
        [LocalizedDisplayName("JsonPath", typeof(GetByPath))]
        [LocalizedDescription("Description_JsonPath", typeof(GetByPath))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> JsonPath { get; set; }

        public GetByPath()
        {
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_GetByPath;
        }

        /// <summary>
        /// Json goes first and JsonPath second. Both are strings, so swapping them would compile
        /// but would pass each value into the other's parameter.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.get_by_path(Json.Get(context), JsonPath.Get(context));
        }
    }
}
