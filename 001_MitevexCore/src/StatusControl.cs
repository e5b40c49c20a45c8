/*
 * Shows a status as a small colored dot followed by a label holding the status text. Setting Text,
 * directly or through a binding, stores the value, puts it in the label and picks the dot's color
 * from it. Style is stored on this control and passed on to the label.
 */
using System;
using Xamarin.Forms;

namespace Mitevex.Core
{
	public class StatusControl : StackLayout 
	{
		private Button box;
		private MitevexLabel label;

		public StatusControl(){
			this.Orientation = StackOrientation.Horizontal;
			this.Spacing = 4.0;

			box = new Button ();
			// A 12 by 12 button with corner radius 6 is drawn as a circle; it is disabled so it
			// only shows a color.
			box.WidthRequest = box.HeightRequest = 12.0;
			box.BorderRadius = 6;
			box.HorizontalOptions = LayoutOptions.Center;
			box.VerticalOptions = LayoutOptions.Center;
			box.IsEnabled = false;
			box.BackgroundColor = Color.Green;

			label = new MitevexLabel ();
			this.Children.Add (box);
			this.Children.Add (label);
		}

		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(StatusControl), "default", 
			propertyChanged:HandleTextChanged);

		public string Text { 
			get { return(string)GetValue(TextProperty); }
			set {
				SetValue(TextProperty, value);
				// Null is turned into an empty string before the lowercase match, so it gets the
				// default color.
				changeStatusTo (value ?? "");
			} 
		}

		public static  BindableProperty StyleProperty =  BindableProperty.Create("Style", typeof(Xamarin.Forms.Style), typeof(StatusControl), default(Style),
			propertyChanged: HandleStyleChanged);

		public Xamarin.Forms.Style Style {
			get {
				return (Xamarin.Forms.Style)GetValue (StyleProperty);
			}
			set {
				SetValue (StyleProperty, value);

				label.Style = value;
			}
		}

		#region Private Method
		private static void HandleTextChanged (BindableObject bindable, object oldValue, object newValue)
		{
			var control = (StatusControl)bindable;

			// Goes through the Text setter so that bound changes also update the label and the
			// dot's color.
			control.Text = (newValue != null) ? newValue.ToString () : "";
		}

		private static void HandleStyleChanged (BindableObject bindable, object oldValue, object newValue)
		{
			var control =  (StatusControl)bindable;

			// The as cast gives null for any value that is not a Style.
			control.Style = newValue as Xamarin.Forms.Style;
		}

		private void changeStatusTo(string statustext) {
			label.Text = statustext;

			// Matching ignores case, so "Moving" becomes "moving" and takes that case's color; any
			// text not listed gets the default color.
			switch (statustext.ToLowerInvariant())
			{
			case "no gps":
				box.BackgroundColor = Color.FromHex("#36668c");
				break;
			case "working":
				box.BackgroundColor = Color.FromHex("#2fe045");
				break;
			case "moving":
				box.BackgroundColor = Color.FromHex("#1599f5");
				break;
			case "stopped":
				box.BackgroundColor = Color.FromHex("#fa2b19");
				break;
			case "delayed":
				box.BackgroundColor = Color.FromHex("#f7998d");
				break;
			case "speeding":
				box.BackgroundColor = Color.FromHex("#6de4ff");
				break;
			case "rushing":
				box.BackgroundColor = Color.FromHex("beff5a");
				break;
			default:
                box.BackgroundColor = Color.FromHex("#cecfd1");
				break;
			}
		}
		#endregion
	}
}
