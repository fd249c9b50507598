/*
 * Reads and sets the date and time of an equiterm device. The constructor reads the device at
 * once, and MyData converts between the date picker plus the time edit and an Equiterm_DateTime.
 * The year is stored as an offset from 2000, and the weekday counts from Monday as 0. The Now
 * button only fills the form from the system clock; Write sends the form's values to the device.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using System.Windows.Forms;

using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.MR51.equiterm;
using TelnoZo.Controlers.Base;


namespace TelnoZo.RxCommander.MR51.equiterm
{
	public class frmDateTime : FBaseForm
	{

		private DeviceInterfaceMR51	    device;
		private System.ComponentModel.Container components = null;

		public frmDateTime(DeviceInterfaceMR51 device)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.device = device;

			this.Text                           = TextsDateAndTime.szWindowTitle;
			btnActTime.	Text					= TextsDateAndTime.szButtonNow;
			btnRead.	Text					= TextsButtons.szGet;
			btnWrite.	Text					= TextsButtons.szSet;

			rxTimeEdit.Text						= TextsDateAndTime.szRxTimeEdit;
			// The device is read while the form is being constructed.
			this.btnRead_Click(this,null);

			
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
		#region MyData

		/// <summary>
		/// deklace a naplneni Dat
		/// </summary>
		public Equiterm_DateTime MyData
		{
			get
			{
				Equiterm_DateTime ret = new Equiterm_DateTime();
				DateTime dtPicked			= dateTimePicker.Value;
					ret.bDate    	 	= (byte)dtPicked.Date.Day ;
					ret.bHour 	        =  rxTimeEdit.Hour;
					ret.bMinute 		=  rxTimeEdit.Minute;
					ret.bMonth          = (byte)dtPicked.Month;
					// Example: 2024 is stored as 24. Only years 2000 to 2255 fit in the byte.
					ret.bYear 			= (byte)(dtPicked.Year - 2000);
					// Shifts .NET's Sunday-based day: Sunday 0 becomes (0+6)%7 = 6, and Monday 1
					// becomes 0.
					ret.bDay            = (byte)(((int)dtPicked.DayOfWeek + 6) % 7) ;
				return ret;
			}

			set
			{

				rxTimeEdit.Hour			= value.bHour;
				rxTimeEdit.Minute		= value.bMinute;

				// bDay is ignored here. A month or day outside the calendar, such as 0, makes the
				// DateTime constructor throw.
				dateTimePicker.Value = new DateTime(value.bYear + 2000, value.bMonth, value.bDate);
			}
		}
		#endregion
		#region Windows Form Designer generated code
		private TelnoZo.RxControls.RxTimeEdit rxTimeEdit;
		private System.Windows.Forms.Button btnRead;
		private System.Windows.Forms.Button btnWrite;
		private System.Windows.Forms.DateTimePicker dateTimePicker;
		private System.Windows.Forms.Button btnActTime;



		private void InitializeComponent()
		{
			this.rxTimeEdit = new TelnoZo.RxControls.RxTimeEdit();
			this.btnRead = new System.Windows.Forms.Button();
			this.btnWrite = new System.Windows.Forms.Button();
			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.btnActTime = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 138);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(214, 22);
			// 
			// rxTimeEdit
			// 
			this.rxTimeEdit.Hour = ((System.Byte)(0));
			this.rxTimeEdit.LabelWidth = ((System.Byte)(100));
			this.rxTimeEdit.Location = new System.Drawing.Point(10, 40);
			this.rxTimeEdit.Minute = ((System.Byte)(0));
			this.rxTimeEdit.MinValue = ((int)(0));
			this.rxTimeEdit.Name = "rxTimeEdit";
			this.rxTimeEdit.Size = new System.Drawing.Size(195, 24);
			this.rxTimeEdit.TabIndex = 0;
			this.rxTimeEdit.TextBoxesEnabled = true;
			// 
			// btnRead
			// 
			this.btnRead.Location = new System.Drawing.Point(115, 75);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(95, 30);
			this.btnRead.TabIndex = 8;
			this.btnRead.Text = "btnRead";
			this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
			// 
			// btnWrite
			// 
			this.btnWrite.Location = new System.Drawing.Point(5, 110);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Size = new System.Drawing.Size(205, 23);
			this.btnWrite.TabIndex = 9;
			this.btnWrite.Text = "btnWrite";
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.Location = new System.Drawing.Point(10, 10);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new System.Drawing.Size(195, 20);
			this.dateTimePicker.TabIndex = 12;
			// 
			// btnActTime
			// 
			this.btnActTime.Location = new System.Drawing.Point(5, 75);
			this.btnActTime.Name = "btnActTime";
			this.btnActTime.Size = new System.Drawing.Size(95, 30);
			this.btnActTime.TabIndex = 13;
			this.btnActTime.Text = "btnActTime";
			this.btnActTime.Click += new System.EventHandler(this.btnActTime_Click_1);
			// 
			// frmDateTime
			// 
			this.AcceptButton = this.btnWrite;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(214, 160);
			this.Controls.Add(this.btnActTime);
			this.Controls.Add(this.dateTimePicker);
			this.Controls.Add(this.btnWrite);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(this.rxTimeEdit);
			this.Name = "frmDateTime";
			this.Text = "frmDateTime";
			this.Controls.SetChildIndex(this.rxTimeEdit, 0);
			this.Controls.SetChildIndex(this.btnRead, 0);
			this.Controls.SetChildIndex(this.btnWrite, 0);
			this.Controls.SetChildIndex(this.dateTimePicker, 0);
			this.Controls.SetChildIndex(this.btnActTime, 0);
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnRead_Click(object sender, System.EventArgs e)
		{
			conStatusBar.Text=TextsMessages.szWriteDataOk[(byte)eStatusMessage.READ];
			Equiterm_DateTime Values = new Equiterm_DateTime();
			RxErrors rxErr= device.Equiterm_DateTime_Get(Values);
			conStatusBar.Text=ErrorsDecodes(rxErr);
			// On error the form keeps the values it already showed.
			if (rxErr!=RxErrors.noERROR) return;
			this.MyData					= Values;
		}
		private void btnWrite_Click(object sender, System.EventArgs e)
		{
			conStatusBar.Text=TextsMessages.szWriteDataOk[(byte)eStatusMessage.READ];
			// Sends the current form values. The result replaces the status text set just before.
			conStatusBar.Text=ErrorsDecodes(device.Equiterm_DateTime_Set(MyData));
		}





		/// <summary>
		/// Fills the form only; nothing reaches the device until Write is pressed.
		/// </summary>
		private void btnActTime_Click_1(object sender, System.EventArgs e)
		{
			Equiterm_DateTime Values = new Equiterm_DateTime();
			DateTime Now = DateTime.Now;
			Values.bHour  = (byte)Now.Hour;
			Values.bMinute = (byte)Now.Minute;
			Values.bDate   = (byte)Now.Day;
			Values.bMonth  = (byte)Now.Month;
			Values.bYear   = (byte)(Now.Year - 2000);
			Values.bDay    = (byte)(((int)Now.DayOfWeek + 6) % 7);
			this.MyData					= Values;


		}
	}
}
