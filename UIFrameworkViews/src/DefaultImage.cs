/*
 * Xamarin.Forms Image subclass that carries an extra public integer tag field.
 */
using Xamarin.Forms;

namespace UIFramework.Views
{
    public class DefaultImage : Image
    {
        public int Tagi;
    }
}
