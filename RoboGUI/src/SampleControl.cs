/*
 * A Windows Forms user control that shows a row of up to eight sample tube toggle buttons, each
 * with an ID label and a small edit icon. Setting SampleCount rebuilds the row: it creates one
 * private SampleCtl per ID and wires that SampleCtl's events to handlers here. The handlers
 * re-raise those events as this control's own events, with this control as the sender. Only one
 * sample can be selected at a time: selecting one unchecks all the others and records
 * SelectedSampleID, where -1 means none. SampleCount must be set before SetSampleDefined or
 * SetSampleSelected, because they look up IDs in the dictionary it fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using RoboGUI.Properties;

namespace RoboGUI
{
	public class SampleControl : UserControl
	{
		/// <summary>
		/// This limit bounds both SampleCount and the IDs SampleCtl accepts, and it matches the
		/// eight keys added to SampleColors and sampleImages, which SampleCount indexes directly.
		/// </summary>
		private const int maxSampleControls = 8; // Maximum number of sample controls
		/// <summary>
		/// Horizontal gap between two adjacent sample buttons, used when SampleCount computes the
		/// total width.
		/// </summary>
		private const int offsetX = 10;
		private const int originX = 0; // of control
		private const int originY = 0; // of control
		private const int sampleCtlWidth = 60; // width of sample control
		private const int sampleCtlHeight = 80; // height of sample control
		
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolTip toolTipSampleButtons;
		
		/// <summary>
		/// Filled tube images keyed by sample ID 1 to 8; SampleCount gives each SampleCtl its entry
		/// as the image shown once the sample is defined.
		/// </summary>
		private Dictionary<int, Image> sampleImages = new Dictionary<int, Image>();
		/// <summary>
		/// Filled by SampleCount with keys 1 to SampleCount; every lookup by ID in this class
		/// throws KeyNotFoundException for an ID outside that range.
		/// </summary>
		private Dictionary<int, SampleCtl> sampleControls = new Dictionary<int, SampleCtl>();
		
		public SampleControl()
		{
			// Keys must cover every ID from 1 to maxSampleControls, because SampleCount reads
			// SampleColors[sampleID] without checking.
			SampleColors = new Dictionary<int, Color>();
			
			SampleColors.Add(1, Color.FromArgb(255, 128, 64)); // Red
			SampleColors.Add(2, Color.FromArgb(128, 255, 128)); // Green
			SampleColors.Add(3, Color.FromArgb(255, 255, 128)); // Yellow
			SampleColors.Add(4, Color.FromArgb(128, 255, 255)); // Blue
			SampleColors.Add(5, Color.FromArgb(64, 128, 128)); // Grey
			SampleColors.Add(6, Color.FromArgb(255, 128, 128)); // Pink
			SampleColors.Add(7, Color.FromArgb(128, 128, 0)); // Brown
			SampleColors.Add(8, Color.FromArgb(0, 128, 255)); // DarkBlue
			
			sampleImages.Add(1, Resources.TubeFilled_255_128_64);
			sampleImages.Add(2, Resources.TubeFilled_128_255_128);
			sampleImages.Add(3, Resources.TubeFilled_255_255_128);
			sampleImages.Add(4, Resources.TubeFilled_128_255_255);
			sampleImages.Add(5, Resources.TubeFilled_64_128_128);
			sampleImages.Add(6, Resources.TubeFilled_255_128_128);
			sampleImages.Add(7, Resources.TubeFilled_128_128_0);
			sampleImages.Add(8, Resources.TubeFilled_0_128_255);
			
			SelectedSampleID = -1; // No sample selected
			
			// Runs after the dictionaries are filled; it creates toolTipSampleButtons, which
			// SampleCount needs before it can attach tooltips.
			InitializeComponent();
		}

		/// <summary>
		/// components owns the tooltip, so disposing it also releases toolTipSampleButtons.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
			
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTipSampleButtons = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// SampleControl
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "RoboSampleControl";
			this.Size = new System.Drawing.Size(671, 130);
			this.ResumeLayout(false);
		}

		public int SampleCount
		{
			// Write-only. Each set discards the old row and builds a new one, so every sample
			// starts undefined and unchecked again.
			set
			{
                // Accepts 1 to 8; zero, negative or larger counts throw before anything is
                // cleared.
                if (value < 1 || value > maxSampleControls)
                {
                    throw new ArgumentException("RoboSampleControl: Maximum number of Sample Controls is " + maxSampleControls.ToString());
                }
                
                // Clear controls
                Controls.Clear();
                
                sampleControls.Clear();
                
                for (int sampleID = 1; sampleID <= value; sampleID++)
                {
                	// Buttons are spaced 70 pixels apart (60 width plus the 10 gap); for example,
                	// ID 3 gets x = 140.
                	SampleCtl sampleCtl = new SampleCtl(this, sampleID, (sampleID - 1) * 70 + originX, 0 + originY);
                	sampleCtl.SelectButtonEmptyImage = Resources.TubeEmptyBW;
                	// The defined image is assigned before Defined is ever set, because the
                	// Defined setter copies it onto the button.
                	sampleCtl.SelectButtonDefinedImage = sampleImages[sampleID];
                	sampleCtl.SampleColor = SampleColors[sampleID];
                	
					toolTipSampleButtons.SetToolTip(sampleCtl.EditButton, "Edit Sample");
                	
                	// Subscribe to each nested SampleCtl event so it is forwarded through this
                	// control's public events.
                	sampleCtl.EvtSelectSample += new SampleCtl.SelectSampleEventHandler(OnSampleCtlEvtSelectSample);
                	sampleCtl.EvtEditSample += new SampleCtl.EditSampleEventHandler(OnSampleCtlEvtEditSample);
                	sampleCtl.EvtEditSampleMouseEnter += new SampleCtl.EditSampleMouseEnterEventHandler(OnSampleCtlEvtEditSampleMouseEnter);
                	sampleCtl.EvtEditSampleMouseLeave += new SampleCtl.EditSampleMouseLeaveEventHandler(OnSampleCtlEvtEditSampleMouseLeave);
                	
                	sampleControls.Add(sampleID, sampleCtl);
                }
                
                Height = sampleCtlHeight;
                // Width of the whole row; for 3 samples, 3 * (60 + 10) - 10 = 200, which is where
                // the third button, starting at x = 140, ends.
                Width = value * (sampleCtlWidth + 1 * offsetX) - offsetX;
			}
		}
		
		public Dictionary<int, Color> SampleColors { get; private set; }
		/// <summary>
		/// -1 when no sample is selected. It is reset whenever the selected sample is undefined,
		/// unselected or cleared.
		/// </summary>
		public int SelectedSampleID { get; private set; }
		
		#region Events

			#region SelectSample
			public event SelectSampleEventHandler EvtSelectSample;
			/// <summary>
			/// Enforces a single selection. For a defined sample, every button is unchecked and
			/// then the clicked one is forced checked, so clicking an already checked button leaves
			/// it checked, while e.Select still carries the state read at click time.
			/// </summary>
			void OnSampleCtlEvtSelectSample(object sender, SampleCtl.SelectSampleEventArgs e)
			{
				if (sampleControls[e.ID].Defined)
				{
					// Uncheck other sample buttons
					foreach (KeyValuePair<int, SampleCtl> sampleCtl in sampleControls)
					{
						sampleCtl.Value.SelectButton.Checked = false;
					}
					
					// Set checked to clicked sample button
					sampleControls[e.ID].SelectButton.Checked = true;
					
					SelectedSampleID = e.ID;

					// Raised only for defined samples, after SelectedSampleID has been updated, so
					// handlers can read it.
					if (EvtSelectSample != null)
					{
						EvtSelectSample(this, new SelectSampleEventArgs(e.ID, e.Select, e.SampleColor));
					}
				}
				else
				{
					// Undefined Sample => unpress button
					sampleControls[e.ID].SelectButton.Checked = false;
				}
			}
			#endregion
			
			#region EditSample
			public event EditSampleEventHandler EvtEditSample;
			/// <summary>
			/// Forwards the edit-icon click with only the sample ID, using this control as the
			/// sender.
			/// </summary>
			void OnSampleCtlEvtEditSample(object sender, SampleCtl.EditSampleEventArgs e)
			{
				if (EvtEditSample != null)
				{
					EvtEditSample(this, new EditSampleEventArgs(e.ID));
				}
			}
			#endregion
			
			#region EditSampleMouseEnter
			public event EditSampleMouseEnterEventHandler EvtEditSampleMouseEnter;
			/// <summary>
			/// Forwards the pointer entering the edit icon, typically so a host can show a hint for
			/// that sample.
			/// </summary>
			void OnSampleCtlEvtEditSampleMouseEnter(object sender, SampleCtl.EditSampleMouseEnterEventArgs e)
			{
				if (EvtEditSampleMouseEnter != null)
				{
					EvtEditSampleMouseEnter(this, new EditSampleMouseEnterEventArgs(e.ID));
				}
			}
			#endregion
			
			#region EditSampleMouseLeave
			public event EditSampleMouseLeaveEventHandler EvtEditSampleMouseLeave;
			/// <summary>
			/// Counterpart of the mouse-enter forwarder, raised when the pointer leaves the edit
			/// icon.
			/// </summary>
			void OnSampleCtlEvtEditSampleMouseLeave(object sender, SampleCtl.EditSampleMouseLeaveEventArgs e)
			{
				if (EvtEditSampleMouseLeave != null)
				{
					EvtEditSampleMouseLeave(this, new EditSampleMouseLeaveEventArgs(e.ID));
				}
			}
			#endregion

		#endregion
		
		/// <summary>
		/// Setting defined to false also unchecks the button through the SampleCtl.Defined setter,
		/// so the stored selection must be cleared to match.
		/// </summary>
		public void SetSampleDefined(int id, bool defined)
		{
			sampleControls[id].Defined = defined;

			// Remove old selection if sample is no longer defined
			if (SelectedSampleID == id && !defined)
			{
				SelectedSampleID = -1;
			}
		}

		/// <summary>
		/// Unlike a user click, this raises EvtSelectSample only when selecting a defined sample.
		/// Any other call, including selecting an undefined sample, unchecks just this button but
		/// still resets SelectedSampleID to -1, even when a different sample was selected.
		/// </summary>
		public void SetSampleSelected(int id, bool select)
		{
			if (select && sampleControls[id].Defined)
			{
				SetSampleUnselect();
				sampleControls[id].SelectButton.Checked = true;
				SelectedSampleID = id;
				
				if (EvtSelectSample != null)
				{
					EvtSelectSample(this, new SelectSampleEventArgs(id, select, SampleColors[id]));
				}
			}
			else
			{
				sampleControls[id].SelectButton.Checked = false;
				SelectedSampleID = -1;
			}
		}
		
		/// <summary>
		/// Unchecks every button and clears the selection without raising any event.
		/// </summary>
		public void SetSampleUnselect()
		{
			foreach (KeyValuePair<int, SampleCtl> sampleCtl in sampleControls)
			{
				sampleCtl.Value.SelectButton.Checked = false;
			}
			
			SelectedSampleID = -1;
		}

		/// <summary>
		/// Public event data for EvtSelectSample; it is separate from the nested SampleCtl type of
		/// the same name.
		/// </summary>
		public class SelectSampleEventArgs : EventArgs
		{
			public int ID { get; private set; }
			public bool Select { get; private set; }
			public Color SampleColor { get; private set; }

			public SelectSampleEventArgs(int id, bool select, Color sampleColor)
			{
				ID = id;
				Select = select;
				SampleColor = sampleColor;
			}
		}
		
		public class EditSampleEventArgs : EventArgs
		{
			public int ID { get; private set; }

			public EditSampleEventArgs(int id)
			{
				ID = id;
			}
		}
		
		public class EditSampleMouseEnterEventArgs : EventArgs
		{
			public int ID { get; private set; }

			public EditSampleMouseEnterEventArgs(int id)
			{
				ID = id;
			}
		}
		
		public class EditSampleMouseLeaveEventArgs : EventArgs
		{
			public int ID { get; private set; }

			public EditSampleMouseLeaveEventArgs(int id)
			{
				ID = id;
			}
		}
		
		public delegate void SelectSampleEventHandler(object sender, SelectSampleEventArgs e);
		public delegate void EditSampleEventHandler(object sender, EditSampleEventArgs e);
		public delegate void EditSampleMouseEnterEventHandler(object sender, EditSampleMouseEnterEventArgs e);
		public delegate void EditSampleMouseLeaveEventHandler(object sender, EditSampleMouseLeaveEventArgs e);

		/// <summary>
		/// One tube button plus its ID label and edit icon. It raises its own events, which
		/// SampleControl subscribes to and re-raises.
		/// </summary>
		private class SampleCtl
		{
			public int ID { get; private set; }
			public CheckBox SelectButton { get; private set; }
			public Panel EditButton { get; private set; } // Do not use a Button but a Panel to shrink the Button boundaries
			public Color SampleColor { get; set; }
			public Image SelectButtonEmptyImage { get; set; }
			public Image SelectButtonDefinedImage { get; set; }
			
			private bool defined;
			/// <summary>
			/// Switches the button image between the defined and empty images. Making a sample
			/// undefined also unchecks it.
			/// </summary>
			public bool Defined
			{
				get { return defined; }
				set
				{
					defined = value;
					if (defined)
					{
						SelectButton.Image = SelectButtonDefinedImage;
					}
					else
					{
						SelectButton.Image = SelectButtonEmptyImage;
						SelectButton.Checked = false;
					}
				}
			}
			
			private Label labelID = new Label();
			
			/// <summary>
			/// Throws for an ID outside 1 to maxSampleControls. The button is added to userCtl
			/// immediately, so the caller owns its removal.
			/// </summary>
			public SampleCtl(UserControl userCtl, int id, int x, int y)
			{
				if (id < 1 || id > maxSampleControls)
				{
					throw new ArgumentException("RoboSampleControl: Sample IDs range from 1 to " + maxSampleControls.ToString());
				}
				
				ID = id;

				// Sample ID Label
				labelID.Text = ID.ToString();
				// labelID sits at the button's top-left corner as a child control, so its position
				// is relative to the button.
				labelID.Location = new Point(5, 5);
				labelID.AutoSize = true;
				labelID.BackColor = Color.Transparent;

				// Sample Select Button
				SelectButton = new CheckBox();
				SelectButton.Location = new Point(x, y);
				SelectButton.Appearance = Appearance.Button;
				SelectButton.Image = Resources.TubeEmptyBW;
				SelectButton.Name = "checkBoxSample" + ID.ToString();
				SelectButton.Size = new Size(sampleCtlWidth, sampleCtlHeight);
				// Select buttons get even tab indexes 0, 2, 4 and so on; for example, ID 3 gets 4.
				// The edit panel's index applies within its parent select button.
				SelectButton.TabIndex = (ID - 1) * 2;
				SelectButton.Tag = ID.ToString ();
				SelectButton.UseVisualStyleBackColor = true;
				
				// Sample Edit Button
				EditButton = new Panel();
				EditButton.BackColor = Color.Transparent;
				EditButton.BackgroundImage = Resources.EditSample;
				EditButton.BackgroundImageLayout = ImageLayout.Center;
				EditButton.Cursor = Cursors.Hand;
				// Places the 16 by 16 edit icon inside the 60 by 80 button, near its lower right.
				EditButton.Location = new Point(38, 56);
				EditButton.Name = "panelSample" + ID.ToString();
				EditButton.Size = new Size(16, 16);
				EditButton.TabIndex = ID * 2;
				EditButton.Tag = ID.ToString ();

				// Place ID Label Image on Sample Select Button
				SelectButton.Controls.Add(labelID);
				
				// Place Sample Edit Button on Sample Select Button
				SelectButton.Controls.Add(EditButton);
				
				// Place Sample Select Button on UserControl
				userCtl.Controls.Add(SelectButton);
				
				// Sample Button events
				SelectButton.Click += SampleSelectButtonClick;
				EditButton.Click += SampleEditButtonClick;
				EditButton.MouseEnter += SampleEditButtonMouseEnter;
				EditButton.MouseLeave += SampleEditButtonMouseLeave;
			}

			#region Sample Select
			public event SelectSampleEventHandler EvtSelectSample;
			public class SelectSampleEventArgs : EventArgs
			{
				public int ID { get; private set; }
				public bool Select { get; private set; }
				public Color SampleColor { get; private set; }

				public SelectSampleEventArgs(int id, bool select, Color sampleColor)
				{
					ID = id;
					Select = select;
					SampleColor = sampleColor;
				}
			}

			public delegate void SelectSampleEventHandler(object sender, SelectSampleEventArgs e);

			/// <summary>
			/// Reports the button's Checked state at the time of the click, together with the
			/// sample's ID and color.
			/// </summary>
			void SampleSelectButtonClick(object sender, EventArgs e)
			{
				if (EvtSelectSample != null)
				{
					EvtSelectSample(this, new SelectSampleEventArgs(ID, SelectButton.Checked, SampleColor));
				}
			}
			#endregion
			
			#region Sample Edit
			public event EditSampleEventHandler EvtEditSample;
			public event EditSampleMouseEnterEventHandler EvtEditSampleMouseEnter;
			public event EditSampleMouseLeaveEventHandler EvtEditSampleMouseLeave;
			
			public class EditSampleEventArgs : EventArgs
			{
				public int ID { get; private set; }

				public EditSampleEventArgs(int id)
				{
					ID = id;
				}
			}
			
			public class EditSampleMouseEnterEventArgs : EventArgs
			{
				public int ID { get; private set; }

				public EditSampleMouseEnterEventArgs(int id)
				{
					ID = id;
				}
			}
			
			public class EditSampleMouseLeaveEventArgs : EventArgs
			{
				public int ID { get; private set; }

				public EditSampleMouseLeaveEventArgs(int id)
				{
					ID = id;
				}
			}

			public delegate void EditSampleEventHandler(object sender, EditSampleEventArgs e);
			public delegate void EditSampleMouseEnterEventHandler(object sender, EditSampleMouseEnterEventArgs e);
			public delegate void EditSampleMouseLeaveEventHandler(object sender, EditSampleMouseLeaveEventArgs e);
			
			/// <summary>
			/// Raised from the Panel's Click, since the edit icon is a Panel rather than a Button.
			/// </summary>
			void SampleEditButtonClick(object sender, EventArgs e)
			{
				if (EvtEditSample != null)
				{
					EvtEditSample(this, new EditSampleEventArgs(ID));
				}
			}
			
			void SampleEditButtonMouseEnter(object sender, EventArgs e)
			{
				if (EvtEditSampleMouseEnter != null)
				{
					EvtEditSampleMouseEnter(this, new EditSampleMouseEnterEventArgs(ID));
				}
			}
			
			void SampleEditButtonMouseLeave(object sender, EventArgs e)
			{
				if (EvtEditSampleMouseLeave != null)
				{
					EvtEditSampleMouseLeave(this, new EditSampleMouseLeaveEventArgs(ID));
				}
			}
			#endregion
		}
	}
}
