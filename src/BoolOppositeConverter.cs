/*
 * Turns a boolean into its opposite for WPF data binding in both directions, so one flag can drive
 * a property that needs the reverse value.
 */
using System;
using System.Windows.Data;

namespace ColorsGame
{
    class BoolOppositeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The target type must be a boolean.
            if (targetType != typeof(bool))
            {
                throw new InvalidOperationException("The target must be a boolean");
            }

            // The cast throws if value is null or not a bool; ConvertBack does the same negation,
            // so a round trip gives back the original value.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The target type must be a boolean.
            if (targetType != typeof(bool))
            {
                throw new InvalidOperationException("The target must be a boolean");
            }

            return !(bool)value;
        }
    }
}
