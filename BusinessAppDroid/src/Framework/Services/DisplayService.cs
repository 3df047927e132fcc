/*
 * Converts between inches and screen units from the display metrics, which are read afresh on
 * every call; physical size is pixels divided by dpi.
 */
using Android.Util;
using Framework.Services;

namespace Framework.Droid.Services
{
    public class DisplayService : IDisplayService
    {
        DisplayMetrics Metrics => Android.App.Application.Context.Resources.DisplayMetrics;

        public double ScreenWidthInches() => Metrics.WidthPixels / Metrics.Xdpi;

        public double ScreenHeightInches() => Metrics.HeightPixels / Metrics.Ydpi;

        /// <summary>
        /// Pixels for the inches divided by density gives device-independent units, e.g. 1 inch at
        /// 420 xdpi and density 2.625 gives 420 / 2.625 = 160.
        /// </summary>
        public double WidthRequestInInches(double inches) => inches * Metrics.Xdpi / Metrics.Density;

        public double HeightRequestInInches(double inches) => inches * Metrics.Ydpi / Metrics.Density;
    }
}
