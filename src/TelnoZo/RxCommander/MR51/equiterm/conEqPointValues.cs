/*
 * Edits one point of the equiterm curve: an outside temperature and the matching medium
 * temperature, each in its own real-number editor. The owner reads and writes the point through
 * MyData, which passes the point's slot index through unchanged so the point can be stored back in
 * the slot it came from. A key-up in either editor raises TempChangeEvent with this control as
 * sender, and the owner then calls CheckValues to see whether both entries are acceptable.
 */
namespace TelnoZo.RxCommander.MR51.equiterm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using TelnoZo.RxControls;
	using TelnoZo.RxTypes;
	using TelnoZo.Controlers.MR51.equiterm;
	


	public class conEqPointValues : System.Windows.Forms.UserControl
	{
		private GroupBox grpTitle;
		private RxExtEditREAL ebOutsideTemp;
		private RxExtEditREAL ebMediumTemp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Zero-based position of this editor on the form, used only for the group title.
		/// </summary>
		private byte bControllIndex = 0;
		/// <summary>
		/// Slot of this point in the settings' temperature array; stored by the setter and returned
		/// unchanged by the getter.
		/// </summary>
		private byte bPacketIndex = 0;

		public conEqPointValues(byte bControllIndex)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.bControllIndex = bControllIndex;

			// The title is one-based, so the editor at index 0 shows as point 1.
			grpTitle.Text = String.Format(TextsEquitermSettings.aszPointTitle, (bControllIndex + 1).ToString());
			
			ebOutsideTemp.Text = TextsEquitermSettings.szPointControll[0];
			ebMediumTemp.Text = TextsEquitermSettings.szPointControll[1];
			
			ebOutsideTemp.Value = new RxREAL(0,(byte)1,TemperatureSettings.Temp);
			ebMediumTemp.Value = new RxREAL(0,(byte)1,TemperatureSettings.Temp);
			ebOutsideTemp.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(OnTextBoxChange);
			ebMediumTemp.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(OnTextBoxChange);
		}
		public SVEquitermTemp MyData
		{
			get
			{
				SVEquitermTemp localData = new SVEquitermTemp();
				localData.sWaterTemp = ebMediumTemp.ValueS;
				localData.sOutsideTemp = ebOutsideTemp.ValueS;
				localData.bIndex = bPacketIndex;
				return localData;
			}
			set
			{
				bPacketIndex = value.bIndex;
				ebMediumTemp.ValueS = value.sWaterTemp;
				ebOutsideTemp.ValueS = value.sOutsideTemp;
			}
		}
		public MinMaxSHORT MediumValuesRange
		{
			set
			{
				// The limits arrive in tenths, so a Min of 150 makes 15.0 the lowest medium
				// temperature the editor accepts.
				ebMediumTemp.rMin = value.Min / 10.0f;
				ebMediumTemp.rMax = value.Max / 10.0f;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ebOutsideTemp = new RxExtEditREAL();
			this.ebMediumTemp = new RxExtEditREAL();
			this.grpTitle = new System.Windows.Forms.GroupBox();
			this.grpTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// ebOutsideTemp
			// 
			this.ebOutsideTemp.Location = new System.Drawing.Point(8, 16);
			this.ebOutsideTemp.Name = "ebOutsideTemp";
			this.ebOutsideTemp.Size = new System.Drawing.Size(128, 28);
			this.ebOutsideTemp.TabIndex = 0;
			this.ebOutsideTemp.ValueBoxWidth = 46;
			// 
			// ebMediumTemp
			// 
			this.ebMediumTemp.Location = new System.Drawing.Point(8, 40);
			this.ebMediumTemp.Name = "ebMediumTemp";
			this.ebMediumTemp.Size = new System.Drawing.Size(128, 28);
			this.ebMediumTemp.TabIndex = 1;
			this.ebMediumTemp.ValueBoxWidth = 46;
			// 
			// grpTitle
			// 
			this.grpTitle.Controls.Add(this.ebMediumTemp);
			this.grpTitle.Controls.Add(this.ebOutsideTemp);
			this.grpTitle.Location = new System.Drawing.Point(0, 0);
			this.grpTitle.Name = "grpTitle";
			this.grpTitle.Size = new System.Drawing.Size(144, 72);
			this.grpTitle.TabIndex = 2;
			this.grpTitle.TabStop = false;
			this.grpTitle.Text = "groupBox1";
			// 
			// conEqPointValues
			// 
			this.Controls.Add(this.grpTitle);
			this.Name = "conEqPointValues";
			this.Size = new System.Drawing.Size(144, 80);
			this.grpTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// True only when both editors accept their current value.
		/// </summary>
		public bool CheckValues()
		{
			return (ebOutsideTemp.IsOK() && ebMediumTemp.IsOK());
		}
		private void OnTextBoxChange(object sender)
		{
			TempChangeEvent(this);
		}

		public event TempChangeHandler TempChangeEvent;
	}
}
