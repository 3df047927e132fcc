/*
 * Xamarin.Forms Editor subclass that adds no members or behavior of its own.
 */
using Xamarin.Forms;

namespace UIFramework.Views
{
    public class DefaultEditor : Editor
    {
    }
}
