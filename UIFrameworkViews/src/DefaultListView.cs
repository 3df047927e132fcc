/*
 * ListView subclass whose constructor turns off row separators for every new instance.
 */
using Xamarin.Forms;

namespace UIFramework.Views
{
    public class DefaultListView : ListView
    {
        public DefaultListView()
            : base()
        {
            this.SeparatorVisibility = SeparatorVisibility.None;
        }
    }
}
