// Stand-in for the maker's framework (RaltaLia.Settings): the attributes a Setting's properties carry
// (texts, range and format, mouse-wheel steps) and the small types around settings.
using System;

namespace RaltaLia.Settings
{
    /// <summary>Where the property's texts come from: resource base name, category order and keys.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TranslationAttribute : Attribute
    {
        public TranslationAttribute(string resBaseName, int order, string categoryKey, string nameKey, string descriptionKey)
        {
            ResBaseName = resBaseName; Order = order; CategoryKey = categoryKey; NameKey = nameKey; DescriptionKey = descriptionKey;
        }
        public string ResBaseName { get; }
        public int Order { get; }
        public string CategoryKey { get; }
        public string NameKey { get; }
        public string DescriptionKey { get; }
    }

    /// <summary>Range (min, max) and display format of a numeric property.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ValidationAttribute : Attribute
    {
        // The last argument's meaning is not known from the callers (all pass false); it is not kept.
        public ValidationAttribute(Type type, object min, object max, string format, bool flag)
        {
            Type = type;
            Min = Convert.ChangeType(min, type);
            Max = Convert.ChangeType(max, type);
            Format = format;
        }
        public Type Type { get; }
        public object Min { get; }
        public object Max { get; }
        public string Format { get; }
    }

    /// <summary>Mouse-wheel step of a numeric property: coarse, and fine with Ctrl.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StepAttribute : Attribute
    {
        public StepAttribute(object coarse, object fine) { Coarse = coarse; Fine = fine; }
        public object Coarse { get; }
        public object Fine { get; }
    }

    /// <summary>Run state. Stopped is another name of Stop.</summary>
    public enum StartStopStatus { Stop = 0, Stopped = Stop, Start = 1 }

    public enum YesNo { No, Yes }

    public delegate void SettingsHandler(object sender, SettingEventArgs args);

    public class SettingEventArgs : EventArgs
    {
        public SettingEventArgs(SettingModifier setting) { Setting = setting; }
        public SettingModifier Setting { get; }
    }
}
