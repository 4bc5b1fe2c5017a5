using System;
using System.ComponentModel;
using System.Collections;
using Prirevia.Controller.Utility;

namespace Prirevia.Controller.SmartUI
{
	using Button = Prirevia.Controller.Button.stdButton;

	public enum ImageSize
	{
		Small=24,
		Large=40
	}

	public class ToolBar: System.Windows.Forms.UserControl
	{
		public ToolBar() : base()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_orient=System.Windows.Forms.Orientation.Vertical;
			m_bPack=true;
			m_imgsize=ImageSize.Small;
		}

		// Define the event signatures as delegate types:
		public delegate void OnActionButtonClickEventHandler(string strButtonName);
		public event OnActionButtonClickEventHandler OnActionButtonClick;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		Hashtable controlTable = new Hashtable();

		#region Component Designer generated code
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;

		
		// Required method for Designer support - do not modify 
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			//
			// ToolBar
			//
			this.Name="ToolBar";
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Size=new System.Drawing.Size(24,16);
		}
		#endregion

		public System.Windows.Forms.ButtonBase  GetButton(string key)
		{
			//
			// Get Button from hastable
			//
			System.Windows.Forms.ButtonBase btn;
			// A missing key throws rather than returning null.
			if (controlTable.ContainsKey(key))
				 btn=(System.Windows.Forms.ButtonBase)controlTable[key];
			else
				throw new System.NullReferenceException("No button with that key exists in toolbar");	
			return btn;
		}

		/// <summary>
		/// Read once per process from the registry; any value other than "True" turns the flat
		/// style off for radio buttons added later.
		/// </summary>
		static bool bFlatGUI = ((new Prirevia.Controller.Utility.utility().GetRegSetting("Settings", "FlatGUI", "True")).Equals("True"));
		public System.Windows.Forms.ButtonBase  AddRadioButton(string key, System.Drawing.Image img, string tooltip)
		{
			//
			// Check if button already exists in hastable
			//
			if (!(controlTable.ContainsKey(key)))
			{
				//
				// Create RadioButton 
				//
				RadioButtonEx rdButton=new RadioButtonEx(this,key);
				//
				rdButton.Name=key;
				// Clicks raise OnActionButtonClick with the button Name, which equals the key.
				rdButton.Click += new System.EventHandler(button_Click);
				this.Controls.Add(rdButton);
				// Set flat appearance
 				if (bFlatGUI)
				{
					rdButton.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
				}
				else
					rdButton.FlatStyle=System.Windows.Forms.FlatStyle.Standard;
				// Add to controls collection and add to table
				rdButton.TabIndex=controlTable.Count;
				controlTable.Add(key, rdButton);
				// The button must be in controlTable before SetImage, because SetImage looks it up
				// by key.
				SetImage(key,img);
				Refresh();
			}
			// Runs even for an existing key, so a second add with the same key only replaces the
			// tooltip.
			SetToolTip(key, tooltip);
			return (System.Windows.Forms.ButtonBase )controlTable[key];
		}

		public System.Windows.Forms.ButtonBase  AddButton(string key, System.Drawing.Image img, string tooltip)
		{
			System.Windows.Forms.ButtonBase btn;

			btn= AddButton(key,img);
			SetToolTip(key, tooltip);
			return btn;		
		}

		public System.Windows.Forms.ButtonBase  AddButton(string key, System.Drawing.Image img)
		{
			//
			// Check if button already exists in hastable
			//
				
			if (!(controlTable.ContainsKey(key)))
			{
				//
				// Create menu button
				//
				Button but=new Button();
				but.Name=key;
				but.Click += new Button.ClickEventHandler(button_Click);
				// Add to controls collection and add to table
				but.TabIndex=controlTable.Count;
				// A key already present returns the existing button; image and tooltip are not
				// replaced.
				controlTable.Add(key, but);
				this.Controls.Add(but);
				SetImage(key,img);
				Refresh();
			}
			return (System.Windows.Forms.ButtonBase )controlTable[key];
 		}
		
		public void SetToolTip(string key, string tip)
		{		
			if (controlTable.ContainsKey(key))
			{
				// One ToolTip, disposed with the toolbar, serves every button; a new tip replaces the old.
				toolTip.SetToolTip(GetButton(key), tip);
			}
		}

		private void button_Click(System.Object sender, System.EventArgs e)
		{
			// Trigger click event
			if (OnActionButtonClick !=null )
				OnActionButtonClick(((System.Windows.Forms.ButtonBase) sender).Name);
 
		}

		public void SetImage(string key, System.Drawing.Image img)
		{
			if (img != null)
			{
                // Only an exact Bitmap is made transparent, and it is changed in place, so the
                // caller's image is altered.
                if (img.GetType() == typeof(System.Drawing.Bitmap))
                {
                    ((System.Drawing.Bitmap)img).MakeTransparent();
                }
			}
			GetButton(key).Image=img;
		}

		public void Clear()
		{
			//
			// Clear controls and hastable
			//
			this.Controls.Clear();
			// The removed buttons are disposed, and their tips dropped.
			toolTip.RemoveAll();
			foreach (System.Windows.Forms.Control ctl in controlTable.Values)
				ctl.Dispose();
			controlTable.Clear();
		}
	

		public new void Refresh()
		{
			base.Refresh();

			int posCount=0;
			//
			// Reset the size and setup the layout that toolbar is pointing at
			//
			for (int i=0;i<=(this.Controls.Count-1);i++)
			{
				// While the toolbar itself is hidden every child counts as visible, since hidden
				// parents report children hidden; hidden buttons otherwise leave no gap.
				if (!Visible || this.Controls[i].Visible)
				{
					switch  (m_orient)
					{
						case System.Windows.Forms.Orientation.Vertical:
							this.Controls[i].Size=new System.Drawing.Size((int)m_imgsize, (int)m_imgsize);
							// Buttons are square at the enum value in pixels; with Small, the
							// third visible button sits at y = 2 * 24 = 48.
							this.Controls[i].Location=new System.Drawing.Point(0, posCount*(int)m_imgsize);
							break;
						case System.Windows.Forms.Orientation.Horizontal:
							this.Controls[i].Size=new System.Drawing.Size((int)m_imgsize, (int)m_imgsize);
							this.Controls[i].Location=new System.Drawing.Point(posCount*(int)m_imgsize, 0);
							break;
					}
					posCount ++;
				}
			}

			//
			// Set the size of the toolbar based on the number of buttons.
			//
            if (AutoPack)
            {
				switch (m_orient)
				{
					case System.Windows.Forms.Orientation.Vertical:
                        // Length uses all buttons, hidden ones too, plus one extra slot; three
                        // Large buttons give 40 by 160.
                        this.Size = new System.Drawing.Size((int)m_imgsize, (1 + controlTable.Count) * (int)m_imgsize);
                    break;
					case System.Windows.Forms.Orientation.Horizontal:
                        this.Size = new System.Drawing.Size((1 + controlTable.Count) * (int)m_imgsize, (int)m_imgsize);
                    break;
				}
			}
 
		}

		private bool m_bPack;
		private System.Windows.Forms.Orientation m_orient;
		private ImageSize m_imgsize;
		public System.Windows.Forms.Orientation Orientation
		{
			//
			// Set and get the toolbar orientation
			//
			get
			{
				return m_orient;
			}
			set
			{
				m_orient=value;
				Refresh();
			}
		}

		public bool AutoPack
		{
			//
			// Enable or disable the auto pack feature
			//
			get
			{
				return m_bPack;
			}
			set
			{
				m_bPack=value;
				// Turning AutoPack off keeps the current size until the next relayout.
				if (value)
					Refresh();
			}
		}

		public ImageSize IconSize
		{
			//
			// Set and get the button size
			get
			{
				return m_imgsize;
			}
			set
			{
				m_imgsize=value;
 				Refresh();
			}
		}

		public string SelectedItem
		{
			//
			// Set and get the selected item
			get
			{
				string item;
				// Empty string when no toggle is checked or only plain buttons exist.
				item="";
				//
				// Step through radio buttons to find selected item
				//
				foreach (System.Windows.Forms.ButtonBase button in controlTable.Values)
				{
					if (button is RadioButtonEx)
					{
						if (((RadioButtonEx)button).Checked )
						{
							item=button.Name;
							break;
						}
					}
				}
				return item;
			}
			set
			{
				System.Windows.Forms.ButtonBase btn;
				// Unknown keys and plain buttons are ignored silently.
				if (controlTable.ContainsKey(value))
				{
					//
					// Set checked item 
					//
					btn=(System.Windows.Forms.ButtonBase )controlTable[value];
					if (btn is RadioButtonEx)
					{
						((RadioButtonEx)btn).Checked=true;
						// Setting the selection raises the click event as a user click would, even
						// if that toggle was already checked.
						if (OnActionButtonClick !=null )
							OnActionButtonClick(value);
					}
				}
			}
		}
	}
}
