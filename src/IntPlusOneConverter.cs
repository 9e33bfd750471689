using System;
using System.Globalization;
using System.Windows.Data;

namespace MideRia
{
    /// <summary>
    /// Shows the zero-based AktIndex as a one-based question number.
    /// </summary>
    public class IntPlusOneConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value + 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value - 1;
        }
    }
}
