/*
 * Toolbar item with its own Clicked event: OnClicked runs the base behaviour, then raises that
 * event through the explicit IClickedHandler method, always passing the item as the sender and
 * empty arguments.
 */
using System;
using Xamarin.Forms;

namespace Mitevex.Core
{
	public class MitevexToolbarItem : ToolbarItem, IClickedHandler
	{
		private event EventHandler clickEvent;

		public event EventHandler Clicked
		{
			add
			{
				clickEvent += value;
			}
			remove
			{
				clickEvent -= value;
			}
		}

		public Color TextColor { get; set; }

		public Color TintColor { get; set; }

		public bool UsesFontIcon { get; set; }

		/// <summary>
		/// Callers going through the interface can raise Clicked, but the sender and arguments they
		/// pass are ignored.
		/// </summary>
		void IClickedHandler.InvokeClickedHandler(object sender, EventArgs e)
		{
			if (this.clickEvent != null)
			{
				clickEvent(this, EventArgs.Empty);
			}
		}

		protected override void OnClicked()
		{
			base.OnClicked();
			(this as IClickedHandler).InvokeClickedHandler(this, EventArgs.Empty);
		}

		public MitevexToolbarItem()
		{
		}
	}
}
