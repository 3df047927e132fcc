/*
 * Content view that builds a bordered reload button in code, adds it to the XAML stack and lets
 * the host attach its click action.
 */
using System;
using BusinessApp.Utils;
using UIFramework.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BusinessApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoNetWorkView : ContentView
    {
        DefaultButton btn = new DefaultButton();
        public NoNetWorkView()
        {
            InitializeComponent();
            btn.BorderRadius = 20;
            btn.BorderWidth = 1;
            btn.HeightRequest = 40;
            btn.WidthRequest = 120;
            btn.Text = "重新加载";
            btn.TextColor = Color.Black;
            btn.BorderColor = Color.Black;

            // btn_Stack only exists after InitializeComponent has run.
            btn_Stack.Children.Add(btn);
        }

        /// <summary>
        /// Each call adds another handler, so two calls run both actions on every click; a null
        /// action is ignored.
        /// </summary>
        public void BtnClicked(Action action)
        {
            btn.Clicked += (sender, e) =>
            {
                action?.Invoke();
            };
        }
    }
}
