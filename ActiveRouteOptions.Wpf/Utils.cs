/*
 * Converts between model values and WPF slider positions, and maps corner-style enum indices to
 * image resources for XAML bindings. SliderScaleConverter spreads an ascending list of tick
 * values, given as a pipe-separated converter parameter, evenly along the slider. Neighbouring
 * ticks are 10 units apart, values in between are interpolated linearly, and ConvertBack reverses
 * that mapping. IndexToResourceConverter looks up its images from the application resources once,
 * when constructed, and then returns them by parameter key and enum index. Both converters are
 * markup extensions that hand every XAML use the same lazily created static instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using ActiveRouter;
using Altium.Controls.Wpf.Resources;
using Color = System.Drawing.Color;
using WpfColor = System.Windows.Media.Color;

namespace ActiveRouteOptions.Wpf
{
    [ValueConversion(typeof(int), typeof(double))]
    [ValueConversion(typeof(decimal), typeof(double))]
    public class SliderScaleConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Slider distance between two neighbouring ticks, so tick i sits at position i * 10.
        /// </summary>
        private const int Base = 10;
        private static SliderScaleConverter converter;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (converter == null)
            {
                converter = new SliderScaleConverter();
            }

            return converter;
        }

        /// <summary>
        /// Parses the parameter shared by both directions: an optional "0-" prefix turns on reset
        /// mode, and the rest is split on '|' and parsed with the invariant culture, so
        /// "0-1|2|5|10" gives reset on and ticks [1, 2, 5, 10]. Returns false when the parameter is
        /// null; the lookups below expect the ticks in ascending order.
        /// </summary>
        private bool ReadParameters(object value, object parameter, out decimal inValue,
            out List<decimal> ticks,
            out bool useReset)
        {
            inValue = default;
            ticks = null;

            useReset = false;

            if (parameter == null)
            {
                return false;
            }

            inValue = System.Convert.ToDecimal(value);

            var p = (string)parameter;
            // In reset mode a bound value of 0 pins the slider to position 0, and position 0
            // converts back to 0 rather than to the first tick.
            if (p.StartsWith("0-"))
            {
                useReset = true;
                p = p.Substring(2);
            }

            ticks = p.Split('|').Select(s =>
                System.Convert.ToDecimal(s, System.Globalization.CultureInfo.InvariantCulture)).ToList();

            return ticks.Count > 0;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!ReadParameters(value, parameter, out var decValue, out var ticks, out var useReset))
            {
                return 0;
            }

            if (useReset && decValue == 0)
            {
                return 0;
            }

            var maxIndex = ticks.Count - 1;
            // Values beyond the last tick clamp to the end position, e.g. 12 with ticks [1, 2, 5,
            // 10] gives 3 * 10 = 30.
            if (decValue > ticks[maxIndex])
            {
                return maxIndex * Base;
            }

            if (ticks.Contains(decValue))
            {
                return ticks.IndexOf(decValue) * Base;
            }

            // Interpolates inside the enclosing tick interval: 3.5 lies between ticks 2 and 5 at
            // index 1, giving round(10 * (1 + 1.5 / 3)) = 15. Values below the first tick match no
            // interval and fall through to position 0.
            for (var i = 0; i < ticks.Count - 1; i++)
            {
                var a = ticks[i];
                var b = ticks[i + 1];
                if (decValue > a && decValue < b)
                {
                    return Math.Round(Base * (i + (decValue - a) / (b - a)), 0);
                }
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (!ReadParameters(value, parameter, out var decValue, out var ticks, out var useReset))
            {
                return 0;
            }

            if (useReset && decValue == 0)
            {
                return 0;
            }

            // Finds the tick positions on either side of the slider value: 15 lies between 10 and
            // 20, which are tick indices 1 and 2.
            var roundedUp = (int)Math.Ceiling(decValue / Base) * Base;
            var roundedDown = (int)Math.Floor(decValue / Base) * Base;

            var indexUp = roundedUp / Base;
            var indexDown = roundedDown / Base;

            // if we have a precise value that's an index we can return its tick as is. We don't want to interpolate in this case.
            if (roundedUp == roundedDown)
            {
                return ticks[indexUp];
            }

            // we're less that the first step
            if (indexDown < 0)
            {
                return useReset ? 0 : ticks[0];
            }

            // we're more than the last step
            if (indexUp >= ticks.Count)
            {
                return ticks[ticks.Count - 1];
            }

            var higherTransformed = ticks[indexUp];
            var lowerTransformed = ticks[indexDown];

            // Linear interpolation between the two neighbouring ticks: for slider 15 with ticks
            // [1, 2, 5, 10] this is 2 + (5 - 2) * (15 - 10) / 10 = 3.5, the inverse of the Convert
            // example.
            return lowerTransformed +
                   (higherTransformed - lowerTransformed) * (decValue - roundedDown) /
                   (roundedUp - roundedDown);
        }
    }

    [ValueConversion(typeof(int), typeof(object))]
    class IndexToResourceConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Image arrays keyed by converter parameter, matched ignoring case, each indexed by
        /// EnumCornerStyle value.
        /// </summary>
        private readonly Dictionary<string, object[]> resourceDict;
        private static IndexToResourceConverter converter;
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (converter == null)
            {
                converter = new IndexToResourceConverter();
            }

            return converter;
        }

        public IndexToResourceConverter()
        {
            resourceDict = new Dictionary<string, object[]>(StringComparer.InvariantCultureIgnoreCase);
            //unfortunately we can't get the values from the other assembly. Otherwise, we could always fill the array based on the existing members
            var maxIndex = Enum.GetValues(typeof(EnumCornerStyle)).Cast<int>().Max() + 1;
            var diffPairArray = new object[maxIndex];
            diffPairArray[(int)EnumCornerStyle.NinetyDegrees] =
                TryFindResource(ResourceKeys.PcbActiveRouteDiffPairLineImageKey);
            diffPairArray[(int)EnumCornerStyle.Radial] =
                TryFindResource(ResourceKeys.PcbActiveRouteDiffPairArcImageKey);
            resourceDict.Add("DiffPairCornerStyle", diffPairArray);

            var singleEndedArray = new object[maxIndex];
            singleEndedArray[(int)EnumCornerStyle.NinetyDegrees] =
                TryFindResource(ResourceKeys.PcbActiveRouteSingleEndedLineImageKey);
            singleEndedArray[(int)EnumCornerStyle.Radial] =
                TryFindResource(ResourceKeys.PcbActiveRouteSingleEndedArcImageKey);
            resourceDict.Add("SingleEndedCornerStyle", singleEndedArray);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var parameterKey = (string)parameter;
            // An unknown parameter key or an index outside the array yields null, as does an
            // unfilled slot or a resource that could not be found.
            if (!resourceDict.TryGetValue(parameterKey, out var resources))
            {
                return null;
            }

            var index = (int)value;
            if (index < 0 || index >= resources.Length)
            {
                return null;
            }

            return resources[index];
        }

        //It doesn't make sense to implement ConvertBacks
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// FindResource throws when the key is missing; any exception is swallowed here so the slot
        /// simply holds null.
        /// </summary>
        private object TryFindResource(object objectKey)
        {
            try
            {
                return Application.Current.FindResource(objectKey);
            } 
            catch (Exception) {}

            return null;
        }
    }

    public static class Utils
    {
        public static WpfColor ToWpfColor(this Color color)
        {
            // Copies the alpha, red, green and blue channels unchanged.
            return WpfColor.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
