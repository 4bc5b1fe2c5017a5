using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prirevia.Controller.SmartUI.Example
{
	// A form with a ToolBar of two push buttons and two toggles; the label shows each click.
	public class MainForm: Form
	{
		ToolBar bar = new ToolBar();
		Label label = new Label();

		public MainForm()
		{
			Text = "ToolBar example";
			label.Location = new Point(40, 10);
			label.AutoSize = true;
			label.Text = "Click a button";
			bar.AddButton("open", DrawIcon(Color.Blue), "Open");
			bar.AddButton("save", DrawIcon(Color.Green), "Save");
			bar.AddRadioButton("pen", DrawIcon(Color.Red), "Pen");
			bar.AddRadioButton("eraser", DrawIcon(Color.Orange), "Eraser");
			bar.OnActionButtonClick += key => label.Text = "Clicked: " + key + ", selected: " + bar.SelectedItem;
			Controls.Add(bar);
			Controls.Add(label);
		}

		// A small square drawn on a white background, which the toolbar makes transparent.
		static Bitmap DrawIcon(Color color)
		{
			Bitmap bmp = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				using (Brush brush = new SolidBrush(color))
				{
					g.FillRectangle(brush, 3, 3, 10, 10);
				}
			}
			return bmp;
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
