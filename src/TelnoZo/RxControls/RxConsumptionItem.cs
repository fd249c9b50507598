/*
 * Shows one consumer as a row: a name, an elapsed time, a power input in watts and the energy it
 * uses in kWh. The Power setter and the numeric box's value-change and key-release handlers all go
 * through RedrawAndNotify, which recomputes Consumed from Power and the stored seconds, shows it,
 * and raises ValueChanged. Time is set on its own and only affects the result on the next redraw.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace TelnoZo.RxControls
{
    public class RxConsumptionItem : System.Windows.Forms.UserControl   
    {
		/// <summary>
		/// Fires when Power input changed
		/// </summary>
		public event EventHandler ValueChanged = null;
		/// <summary>
		/// This nested delegate hides System.EventHandler inside the class, so ValueChanged has
		/// this type and subscribers must use RxConsumptionItem.EventHandler.
		/// </summary>
		public delegate void EventHandler(object sender, EventArgs e);
        private Label lbName;
        private NumericUpDown nudPower;
        private Label lbW;
        private Label lbResult;
        private Label lbKWH;
        private Label lbTime;
        private System.ComponentModel.Container components = null;

        public RxConsumptionItem()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		/// <summary>
		/// Seconds the power applies over. It starts at 0, so Consumed reads 0 until Time is set.
		/// </summary>
		uint time = 0;

		#region Component Designer generated code

        private void InitializeComponent()
        {
            this.lbName = new System.Windows.Forms.Label();
            this.nudPower = new System.Windows.Forms.NumericUpDown();
            this.lbW = new System.Windows.Forms.Label();
            this.lbResult = new System.Windows.Forms.Label();
            this.lbKWH = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudPower)).BeginInit();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(4, 8);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(43, 16);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "lbName";
            // 
            // nudPower
            // 
            this.nudPower.Location = new System.Drawing.Point(208, 4);
            this.nudPower.Maximum = new decimal(new int[] {
                                                              1000000,
                                                              0,
                                                              0,
                                                              0});
            this.nudPower.Name = "nudPower";
            this.nudPower.Size = new System.Drawing.Size(68, 20);
            this.nudPower.TabIndex = 1;
            this.nudPower.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudPower_KeyUp);
            this.nudPower.ValueChanged += new System.EventHandler(this.nudPower_ValueChanged);
            // 
            // lbW
            // 
            this.lbW.AutoSize = true;
            this.lbW.Location = new System.Drawing.Point(280, 8);
            this.lbW.Name = "lbW";
            this.lbW.Size = new System.Drawing.Size(15, 16);
            this.lbW.TabIndex = 2;
            this.lbW.Text = "W";
            // 
            // lbResult
            // 
            this.lbResult.Location = new System.Drawing.Point(312, 8);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(84, 16);
            this.lbResult.TabIndex = 3;
            this.lbResult.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbKWH
            // 
            this.lbKWH.AutoSize = true;
            this.lbKWH.Location = new System.Drawing.Point(400, 8);
            this.lbKWH.Name = "lbKWH";
            this.lbKWH.Size = new System.Drawing.Size(27, 16);
            this.lbKWH.TabIndex = 4;
            this.lbKWH.Text = "kWh";
            // 
            // lbTime
            // 
            this.lbTime.Location = new System.Drawing.Point(96, 8);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(96, 16);
            this.lbTime.TabIndex = 5;
            // 
            // RxConsumptionItem
            // 
            this.Controls.Add(this.lbTime);
            this.Controls.Add(this.lbKWH);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.lbW);
            this.Controls.Add(this.nudPower);
            this.Controls.Add(this.lbName);
            this.Name = "RxConsumptionItem";
            this.Size = new System.Drawing.Size(432, 28);
            ((System.ComponentModel.ISupportInitialize)(this.nudPower)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        public string Caption
        {
            get { return lbName.Text; }
            set { lbName.Text = value; }
        }

		public uint Time
		{
			get { return time; }
			set { 
					// Only the time label changes. The kWh result is recomputed on the next Power
					// change.
					time = value;
					lbTime.Text = SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedTime(value);
				}
		}
		public decimal Power
		{
			get { return nudPower.Value; }
			// Setting the numeric box to a new value already fires its ValueChanged and redraws,
			// so listeners are notified twice. Values outside 0..1,000,000 throw.
			set {nudPower.Value = value;
				RedrawAndNotify();}
		}
		public decimal Consumed
		{
			// Watts times seconds, divided by 3,600,000, gives kWh rounded to 3 places. Example:
			// 100 W for 7200 s gives 0.2.
			get { return Decimal.Round(Power * Time / 3600000m, 3); }
		}
		private void RedrawAndNotify()
		{
			lbResult.Text = Consumed.ToString();
			OnValueChanged(new EventArgs());
		}
		private void nudPower_ValueChanged(object sender, System.EventArgs e)
		{
			RedrawAndNotify();
		}

		/// <summary>
		/// Recomputes and notifies on every key release, even when the value did not change.
		/// </summary>
		private void nudPower_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			RedrawAndNotify();
		}
		/// <summary>
		/// Virtual, so a derived class can react to every redraw before or instead of raising the
		/// event.
		/// </summary>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if(ValueChanged!=null) ValueChanged(this,e);
		}
	}
		
}
