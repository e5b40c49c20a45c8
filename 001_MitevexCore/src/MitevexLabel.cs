using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Mitevex.Core
{
	public class MitevexLabel:Label
	{
		private TapGestureRecognizer recognizer;
		private event EventHandler tapEvent;
		public static readonly BindableProperty ItemTappedParameterProperty = BindableProperty.Create("ItemTappedParameter", typeof(object), typeof(MitevexLabel), null, BindingMode.OneWay, null, null, null, null, null);

		public bool UsesFontIcons { get; set; }

		public object ItemTappedParameter
        {
            get { return GetValue(ItemTappedParameterProperty); }
            set { SetValue(ItemTappedParameterProperty, value); }
        }

		public event EventHandler ItemTapped
		{
			add
			{
				tapEvent += value;
				UpdateTouchGesture();
			}
			remove
			{
				tapEvent -= value;
				UpdateTouchGesture();
			}
		}

		// this allows the client app to supply a OnTapped block that will get called
		protected virtual void UpdateTouchGesture()
		{
			if (tapEvent == null)
			{
				// remove the recognizer - no need for it - it we recreate later, another instance will be required
				// and you don't want the same instance in multiple collections
				this.GestureRecognizers.Remove(recognizer);
				this.recognizer = null;
				return;
			}
			if (this.recognizer == null)
			{
				this.recognizer = new TapGestureRecognizer();
				this.recognizer.Tapped += (sender, e) =>
				{
					if (tapEvent != null)
					{
						tapEvent(sender, EventArgs.Empty);
					}
				};
				this.recognizer.NumberOfTapsRequired = 1;
				this.GestureRecognizers.Add(this.recognizer);
			}
		}
	}
}
