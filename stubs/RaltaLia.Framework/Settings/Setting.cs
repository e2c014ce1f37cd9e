// Stand-in for the maker's framework (RaltaLia.Settings): Setting, the base of a settings object that a
// PropertyGrid shows with translated names, categories and help, and SettingModifier, the per-property
// handle (value, change event, visibility, range, allowed values, texts).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace RaltaLia.Settings
{
    public class Setting : ICustomTypeDescriptor
    {
        static readonly Dictionary<string, ResourceManager> resourceManagers = new Dictionary<string, ResourceManager>();
        readonly Dictionary<string, SettingModifier> modifiers = new Dictionary<string, SettingModifier>();
        int maxOrder = -1;

        /// <summary>Raised when what the grid shows changed other than through a value.</summary>
        public event EventHandler RefreshNotification;

        public SettingModifier this[string propertyName]
        {
            get
            {
                lock (modifiers)    // the device and timer threads use settings too
                {
                    if (!modifiers.TryGetValue(propertyName, out SettingModifier modifier))
                    {
                        PropertyInfo property = GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
                        if (property == null || property.GetIndexParameters().Length > 0)
                            throw new ArgumentException("No setting named " + propertyName, nameof(propertyName));
                        modifiers[propertyName] = modifier = new SettingModifier(this, property);
                    }
                    return modifier;
                }
            }
        }

        /// <summary>Re-reads every property's texts in the current UI language.</summary>
        public void Translate()
        {
            foreach (PropertyInfo property in SettingProperties())
                this[property.Name].Translate();
            OnRefreshNotification();
        }

        /// <summary>Text of a key in the resources resBaseName of the assembly; the key itself when missing.</summary>
        public static string GetText(Assembly assembly, string resBaseName, string key)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(resBaseName) || assembly == null)
                return key;
            ResourceManager manager;
            lock (resourceManagers)
            {
                string id = assembly.FullName + "|" + resBaseName;
                if (!resourceManagers.TryGetValue(id, out manager))
                    resourceManagers[id] = manager = new ResourceManager(resBaseName, assembly);
            }
            try
            {
                string text = manager.GetString(key);
                return string.IsNullOrEmpty(text) ? key : text;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }

        internal void OnRefreshNotification() => RefreshNotification?.Invoke(this, EventArgs.Empty);

        /// <summary>Mono's grid sorts categories by label and drops a property whose name equals its
        /// category's: each category gets zero-width spaces in front (they sort before any letter),
        /// one more per order below the highest.</summary>
        internal string OrderPrefix(int order)
        {
            if (maxOrder < 0)
                maxOrder = SettingProperties().Select(p => p.GetCustomAttribute<TranslationAttribute>()?.Order ?? 0).DefaultIfEmpty(0).Max();
            return new string('\u200B', Math.Max(0, maxOrder - order) + 1);
        }

        IEnumerable<PropertyInfo> SettingProperties() =>
            GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && (p.GetCustomAttribute<BrowsableAttribute>()?.Browsable ?? true));

        #region ICustomTypeDescriptor: the grid sees the visible settings through their modifiers

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) =>
            new PropertyDescriptorCollection(SettingProperties().Select(p => this[p.Name])
                .Where(m => m.Visible).Select(m => (PropertyDescriptor)m.Descriptor).ToArray());
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => ((ICustomTypeDescriptor)this).GetProperties(null);
        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(this, true);
        string ICustomTypeDescriptor.GetComponentName() => null;
        TypeConverter ICustomTypeDescriptor.GetConverter() => TypeDescriptor.GetConverter(this, true);
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => null;
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => EventDescriptorCollection.Empty;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => EventDescriptorCollection.Empty;
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        #endregion
    }

    public class SettingModifier
    {
        readonly Setting owner;
        readonly PropertyInfo property;
        readonly TranslationAttribute translation;
        object[] allowedEnumValues = new object[0];
        object up, bottom;
        bool visible = true, readOnly;
        string nameKey, displayName, category, description = "";
        SettingPropertyDescriptor descriptor;

        internal SettingModifier(Setting owner, PropertyInfo property)
        {
            this.owner = owner;
            this.property = property;
            translation = property.GetCustomAttribute<TranslationAttribute>();
            Validation = property.GetCustomAttribute<ValidationAttribute>();
            Step = property.GetCustomAttribute<StepAttribute>();
            DefaultValue = property.GetCustomAttribute<DefaultValueAttribute>()?.Value;
            readOnly = !property.CanWrite || (property.GetCustomAttribute<ReadOnlyAttribute>()?.IsReadOnly ?? false);
            up = Validation?.Max;
            bottom = Validation?.Min;
            string converterName = property.GetCustomAttribute<TypeConverterAttribute>()?.ConverterTypeName;
            Converter = string.IsNullOrEmpty(converterName) ? TypeDescriptor.GetConverter(property.PropertyType) : Activator.CreateInstance(Type.GetType(converterName, true));
            TypeConverter = Converter.GetType();
            if (Converter is FloatTypeConverter numeric) numeric.Modifier = this;
            if (Converter is EnumerationConverter enumeration) enumeration.Modifier = this;
            nameKey = translation?.NameKey;
            Translate();
        }

        public event SettingsHandler SettingsChanged;

        public string Name => property.Name;
        public string PropertyName => property.Name;

        /// <summary>The property's value; setting it raises SettingsChanged and refreshes the grid when the value changed.</summary>
        public object Value
        {
            get => property.GetValue(owner, null);
            set
            {
                object old = Value;
                property.SetValue(owner, ToPropertyType(value), null);
                if (!Equals(old, Value))
                {
                    SettingsChanged?.Invoke(owner, new SettingEventArgs(this));
                    Changed();
                }
            }
        }

        public object DefaultValue { get; set; }

        /// <summary>The only values the grid offers for an enum property (empty: all values).</summary>
        public object[] AllowedEnumValues { get => allowedEnumValues; set { allowedEnumValues = value ?? new object[0]; Changed(); } }

        public bool Visible { get => visible; set { if (visible != value) { visible = value; Changed(); } } }
        public bool ReadOnly { get => readOnly; set { if (readOnly != value) { readOnly = value; Changed(); } } }

        /// <summary>Upper and lower limits of the values the grid accepts.</summary>
        public object Up { get => up; set { up = value; Changed(); } }
        public object Bottom { get => bottom; set { bottom = value; Changed(); } }

        /// <summary>Resource key of the display name; setting it re-reads the name.</summary>
        public string NameKey
        {
            get => nameKey;
            set { nameKey = value; displayName = Text(value); Changed(); }
        }

        public void SetDisplayName(string name) { displayName = name; Changed(); }

        /// <summary>Help text shown under the grid when the property is selected.</summary>
        public void SetDescription(string text) => description = text ?? "";

        public Type TypeConverter { get; }
        public object Converter { get; }

        internal Type PropertyType => property.PropertyType;
        internal ValidationAttribute Validation { get; }
        internal StepAttribute Step { get; }
        internal string DisplayName => displayName;
        internal string Category => category;
        internal string Description => description;
        internal SettingPropertyDescriptor Descriptor => descriptor ?? (descriptor = new SettingPropertyDescriptor(this));

        internal void Translate()
        {
            displayName = Text(nameKey) ?? property.Name;
            category = translation == null ? null : owner.OrderPrefix(translation.Order) + Text(translation.CategoryKey);
            if (!string.IsNullOrEmpty(translation?.DescriptionKey))
                description = Text(translation.DescriptionKey);
        }

        string Text(string key) => Setting.GetText(property.DeclaringType.Assembly, translation?.ResBaseName, key);

        void Changed() => owner.OnRefreshNotification();

        object ToPropertyType(object value)
        {
            Type type = property.PropertyType;
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(value));
            return Convert.ChangeType(value, type);
        }
    }

    /// <summary>What the grid sees of one setting: texts, read-only state, converter and value from its modifier.</summary>
    internal class SettingPropertyDescriptor : PropertyDescriptor
    {
        readonly SettingModifier modifier;

        public SettingPropertyDescriptor(SettingModifier modifier) : base(modifier.PropertyName, null) { this.modifier = modifier; }

        public override string DisplayName => modifier.DisplayName;
        public override string Category => modifier.Category ?? base.Category;
        public override string Description => modifier.Description;
        public override bool IsReadOnly => modifier.ReadOnly;
        public override TypeConverter Converter => (TypeConverter)modifier.Converter;
        public override Type ComponentType => typeof(Setting);
        public override Type PropertyType => modifier.PropertyType;
        public override object GetValue(object component) => modifier.Value;
        public override void SetValue(object component, object value) { modifier.Value = value; OnValueChanged(component, EventArgs.Empty); }
        public override bool CanResetValue(object component) => modifier.DefaultValue != null && !modifier.ReadOnly;
        public override void ResetValue(object component) => SetValue(component, modifier.DefaultValue);
        public override bool ShouldSerializeValue(object component) => !Equals(modifier.Value, modifier.DefaultValue);
    }
}
