/*
 * Xamarin.Forms Entry subclass that adds a bindable return-key kind and its own Completed event,
 * which fires only when code calls InvokeCompleted.
 */
using System;
using Xamarin.Forms;

namespace UIFramework.Views
{
    public enum ReturnType
    {
        Go,
        Next,
        Done,
        Send,
        Search
    }
    public class DefaultEntry : Entry
    {
        public DefaultEntry()
        {

        }

        /// <summary>
        /// Defaults to Done until set; it is stored as a bindable property so it can be bound or
        /// styled.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.Create<DefaultEntry, ReturnType>(s => s.ReturnType, ReturnType.Done);

        public ReturnType ReturnType
		{
			set { SetValue(ReturnTypeProperty, value); }
            get { return (ReturnType)GetValue(ReturnTypeProperty); }
		}

        public event EventHandler Completed;
        /// <summary>
        /// Raises Completed with null event args, and does nothing when no handler is attached.
        /// </summary>
        public void InvokeCompleted()
        {
            if (Completed != null)
                Completed(this, null);
        }
    }
}
