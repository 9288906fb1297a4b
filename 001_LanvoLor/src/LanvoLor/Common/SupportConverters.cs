using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using EltaLin;

namespace LanvoLor.Common
{
    /// <summary>
    /// A support state to Visibility: a hidden item or tab collapses, every other state shows.
    /// </summary>
    public class SupportToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ENUM_COMMON_ITEM_SUPPORT support = (ENUM_COMMON_ITEM_SUPPORT)value;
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
}
