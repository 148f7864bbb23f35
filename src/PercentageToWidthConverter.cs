using System;
using System.Windows;
using System.Windows.Data;

namespace ColorsGame
{
    public class PercentageToWidthConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// The value must be a boxed int and the parameter a string. For example, 40 with "250"
        /// gives 100.0. A parameter that does not parse leaves maxwidth 0, so the result is 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack isn't supported (not needed)
            // Same with 'targetType' -- need to check this type.
            if (targetType != typeof(double))
            {
                throw new InvalidOperationException("The target must be a double");
            }

            int percentage = (int)value;

            // 'p' will be whatever you pass in as the converter parameter.
            string p = (string)parameter;

            double maxwidth;
            double.TryParse(p, out maxwidth);
            return (percentage / 100.00) * maxwidth;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack is not supported.
            return null;
        }
    }

}
