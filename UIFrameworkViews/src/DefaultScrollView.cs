using Xamarin.Forms;

namespace UIFramework.Views
{
    /// <summary>
    /// Default Scroll View
    /// </summary>
    public class DefaultScrollView : ScrollView
    {
        /// <summary>
        /// The start x
        /// </summary>
        public double StartX = 0;
        /// <summary>
        /// The end x
        /// </summary>
        public double EndX = 0;
        /// <summary>
        /// if set to <c>true</c> [is left].
        /// </summary>
        public bool IsLeft = false;
    }
}
