using Xamarin.Forms;

namespace UIFramework.Views
{
    /// <summary>
    /// Image Circle 
    /// </summary>
    public class ImageCircle : Image
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageCircle"/> class.
        /// </summary>
        public ImageCircle()
            : base()
        {

        }

        /// <summary>
        /// The border color property
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
           BindableProperty.Create<ImageCircle, Color>(s => s.BorderColor, Color.Transparent);
        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>
        /// The color of the border.
        /// </value>
        public Color BorderColor
		{
			// Goes through the bindable property so bindings and change notifications still fire.
			set { SetValue(BorderColorProperty, value); }
            // Defaults to Transparent, so no border is visible until a colour is set.
            get { return (Color)GetValue(BorderColorProperty); }
		}

        /// <summary>
        /// The corner radius property
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
			BindableProperty.Create<ImageCircle, int>(s => s.CornerRadius, 0);

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        /// <value>
        /// The corner radius.
        /// </value>
        public int CornerRadius
		{
			// Stored as an int; defaults to 0, meaning no rounding unless set.
			set { SetValue(CornerRadiusProperty, value); }
            // The cast relies on the property being created with type int.
            get { return (int)GetValue(CornerRadiusProperty); }
		}

        /// <summary>
        /// The border width property
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create<ImageCircle, int>(s => s.BorderWidth, 0);
        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        /// <value>
        /// The width of the border.
        /// </value>
        public int BorderWidth
		{
			// Stored as an int; defaults to 0, so no border is drawn even with a colour.
			set { SetValue(BorderWidthProperty, value); }
            get { return (int)GetValue(BorderWidthProperty); }
		}
    }
}
