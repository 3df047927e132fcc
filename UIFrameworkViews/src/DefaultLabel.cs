/*
 * Xamarin.Forms Label subclass that carries an extra public integer tag field.
 */
using Xamarin.Forms;

namespace UIFramework.Views
{
    public class DefaultLabel : Label
    {
        public int Tag;
    }
}
