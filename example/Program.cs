// Stands in for the host program: it loads the plugin through MEF as the host does, then runs one
// script command or one workflow activity, named by the first argument, with name=value pairs.
using System;
using System.Activities;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using XHE.Plugin;

var catalog = new AssemblyCatalog(Path.Combine(AppContext.BaseDirectory, "Plgn_JSON_Object.dll"));
using var container = new CompositionContainer(catalog);
PluginBase plugin = container.GetExportedValue<PluginBase>();
Activity[] activities = container.GetExportedValues<Activity>().ToArray();
PluginBase._Connector = new Connector(Directory.GetCurrentDirectory());

var pairs = new NameValueCollection();
foreach (string pair in args.Skip(1))
{
    int split = pair.IndexOf('=');
    pairs.Add(pair.Substring(0, split), pair.Substring(split + 1));
}

Activity activity = activities.FirstOrDefault(a => a.GetType().Name == args[0]);
if (activity != null)
{
    foreach (string name in pairs.AllKeys)
        activity.GetType().GetProperty(name).SetValue(activity, new InArgument<string>(pairs[name]));
    Console.WriteLine(activity.DisplayName);
    Console.WriteLine(WorkflowInvoker.Invoke((dynamic)activity));
}
else
{
    Console.WriteLine(await plugin.RunCommand(args[0], pairs));
}
