/*
 * Exercises the toolbar only through its public members. Each test builds its own bar, checks one
 * behaviour, and reads results back from raised keys, SelectedItem, control positions, sizes and
 * pixels. Push buttons and toggles are both addressed by a string key. The last test reads the
 * registry helper and writes a real value under the current user's key, then removes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Prirevia.Controller.Utility;
using Xunit;

namespace Prirevia.Controller.SmartUI.Tests
{
	// One class: xunit runs classes in parallel, and Mono's WinForms is happier on one thread.
	public class ToolBarTests
	{
		/// <summary>
		/// Makes a 16 by 16 icon with a white background and a red square; pixel (0,0) stays white
		/// and (8,8) is red, which the transparency test relies on.
		/// </summary>
		static Bitmap Icon()
		{
			Bitmap bmp = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.FillRectangle(Brushes.Red, 4, 4, 8, 8);
			}
			return bmp;
		}

		[Fact]
		public void PushButtonClickRaisesItsKey()
		{
			ToolBar bar = new ToolBar();
			string clicked = null;
			bar.OnActionButtonClick += key => clicked = key;
			ButtonBase btn = bar.AddButton("open", Icon(), "Open");
			((System.Windows.Forms.Button)btn).PerformClick();
			Assert.Equal("open", clicked);

			// Adding an existing key gives back the same button, so the bar still holds one
			// control.
			Assert.Same(btn, bar.AddButton("open", Icon()));
			Assert.Single(bar.Controls);
		}

		[Fact]
		public void OneToggleIsCheckedAndLooksPressed()
		{
			ToolBar bar = new ToolBar();
			string clicked = null;
			bar.OnActionButtonClick += key => clicked = key;
			RadioButtonEx pen = (RadioButtonEx)bar.AddRadioButton("pen", Icon(), "Pen");
			RadioButtonEx eraser = (RadioButtonEx)bar.AddRadioButton("eraser", Icon(), "Eraser");
			bar.AddButton("save", Icon());
			// Before any click no toggle is chosen, and SelectedItem is the empty string.
			Assert.Equal("", bar.SelectedItem);

			pen.PerformClick();
			Assert.Equal("pen", clicked);
			Assert.Equal("pen", bar.SelectedItem);

			clicked = null;
			// Setting SelectedItem acts as a click: it raises the event, checks this toggle and
			// unchecks the other.
			bar.SelectedItem = "eraser";
			Assert.Equal("eraser", clicked);
			Assert.True(eraser.Checked);
			Assert.False(pen.Checked);
			Assert.Equal(SystemColors.ControlLight, eraser.BackColor);
			Assert.Equal(SystemColors.Control, pen.BackColor);

			clicked = null;
			// An unknown key and a push button's key both leave the selection as it was and raise
			// nothing.
			bar.SelectedItem = "missing";
			bar.SelectedItem = "save";
			Assert.Null(clicked);
			Assert.Equal("eraser", bar.SelectedItem);
		}

		[Fact]
		public void LayoutFollowsOrientationSizeAndVisibility()
		{
			ToolBar bar = new ToolBar();
			bar.AddButton("a", null);
			RadioButtonEx b = (RadioButtonEx)bar.AddRadioButton("b", null, "");
			ButtonBase c = bar.AddButton("c", null);
			// Vertical by default with a step of 24, so the third item sits at 0, 24, 48.
			Assert.Equal(new Point(0, 48), c.Location);
			Assert.Equal(new Size(24, 96), bar.Size);

			bar.Orientation = System.Windows.Forms.Orientation.Horizontal;
			Assert.Equal(new Point(48, 0), c.Location);

			bar.Orientation = System.Windows.Forms.Orientation.Vertical;
			bar.IconSize = ImageSize.Large;
			Assert.Equal(new Size(40, 160), bar.Size);

			b.Visible = false;
			// A hidden item takes no slot, so with Large icons c moves up one step of 40.
			Assert.Equal(new Point(0, 40), c.Location);

			bar.AutoPack = false;
			// With AutoPack off, adding d leaves the size unchanged.
			bar.AddButton("d", null);
			Assert.Equal(new Size(40, 160), bar.Size);
		}

		[Fact]
		public void SetImageMakesTheBitmapBackgroundTransparent()
		{
			ToolBar bar = new ToolBar();
			bar.AddButton("open", null);
			// An unknown key throws rather than returning null.
			Assert.Throws<NullReferenceException>(() => { bar.GetButton("missing"); });

			Bitmap bmp = Icon();
			bar.SetImage("open", bmp);
			Assert.Same(bmp, bar.GetButton("open").Image);
			// SetImage alters the bitmap it was given: the white corner becomes fully transparent
			// and the red centre stays opaque.
			Assert.Equal(0, bmp.GetPixel(0, 0).A);
			Assert.Equal(255, bmp.GetPixel(8, 8).A);
		}

		[Fact]
		public void ClearRemovesEveryButton()
		{
			ToolBar bar = new ToolBar();
			bar.AddButton("open", null);
			bar.AddRadioButton("pen", null, "Pen");
			bar.Clear();
			Assert.Empty(bar.Controls);
			Assert.Throws<NullReferenceException>(() => { bar.GetButton("open"); });
		}

		[Fact]
		public void RegSettingReadsTheStoredValueOrTheDefault()
		{
			utility util = new utility();
			// Expects the value to be absent at the start.
			Assert.Equal("dflt", util.GetRegSetting("Settings", "TestValue", "dflt"));
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Prirevia\\Settings"))
			{
				key.SetValue("TestValue", "stored");
			}
			// The finally block deletes the value so the next run starts without it.
			try
			{
				Assert.Equal("stored", util.GetRegSetting("Settings", "TestValue", "dflt"));
			}
			finally
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Prirevia\\Settings", true))
				{
					key.DeleteValue("TestValue");
				}
			}
		}
	}
}
