/*
 * Wraps Plgn_JSON.format as a workflow activity that works on text passed in directly. The
 * required Json argument is read from the running context and passed on unchanged, and the
 * returned string becomes Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(Format))]
    [LocalizedCategory("ActivityCategory_Text", typeof(Format))]
    [LocalizedDisplayName("ActivityDisplayName_Format", typeof(Format))]
    [LocalizedDescription("ActivityDescription_Format", typeof(Format))]
    public sealed class Format : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(Format))]
        [LocalizedCategory("Main", typeof(Format))]
        [LocalizedDisplayName("Json", typeof(Format))]
        [LocalizedDescription("Description_Json", typeof(Format))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Json { get; set; }

        public Format()
        {
            // The caption joins the two resource strings with a colon; for example, "A" and "B"
            // give "A:B".
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_Format;
        }

        /// <summary>
        /// Nothing here catches exceptions, so a failure inside format propagates and faults the
        /// activity.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.format(Json.Get(context));
        }
    }
}
