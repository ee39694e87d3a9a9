/*
 * Converts a bool to an axis scale kind for bindings: true gives natural-log scaling, false gives
 * linear, and converting back yields true only for the log kind.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Controls;

namespace Admx1001GUI.Converters
{
    public class BooleanToScaleKindConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (bool)value ? RangeScaleKind.LogarithmBaseE : RangeScaleKind.Linear;
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value.Equals(RangeScaleKind.LogarithmBaseE);
    }
}
