using System;

namespace Prirevia.Controller.Button
{
	/// <summary>
	/// Push button of the toolbar; every click, by the user or through PerformClick, raises Click
	/// with the button itself as sender.
	/// </summary>
	public class stdButton: System.Windows.Forms.Button
	{
		public delegate void ClickEventHandler(object sender, EventArgs e);
		public new event ClickEventHandler Click;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (Click != null)
				Click(this, e);
		}
	}
}
