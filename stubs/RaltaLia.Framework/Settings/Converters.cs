// Stand-in for the maker's framework (RaltaLia.Settings): the type converters the settings grid uses
// for numbers (format and range from Validation, mouse-wheel steps from Step) and for enums (only the
// allowed values, shown with readable names).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace RaltaLia.Settings
{
    /// <summary>A converter that can step its setting's value with the mouse wheel.</summary>
    public interface IStepConverter
    {
        void MouseWheel(int steps, int x, int y, bool ctrl, SettingModifier modifier);
    }

    /// <summary>Number shown with the Validation format; typed values outside Bottom..Up are refused.</summary>
    public class FloatTypeConverter : TypeConverter, IStepConverter
    {
        internal SettingModifier Modifier;

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
            sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) =>
            destinationType == typeof(string) || base.CanConvertTo(context, destinationType);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is IFormattable number)
                return number.ToString(Modifier.Validation?.Format, culture ?? CultureInfo.CurrentCulture);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
                return base.ConvertFrom(context, culture, value);
            culture = culture ?? CultureInfo.CurrentCulture;
            double number = double.Parse(text.Trim(), NumberStyles.Float, culture);
            bool integer = Modifier.PropertyType != typeof(float) && Modifier.PropertyType != typeof(double);
            if (integer && number != Math.Floor(number))
                throw new FormatException("'" + text + "' is not a whole number.");
            // Compared in the property's own type, so a limit like 1.12f accepts "1.12".
            number = Convert.ToDouble(Convert.ChangeType(number, Modifier.PropertyType, culture));
            if (Clamp(number, Modifier) != number)
                throw new ArgumentException("'" + text + "' is out of range: the value must be between "
                    + ConvertToString(context, culture, Modifier.Bottom) + " and " + ConvertToString(context, culture, Modifier.Up) + ".");
            return Convert.ChangeType(number, Modifier.PropertyType, culture);
        }

        /// <summary>Adds steps times the Step attribute's coarse value (fine with Ctrl), kept within Bottom..Up.</summary>
        public void MouseWheel(int steps, int x, int y, bool ctrl, SettingModifier modifier)
        {
            if (modifier.Step == null || steps == 0)
                return;
            double step = Convert.ToDouble(ctrl ? modifier.Step.Fine : modifier.Step.Coarse);
            double number = Math.Round(Convert.ToDouble(modifier.Value) + steps * step, 6);
            modifier.Value = Convert.ChangeType(Clamp(number, modifier), modifier.PropertyType);
        }

        static double Clamp(double number, SettingModifier modifier)
        {
            if (modifier.Up != null) number = Math.Min(number, Convert.ToDouble(modifier.Up));
            if (modifier.Bottom != null) number = Math.Max(number, Convert.ToDouble(modifier.Bottom));
            return number;
        }
    }

    /// <summary>Same as FloatTypeConverter for an integer property: it works from the property's type.</summary>
    public class IntTypeConverter : FloatTypeConverter
    {
    }

    /// <summary>Drop-down of the enum values (AllowedEnumValues when set), each shown once with a readable name.</summary>
    public class EnumerationConverter : TypeConverter
    {
        internal SettingModifier Modifier;

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) =>
            new StandardValuesCollection(Values().ToArray());

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
            sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) =>
            destinationType == typeof(string) || base.CanConvertTo(context, destinationType);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Enum)
                return ReadableName(value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
                return base.ConvertFrom(context, culture, value);
            text = text.Trim();
            object result = Values().FirstOrDefault(v => ReadableName(v) == text)
                ?? Enum.Parse(Modifier.PropertyType, text, true);
            if (!Values().Contains(result))
                throw new ArgumentException("'" + text + "' is not one of the values offered.");
            return result;
        }

        System.Collections.Generic.IEnumerable<object> Values()
        {
            Type type = Modifier.PropertyType;
            object[] allowed = Modifier.AllowedEnumValues.Where(v => v != null).ToArray();
            return (allowed.Length > 0 ? allowed : Enum.GetValues(type).Cast<object>())
                .Select(v => Enum.ToObject(type, Convert.ToInt64(v))).Distinct();
        }

        /// <summary>A value's name with underscores as spaces; of several names for one value, the one
        /// the runtime gives.</summary>
        static string ReadableName(object value)
        {
            return value.ToString().Replace('_', ' ').Trim();
        }
    }
}
