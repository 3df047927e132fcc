/*
 * Xamarin.Forms Button subclass that carries an extra selection color and integer tag.
 */
using Xamarin.Forms;

namespace UIFramework.Views
{
    public class DefaultButton : Button
    {
        public Color selectColor { get; set; }

        public int TagT;
    }
}
