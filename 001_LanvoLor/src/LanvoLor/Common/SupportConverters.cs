using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using EltaLin;

namespace LanvoLor.Common
{
    /// <summary>
    /// A support state to Visibility: a hidden item or tab collapses, every other state shows.
    /// A support state given as ConverterParameter is the only one that shows.
    /// </summary>
    public class SupportToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ENUM_COMMON_ITEM_SUPPORT support = (ENUM_COMMON_ITEM_SUPPORT)value;
            if (parameter is ENUM_COMMON_ITEM_SUPPORT)
            {
                return support.Equals(parameter) ? Visibility.Visible : Visibility.Collapsed;
            }
            return (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == support || ENUM_COMMON_ITEM_SUPPORT.Support_HideEx == support)
                ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A support state to IsEnabled: only a shown item can be changed; a disabled, greyed or
    /// unread one shows greyed.
    /// </summary>
    public class SupportToEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ENUM_COMMON_ITEM_SUPPORT support = (ENUM_COMMON_ITEM_SUPPORT)value;
            return ENUM_COMMON_ITEM_SUPPORT.Support_Show == support || ENUM_COMMON_ITEM_SUPPORT.Support_ShowEx == support;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// True when an int value equals the int in ConverterParameter. To a Visibility target it
    /// gives Visible or Collapsed (DisplayControl shows its external port combo only while the
    /// power-on display value is 32). Back from a radio button, a checked one gives the
    /// parameter and an unchecked one leaves the value alone (AdvancedControl's "set all").
    /// </summary>
    public class IntEqualsParameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool bEquals = value is int && (int)value == System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            if (typeof(Visibility) == targetType)
            {
                return bEquals ? Visibility.Visible : Visibility.Collapsed;
            }
            return bEquals;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && (bool)value)
                ? System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture) : Binding.DoNothing;
        }
    }

    /// <summary>
    /// An enum value to the string resource keyed by its member name, the way the data access
    /// classes name their list texts (e.g. Item_Status_On_Enable). A missing key gives the name.
    /// </summary>
    public class EnumToStringResourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (null == value)
            {
                return string.Empty;
            }
            string strKey = value.ToString();
            return (Application.Current != null ? Application.Current.TryFindResource(strKey) as string : null) ?? strKey;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
