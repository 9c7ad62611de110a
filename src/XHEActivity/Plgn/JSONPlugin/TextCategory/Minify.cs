/*
 * Wraps Plgn_JSON.minify as a workflow activity. The required Json argument is read from the
 * running context and passed on unchanged, and the returned string becomes Result.
 */
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_JSON_Object.Properties;
using Plgn_JSON_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.JSONPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(Minify))]
    [LocalizedCategory("ActivityCategory_Text", typeof(Minify))]
    [LocalizedDisplayName("ActivityDisplayName_Minify", typeof(Minify))]
    [LocalizedDescription("ActivityDescription_Minify", typeof(Minify))]
    public sealed class Minify : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(Minify))]
        [LocalizedCategory("Main", typeof(Minify))]
        [LocalizedDisplayName("Json", typeof(Minify))]
        [LocalizedDescription("Description_Json", typeof(Minify))]
        [RequiredArgument]
        //Тип и текущее значение аргумента
        public InArgument<string> Json { get; set; }

        public Minify()
        {
            // The caption joins the two resource strings with a colon; for example, "A" and "B"
            // give "A:B".
            DisplayName = Resources.plugin_display_name + ":" + Resources.ActivityDisplayName_Minify;
        }

        /// <summary>
        /// Exceptions from minify are not caught here and fault the activity instance.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_JSON.minify(Json.Get(context));
        }
    }
}
