/*
 * Shows a radio button as a flat push button whose background turns lighter while it is checked.
 * Changing its visibility through this class makes the owning ToolBar lay out its buttons again.
 */
using System;
using System.Windows.Forms;

namespace Prirevia.Controller.SmartUI
{
	public class RadioButtonEx: RadioButton
	{
		public ToolBar tbar;

		public RadioButtonEx(ToolBar tb, string sName)
		{
            tbar = tb;
            this.Name = sName;
            FlatStyle = FlatStyle.Flat;
            Appearance = Appearance.Button;
            CheckedChanged += new EventHandler(CheckChanged);
        }

		new public bool Visible
		{
			get
			{
                return base.Visible;
			}
			set
			{
                // Because new hides Visible, only sets made through a RadioButtonEx reference
                // reach this repack.
                base.Visible = value;
                tbar.Refresh();
			}
		}
        public short Style
        {
            get
            {
                return (short)FlatStyle;
            }
        }

        private void CheckChanged(System.Object sender, System.EventArgs e)
        {
            if (Checked)
            {
                this.BackColor = System.Drawing.SystemColors.ControlLight;
            }
            else
            {
                this.BackColor = System.Drawing.SystemColors.Control;
            }
        }
    }
}
