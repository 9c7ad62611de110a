// Stand-in for the workflow runtime (System.Activities), which no registry serves for .NET 10.
// It holds only the members that the plugin's activities and their host call: an activity is
// run at once on the calling thread, after its required arguments are checked.
using System.Reflection;

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }
    }

    public abstract class CodeActivity<TResult> : Activity
    {
        protected internal abstract TResult Execute(CodeActivityContext context);
    }

    public sealed class CodeActivityContext
    {
        internal CodeActivityContext()
        {
        }
    }

    public sealed class InArgument<T>
    {
        private readonly T _value;

        public InArgument(T value)
        {
            _value = value;
        }

        public T Get(CodeActivityContext context)
        {
            return _value;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }

    public static class WorkflowInvoker
    {
        /// <summary>
        /// Refuses an activity whose required argument is unset, else runs it and returns its
        /// result.
        /// </summary>
        public static TResult Invoke<TResult>(CodeActivity<TResult> activity)
        {
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                if (property.IsDefined(typeof(RequiredArgumentAttribute)) && property.GetValue(activity) == null)
                    throw new ArgumentException("The required argument '" + property.Name + "' was not supplied.", property.Name);
            }

            return activity.Execute(new CodeActivityContext());
        }
    }
}
