// Stand-in for the host program's plugin SDK, which no registry serves: the attributes that mark
// a plugin's classes and methods, and the localized attributes that give a designer its texts.
using System;
using System.ComponentModel;
using System.Resources;

namespace XHEPluginsCommon.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WorkClassAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CodeGenerationAttribute : Attribute
    {
        public CodeGenerationAttribute(string contentType, string name, string description, bool first, bool second)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class FilePathAttribute : Attribute
    {
        public FilePathAttribute(string filters = null, bool multiselect = false, bool save = false)
        {
        }
    }

    internal static class LocalizedText
    {
        /// <summary>
        /// Reads the key from the resources "&lt;assembly name&gt;.Properties.Resources" of the
        /// type's assembly.
        /// </summary>
        public static string Get(string key, Type type)
        {
            return new ResourceManager(type.Assembly.GetName().Name + ".Properties.Resources", type.Assembly).GetString(key);
        }
    }

    public sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        private readonly Type _type;

        public LocalizedCategoryAttribute(string key, Type type) : base(key)
        {
            _type = type;
        }

        protected override string GetLocalizedString(string value)
        {
            return LocalizedText.Get(value, _type);
        }
    }

    public sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string key, Type type) : base(LocalizedText.Get(key, type))
        {
        }
    }

    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string key, Type type) : base(LocalizedText.Get(key, type))
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public sealed class LocalizedPluginDisplayNameAttribute : Attribute
    {
        public LocalizedPluginDisplayNameAttribute(string key, Type type)
        {
            DisplayName = LocalizedText.Get(key, type);
        }

        public string DisplayName { get; }
    }
}
