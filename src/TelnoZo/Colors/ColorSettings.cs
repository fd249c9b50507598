/*
 * Lets the user edit colour settings: four bands, each with a program and a progress colour, plus
 * two graph background colours, a gradient flag and a gradient angle. The colours are held only in
 * the BackColor of swatch panels, the flag in a check box and the angle as text, and the public
 * accessors read and write those controls directly. UpdateToForm copies Settings.Colors onto the
 * controls and UpdateFromForm copies them back. Apart from the Default button, which resets the
 * shared settings, the form changes Settings.Colors only through UpdateFromForm. The constructor
 * builds the controls, then the band panel list, then the captions and bindings, and all of this
 * must finish before any accessor is used. Save and Cancel end the dialog through their
 * DialogResult values and have no Click handlers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using static TelnoZo.RxCommander.RxSettings;

namespace TelnoZo.Colors
{
	/// <summary>
	/// Summary description for ColorSettings.
	/// </summary>
	public class ColorSettings : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds the eight band panels in the fixed order that the band index maths depends on.
        /// </summary>
        ArrayList PanelList;
        private System.Windows.Forms.GroupBox gbBands;

		private System.Windows.Forms.GroupBox gbGraph;
		private System.Windows.Forms.Button btGraphBG1;
		private System.Windows.Forms.Panel pGraphBG1;
		private System.Windows.Forms.Label lGraphBG1;
		/// <summary>
		/// Its Checked value drives the Enabled state of five controls through the bindings added
		/// in InitializeDataBindings.
		/// </summary>
		private System.Windows.Forms.CheckBox cbGraphUseGrad;
		private System.Windows.Forms.Label lGraphUseGr;
        private System.Windows.Forms.Button btGraphBG2;
		private System.Windows.Forms.Panel pGraphBG2;
		private System.Windows.Forms.Label lGraphBG2;
		private System.Windows.Forms.Label lGraphGrAngle;
		/// <summary>
		/// A plain text box with no input filter, so any text can be typed here;
		/// InitializeComponent starts it at "0".
		/// </summary>
		private System.Windows.Forms.TextBox tbGradientAngle;
		private System.Windows.Forms.ColorDialog cdDialog;
		/// <summary>
		/// InitializeComponent gives it DialogResult.OK and makes it the form's AcceptButton, so
		/// pressing Enter or clicking it ends the dialog with OK without any handler.
		/// </summary>
		private System.Windows.Forms.Button btSave;
		/// <summary>
		/// It carries DialogResult.Cancel and is the form's CancelButton, so Escape ends the dialog
		/// the same way.
		/// </summary>
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Label lProgram1;
		private System.Windows.Forms.Label lProgress1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lProgram2;
		private System.Windows.Forms.Label lProgress2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lProgram3;
		private System.Windows.Forms.Label lProgress3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lProgram4;
		private System.Windows.Forms.Label lProgress4;
		/// <summary>
		/// While the form is open, the BackColor of each band panel is the only place its band
		/// colour is kept.
		/// </summary>
		private System.Windows.Forms.Panel pBandProgram1;
		private System.Windows.Forms.Panel pBandProgress1;
		private System.Windows.Forms.Panel pBandProgram2;
		private System.Windows.Forms.Panel pBandProgress2;
		private System.Windows.Forms.Panel pBandProgram3;
		private System.Windows.Forms.Panel pBandProgress3;
		private System.Windows.Forms.Panel pBandProgram4;
		private System.Windows.Forms.Panel pBandProgress4;
		private System.Windows.Forms.Button btBandProgram1;
		private System.Windows.Forms.Button btBandProgress1;
		private System.Windows.Forms.Button btBandProgram2;
		private System.Windows.Forms.Button btBandProgress2;
		private System.Windows.Forms.Button btBandProgram3;
		private System.Windows.Forms.Button btBandProgress3;
		private System.Windows.Forms.Button btBandProgram4;
		private System.Windows.Forms.Button btBandProgress4;
		/// <summary>
		/// It has no DialogResult, unlike Save and Cancel, so clicking it leaves the form open.
		/// </summary>
		private System.Windows.Forms.Button btDefault;
        /// <summary>
        /// Main colors settings 
        /// </summary>
        /// <param name="bBand">Number of a band (0 => first band etc.)</param>
        /// <returns>Program color for the band.</returns>
        public Color ColorProgramBandGet(byte bBand)
        {
            // Band pairs sit side by side in PanelList: the program panel at bBand * 2, the
            // progress panel right after it. Band 2 reads indices 4 and 5. Valid bands are 0 to 3;
            // a higher value makes the ArrayList indexer throw ArgumentOutOfRangeException.
            Panel pBand = (Panel)PanelList[bBand * 2];
            // Until UpdateToForm runs, every panel still holds the Color.Red that
            // InitializeComponent gave it.
            return pBand.BackColor;
        }

        public Color ColorProgressBandGet(byte bBand)
        {
            // The progress panel is the odd slot of the pair. Band 3 gives 3 * 2 + 1 = 7, the last
            // entry.
            Panel pBand = (Panel)PanelList[bBand * 2 + 1];
            return pBand.BackColor;
        }

        public void ColorProgramBandSet(byte bBand, Color col)
        {
            // This uses the same even slot as ColorProgramBandGet, so a set followed by a get
            // round-trips through the panel's BackColor.
            Panel pBand = (Panel)PanelList[bBand * 2];
            pBand.BackColor = col;
        }

        /// <summary>
        /// Because bBand is a byte it cannot be negative, and bBand * 2 + 1 is computed as an int,
        /// so 255 gives index 511 rather than wrapping. The indexer then throws.
        /// </summary>
        public void ColorProgressBandSet(byte bBand, Color col)
        {
            Panel pBand = (Panel)PanelList[bBand * 2 + 1];
            pBand.BackColor = col;
        }

        /// <summary>
        /// The graph colours are stored the same way as the band colours, in a swatch panel's
        /// BackColor, with no separate field.
        /// </summary>
        public Color ColorGraphBG1
        {
            get { return pGraphBG1.BackColor; }
            set { pGraphBG1.BackColor = value; }
        }

        public Color ColorGraphBG2
        {
            get { return pGraphBG2.BackColor; }
            set { pGraphBG2.BackColor = value; }
        }

        public bool ColorUseGradient
        {
            get { return cbGraphUseGrad.Checked; }
            set { cbGraphUseGrad.Checked = value; }
        }
        
        public int ColorGradientAngle
        {
            // The angle lives only as text. Text that is not an integer throws FormatException,
            // and a value outside the int range throws OverflowException. No range such as 0 to
            // 360 is enforced here.
            get { return Convert.ToInt32(tbGradientAngle.Text); }
            // Any int is accepted here, including negative values or values above 360, and it is
            // shown as typed digits, for example 90 becomes "90".
            set { tbGradientAngle.Text = value.ToString(); }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ColorSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // This must run after InitializeComponent, because the panels it collects are created
            // there. It must also run before UpdateToForm or any band accessor is called, or
            // PanelList is still null.
            InitializeColorPanels();
            // The captions set here replace the placeholder texts from InitializeComponent, so
            // this call has to come after it.
            InitializeLanguage();
            // Calling InitializeDataBindings a second time on the same form throws, because a
            // control refuses a second binding to the same Enabled property.
            InitializeDataBindings();
		}

        /// <summary>
        /// Build an array of color panels.
        /// </summary>
        private void InitializeColorPanels()
        {
            // The order of these Add calls is the layout the band accessors rely on: program
            // before progress, band 1 first. Reordering or inserting a panel shifts every band's
            // colours.
            PanelList = new ArrayList();
            PanelList.Add(pBandProgram1);
            PanelList.Add(pBandProgress1);
            PanelList.Add(pBandProgram2);
            PanelList.Add(pBandProgress2);
            PanelList.Add(pBandProgram3);
            PanelList.Add(pBandProgress3);
            PanelList.Add(pBandProgram4);
            // The list now holds exactly eight entries, indices 0 to 7, which is four bands of two
            // panels.
            PanelList.Add(pBandProgress4);
        }

        /// <summary>
        /// Set all formular texts
        /// </summary>
        private void InitializeLanguage()
        {
            // Every caption comes from TextsColors, so none of the designer's placeholder texts
            // such as "btBand1" stay visible.
            gbBands.Text = TextsColors.aszBands;
            gbGraph.Text = TextsColors.aszGraph;
            lGraphBG1.Text = TextsColors.aszGraphBG1;
            lGraphBG2.Text = TextsColors.aszGraphBG2;
            lGraphGrAngle.Text = TextsColors.aszGradientAngle;
            lGraphUseGr.Text = TextsColors.aszUseGradient;
            // All ten colour buttons, eight band buttons and two graph buttons, share the same
            // Change caption.
            btBandProgram1.Text = TextsColors.aszChange;
            btBandProgram2.Text = TextsColors.aszChange;
            btBandProgram3.Text = TextsColors.aszChange;
            btBandProgram4.Text = TextsColors.aszChange;
            btBandProgress1.Text = TextsColors.aszChange;
            btBandProgress2.Text = TextsColors.aszChange;
            btBandProgress3.Text = TextsColors.aszChange;
            btBandProgress4.Text = TextsColors.aszChange;
            // The program and progress labels are the same in every band. The band number appears
            // only in the group box texts "1" to "4" from InitializeComponent, which this method
            // leaves alone.
            lProgram1.Text = TextsColors.aszProgram;
            lProgram2.Text = TextsColors.aszProgram;
            lProgram3.Text = TextsColors.aszProgram;
            lProgram4.Text = TextsColors.aszProgram;
            lProgress1.Text = TextsColors.aszProgress;
            lProgress2.Text = TextsColors.aszProgress;
            lProgress3.Text = TextsColors.aszProgress;
            lProgress4.Text = TextsColors.aszProgress;
            btGraphBG1.Text = TextsColors.aszChange;
            btGraphBG2.Text = TextsColors.aszChange;
            btSave.Text = TextsColors.aszSave;
            btCancel.Text = TextsColors.aszCancel;
            btDefault.Text = TextsColors.aszDefault;
        }

        /// <summary>
        /// Bind the gradient controls' enabled state to the gradient check box.
        /// </summary>
        public void InitializeDataBindings()
        {
            // Each bound control is enabled only while the gradient box is checked. The second
            // colour and the angle are still read and saved when it is unchecked.
            lGraphBG2.DataBindings.Add("Enabled", cbGraphUseGrad, "Checked");
            btGraphBG2.DataBindings.Add("Enabled", cbGraphUseGrad, "Checked");
            pGraphBG2.DataBindings.Add("Enabled", cbGraphUseGrad, "Checked");
            lGraphGrAngle.DataBindings.Add("Enabled", cbGraphUseGrad, "Checked");
            // cbGraphUseGrad itself and the first background colour controls are not bound, so
            // they stay enabled throughout.
            tbGradientAngle.DataBindings.Add("Enabled", cbGraphUseGrad, "Checked");
        }

		/// <summary>
		/// Update Settings.Colors class with new colors set in a form.
		/// </summary>
        public void UpdateFromForm()
        {
            // The count of 4 matches the four program/progress panel pairs. Settings.Colors.Bands
            // must hold at least four entries.
            for (byte i = 0; i < 4; i++)
            {
                // Form band i maps to Settings.Colors.Bands[i], and the byte loop counter matches
                // the accessors' parameter type.
                Settings.Colors.Bands[i].Program = ColorProgramBandGet(i);
                Settings.Colors.Bands[i].Progress = ColorProgressBandGet(i);
            }
            Settings.Colors.Graph1 = ColorGraphBG1;
            Settings.Colors.Graph2 = ColorGraphBG2;
            Settings.Colors.UseGradient = ColorUseGradient;
            // The angle is written last, and only when its text parses; otherwise the stored
            // angle stays as it was.
            int iAngle;
            // For example, the text "45" stores 45, while "45.5" or an empty box fails the parse.
            if (int.TryParse(tbGradientAngle.Text, out iAngle))
                Settings.Colors.GradientAngle = iAngle;
        }

        /// <summary>
        /// Apply colors in internal Settings.Colors class to a form
        /// </summary>
        public void UpdateToForm()
        {
            // This mirrors UpdateFromForm field for field, so opening the dialog and saving
            // without edits writes back the same values.
            for (byte i = 0; i < 4; i++)
            {
                // Setting a panel's BackColor changes its swatch on screen at once, so the loaded
                // colours show without any further refresh.
                ColorProgramBandSet(i, Settings.Colors.Bands[i].Program);
                ColorProgressBandSet(i, Settings.Colors.Bands[i].Progress);
            }
            this.ColorGraphBG1 = Settings.Colors.Graph1;
            this.ColorGraphBG2 = Settings.Colors.Graph2;
            // Setting the check box drives the Enabled bindings, so the second colour and the
            // angle controls follow the loaded flag.
            this.ColorUseGradient = Settings.Colors.UseGradient;
            // This step writes text and cannot fail. Reading the angle back through the property
            // can fail.
            this.ColorGradientAngle = Settings.Colors.GradientAngle;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal happens when disposing is true; the base class releases the
			// form's own handle in both cases.
			if( disposing )
			{
				// Nothing in this class assigns components, so it stays null and this check skips
				// the call.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColorSettings));
            this.lProgram1 = new System.Windows.Forms.Label();
            this.lProgress1 = new System.Windows.Forms.Label();
            this.cdDialog = new System.Windows.Forms.ColorDialog();
            this.gbBands = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pBandProgram1 = new System.Windows.Forms.Panel();
            this.btBandProgram1 = new System.Windows.Forms.Button();
            this.pBandProgress1 = new System.Windows.Forms.Panel();
            this.btBandProgress1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lProgram2 = new System.Windows.Forms.Label();
            this.pBandProgram2 = new System.Windows.Forms.Panel();
            this.lProgress2 = new System.Windows.Forms.Label();
            this.btBandProgram2 = new System.Windows.Forms.Button();
            this.pBandProgress2 = new System.Windows.Forms.Panel();
            this.btBandProgress2 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lProgram3 = new System.Windows.Forms.Label();
            this.pBandProgram3 = new System.Windows.Forms.Panel();
            this.lProgress3 = new System.Windows.Forms.Label();
            this.btBandProgram3 = new System.Windows.Forms.Button();
            this.pBandProgress3 = new System.Windows.Forms.Panel();
            this.btBandProgress3 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lProgram4 = new System.Windows.Forms.Label();
            this.pBandProgram4 = new System.Windows.Forms.Panel();
            this.lProgress4 = new System.Windows.Forms.Label();
            this.btBandProgram4 = new System.Windows.Forms.Button();
            this.pBandProgress4 = new System.Windows.Forms.Panel();
            this.btBandProgress4 = new System.Windows.Forms.Button();
            this.gbGraph = new System.Windows.Forms.GroupBox();
            this.tbGradientAngle = new System.Windows.Forms.TextBox();
            this.btGraphBG2 = new System.Windows.Forms.Button();
            this.pGraphBG2 = new System.Windows.Forms.Panel();
            this.lGraphBG2 = new System.Windows.Forms.Label();
            this.cbGraphUseGrad = new System.Windows.Forms.CheckBox();
            this.btGraphBG1 = new System.Windows.Forms.Button();
            this.pGraphBG1 = new System.Windows.Forms.Panel();
            this.lGraphBG1 = new System.Windows.Forms.Label();
            this.lGraphUseGr = new System.Windows.Forms.Label();
            this.lGraphGrAngle = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btDefault = new System.Windows.Forms.Button();
            this.gbBands.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // lProgram1
            // 
            this.lProgram1.Location = new System.Drawing.Point(8, 24);
            this.lProgram1.Name = "lProgram1";
            this.lProgram1.Size = new System.Drawing.Size(64, 16);
            this.lProgram1.TabIndex = 0;
            this.lProgram1.Text = "lProgram1";
            // 
            // lProgress1
            // 
            this.lProgress1.Location = new System.Drawing.Point(8, 56);
            this.lProgress1.Name = "lProgress1";
            this.lProgress1.Size = new System.Drawing.Size(64, 16);
            this.lProgress1.TabIndex = 0;
            this.lProgress1.Text = "lProgress1";
            // 
            // gbBands
            // 
            this.gbBands.Controls.Add(this.groupBox1);
            this.gbBands.Controls.Add(this.groupBox2);
            this.gbBands.Controls.Add(this.groupBox3);
            this.gbBands.Controls.Add(this.groupBox4);
            this.gbBands.Location = new System.Drawing.Point(8, 8);
            this.gbBands.Name = "gbBands";
            this.gbBands.Size = new System.Drawing.Size(400, 184);
            this.gbBands.TabIndex = 1;
            this.gbBands.TabStop = false;
            this.gbBands.Text = "gbBands";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lProgram1);
            this.groupBox1.Controls.Add(this.pBandProgram1);
            this.groupBox1.Controls.Add(this.lProgress1);
            this.groupBox1.Controls.Add(this.btBandProgram1);
            this.groupBox1.Controls.Add(this.pBandProgress1);
            this.groupBox1.Controls.Add(this.btBandProgress1);
            this.groupBox1.Location = new System.Drawing.Point(8, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 80);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "1";
            // 
            // pBandProgram1
            // 
            this.pBandProgram1.BackColor = System.Drawing.Color.Red;
            this.pBandProgram1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgram1.Location = new System.Drawing.Point(80, 16);
            this.pBandProgram1.Name = "pBandProgram1";
            this.pBandProgram1.Size = new System.Drawing.Size(24, 24);
            this.pBandProgram1.TabIndex = 1;
            // 
            // btBandProgram1
            // 
            this.btBandProgram1.Location = new System.Drawing.Point(112, 16);
            this.btBandProgram1.Name = "btBandProgram1";
            this.btBandProgram1.Size = new System.Drawing.Size(72, 24);
            this.btBandProgram1.TabIndex = 2;
            this.btBandProgram1.Text = "btBand1";
            this.btBandProgram1.Click += new System.EventHandler(this.btBandProgram1_Click);
            // 
            // pBandProgress1
            // 
            this.pBandProgress1.BackColor = System.Drawing.Color.Red;
            this.pBandProgress1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgress1.Location = new System.Drawing.Point(80, 48);
            this.pBandProgress1.Name = "pBandProgress1";
            this.pBandProgress1.Size = new System.Drawing.Size(24, 24);
            this.pBandProgress1.TabIndex = 1;
            // 
            // btBandProgress1
            // 
            this.btBandProgress1.Location = new System.Drawing.Point(112, 48);
            this.btBandProgress1.Name = "btBandProgress1";
            this.btBandProgress1.Size = new System.Drawing.Size(72, 24);
            this.btBandProgress1.TabIndex = 2;
            this.btBandProgress1.Text = "btBand2";
            this.btBandProgress1.Click += new System.EventHandler(this.btBandProgress1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lProgram2);
            this.groupBox2.Controls.Add(this.pBandProgram2);
            this.groupBox2.Controls.Add(this.lProgress2);
            this.groupBox2.Controls.Add(this.btBandProgram2);
            this.groupBox2.Controls.Add(this.pBandProgress2);
            this.groupBox2.Controls.Add(this.btBandProgress2);
            this.groupBox2.Location = new System.Drawing.Point(200, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(192, 80);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "2";
            // 
            // lProgram2
            // 
            this.lProgram2.Location = new System.Drawing.Point(8, 24);
            this.lProgram2.Name = "lProgram2";
            this.lProgram2.Size = new System.Drawing.Size(64, 16);
            this.lProgram2.TabIndex = 0;
            this.lProgram2.Text = "lProgram2";
            // 
            // pBandProgram2
            // 
            this.pBandProgram2.BackColor = System.Drawing.Color.Red;
            this.pBandProgram2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgram2.Location = new System.Drawing.Point(80, 16);
            this.pBandProgram2.Name = "pBandProgram2";
            this.pBandProgram2.Size = new System.Drawing.Size(24, 24);
            this.pBandProgram2.TabIndex = 1;
            // 
            // lProgress2
            // 
            this.lProgress2.Location = new System.Drawing.Point(8, 56);
            this.lProgress2.Name = "lProgress2";
            this.lProgress2.Size = new System.Drawing.Size(64, 16);
            this.lProgress2.TabIndex = 0;
            this.lProgress2.Text = "lProgress2";
            // 
            // btBandProgram2
            // 
            this.btBandProgram2.Location = new System.Drawing.Point(112, 16);
            this.btBandProgram2.Name = "btBandProgram2";
            this.btBandProgram2.Size = new System.Drawing.Size(72, 24);
            this.btBandProgram2.TabIndex = 2;
            this.btBandProgram2.Text = "btBand1";
            this.btBandProgram2.Click += new System.EventHandler(this.btBandProgram2_Click);
            // 
            // pBandProgress2
            // 
            this.pBandProgress2.BackColor = System.Drawing.Color.Red;
            this.pBandProgress2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgress2.Location = new System.Drawing.Point(80, 48);
            this.pBandProgress2.Name = "pBandProgress2";
            this.pBandProgress2.Size = new System.Drawing.Size(24, 24);
            this.pBandProgress2.TabIndex = 1;
            // 
            // btBandProgress2
            // 
            this.btBandProgress2.Location = new System.Drawing.Point(112, 48);
            this.btBandProgress2.Name = "btBandProgress2";
            this.btBandProgress2.Size = new System.Drawing.Size(72, 24);
            this.btBandProgress2.TabIndex = 2;
            this.btBandProgress2.Text = "btBand2";
            this.btBandProgress2.Click += new System.EventHandler(this.btBandProgress2_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lProgram3);
            this.groupBox3.Controls.Add(this.pBandProgram3);
            this.groupBox3.Controls.Add(this.lProgress3);
            this.groupBox3.Controls.Add(this.btBandProgram3);
            this.groupBox3.Controls.Add(this.pBandProgress3);
            this.groupBox3.Controls.Add(this.btBandProgress3);
            this.groupBox3.Location = new System.Drawing.Point(8, 96);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(192, 80);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "3";
            // 
            // lProgram3
            // 
            this.lProgram3.Location = new System.Drawing.Point(8, 24);
            this.lProgram3.Name = "lProgram3";
            this.lProgram3.Size = new System.Drawing.Size(64, 16);
            this.lProgram3.TabIndex = 0;
            this.lProgram3.Text = "lProgram3";
            // 
            // pBandProgram3
            // 
            this.pBandProgram3.BackColor = System.Drawing.Color.Red;
            this.pBandProgram3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgram3.Location = new System.Drawing.Point(80, 16);
            this.pBandProgram3.Name = "pBandProgram3";
            this.pBandProgram3.Size = new System.Drawing.Size(24, 24);
            this.pBandProgram3.TabIndex = 1;
            // 
            // lProgress3
            // 
            this.lProgress3.Location = new System.Drawing.Point(8, 56);
            this.lProgress3.Name = "lProgress3";
            this.lProgress3.Size = new System.Drawing.Size(64, 16);
            this.lProgress3.TabIndex = 0;
            this.lProgress3.Text = "lProgress3";
            // 
            // btBandProgram3
            // 
            this.btBandProgram3.Location = new System.Drawing.Point(112, 16);
            this.btBandProgram3.Name = "btBandProgram3";
            this.btBandProgram3.Size = new System.Drawing.Size(72, 24);
            this.btBandProgram3.TabIndex = 2;
            this.btBandProgram3.Text = "btBand1";
            this.btBandProgram3.Click += new System.EventHandler(this.btBandProgram3_Click);
            // 
            // pBandProgress3
            // 
            this.pBandProgress3.BackColor = System.Drawing.Color.Red;
            this.pBandProgress3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgress3.Location = new System.Drawing.Point(80, 48);
            this.pBandProgress3.Name = "pBandProgress3";
            this.pBandProgress3.Size = new System.Drawing.Size(24, 24);
            this.pBandProgress3.TabIndex = 1;
            // 
            // btBandProgress3
            // 
            this.btBandProgress3.Location = new System.Drawing.Point(112, 48);
            this.btBandProgress3.Name = "btBandProgress3";
            this.btBandProgress3.Size = new System.Drawing.Size(72, 24);
            this.btBandProgress3.TabIndex = 2;
            this.btBandProgress3.Text = "btBand2";
            this.btBandProgress3.Click += new System.EventHandler(this.btBandProgress3_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lProgram4);
            this.groupBox4.Controls.Add(this.pBandProgram4);
            this.groupBox4.Controls.Add(this.lProgress4);
            this.groupBox4.Controls.Add(this.btBandProgram4);
            this.groupBox4.Controls.Add(this.pBandProgress4);
            this.groupBox4.Controls.Add(this.btBandProgress4);
            this.groupBox4.Location = new System.Drawing.Point(200, 96);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(192, 80);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "4";
            // 
            // lProgram4
            // 
            this.lProgram4.Location = new System.Drawing.Point(8, 24);
            this.lProgram4.Name = "lProgram4";
            this.lProgram4.Size = new System.Drawing.Size(64, 16);
            this.lProgram4.TabIndex = 0;
            this.lProgram4.Text = "lProgram4";
            // 
            // pBandProgram4
            // 
            this.pBandProgram4.BackColor = System.Drawing.Color.Red;
            this.pBandProgram4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgram4.Location = new System.Drawing.Point(80, 16);
            this.pBandProgram4.Name = "pBandProgram4";
            this.pBandProgram4.Size = new System.Drawing.Size(24, 24);
            this.pBandProgram4.TabIndex = 1;
            // 
            // lProgress4
            // 
            this.lProgress4.Location = new System.Drawing.Point(8, 56);
            this.lProgress4.Name = "lProgress4";
            this.lProgress4.Size = new System.Drawing.Size(64, 16);
            this.lProgress4.TabIndex = 0;
            this.lProgress4.Text = "lProgress4";
            // 
            // btBandProgram4
            // 
            this.btBandProgram4.Location = new System.Drawing.Point(112, 16);
            this.btBandProgram4.Name = "btBandProgram4";
            this.btBandProgram4.Size = new System.Drawing.Size(72, 24);
            this.btBandProgram4.TabIndex = 2;
            this.btBandProgram4.Text = "btBand1";
            this.btBandProgram4.Click += new System.EventHandler(this.btBandProgram4_Click);
            // 
            // pBandProgress4
            // 
            this.pBandProgress4.BackColor = System.Drawing.Color.Red;
            this.pBandProgress4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBandProgress4.Location = new System.Drawing.Point(80, 48);
            this.pBandProgress4.Name = "pBandProgress4";
            this.pBandProgress4.Size = new System.Drawing.Size(24, 24);
            this.pBandProgress4.TabIndex = 1;
            // 
            // btBandProgress4
            // 
            this.btBandProgress4.Location = new System.Drawing.Point(112, 48);
            this.btBandProgress4.Name = "btBandProgress4";
            this.btBandProgress4.Size = new System.Drawing.Size(72, 24);
            this.btBandProgress4.TabIndex = 2;
            this.btBandProgress4.Text = "btBand2";
            this.btBandProgress4.Click += new System.EventHandler(this.btBandProgress4_Click);
            // 
            // gbGraph
            // 
            this.gbGraph.Controls.Add(this.tbGradientAngle);
            this.gbGraph.Controls.Add(this.btGraphBG2);
            this.gbGraph.Controls.Add(this.pGraphBG2);
            this.gbGraph.Controls.Add(this.lGraphBG2);
            this.gbGraph.Controls.Add(this.cbGraphUseGrad);
            this.gbGraph.Controls.Add(this.btGraphBG1);
            this.gbGraph.Controls.Add(this.pGraphBG1);
            this.gbGraph.Controls.Add(this.lGraphBG1);
            this.gbGraph.Controls.Add(this.lGraphUseGr);
            this.gbGraph.Controls.Add(this.lGraphGrAngle);
            this.gbGraph.Location = new System.Drawing.Point(8, 200);
            this.gbGraph.Name = "gbGraph";
            this.gbGraph.Size = new System.Drawing.Size(240, 176);
            this.gbGraph.TabIndex = 1;
            this.gbGraph.TabStop = false;
            this.gbGraph.Text = "gbGraph";
            // 
            // tbGradientAngle
            // 
            this.tbGradientAngle.Location = new System.Drawing.Point(112, 128);
            this.tbGradientAngle.Name = "tbGradientAngle";
            this.tbGradientAngle.Size = new System.Drawing.Size(40, 20);
            this.tbGradientAngle.TabIndex = 7;
            this.tbGradientAngle.Text = "0";
            this.tbGradientAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btGraphBG2
            // 
            this.btGraphBG2.Location = new System.Drawing.Point(144, 88);
            this.btGraphBG2.Name = "btGraphBG2";
            this.btGraphBG2.Size = new System.Drawing.Size(80, 24);
            this.btGraphBG2.TabIndex = 6;
            this.btGraphBG2.Text = "btGraphBG2";
            this.btGraphBG2.Click += new System.EventHandler(this.btGraphBG2_Click);
            // 
            // pGraphBG2
            // 
            this.pGraphBG2.BackColor = System.Drawing.Color.Red;
            this.pGraphBG2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pGraphBG2.Location = new System.Drawing.Point(112, 88);
            this.pGraphBG2.Name = "pGraphBG2";
            this.pGraphBG2.Size = new System.Drawing.Size(24, 24);
            this.pGraphBG2.TabIndex = 5;
            // 
            // lGraphBG2
            // 
            this.lGraphBG2.Location = new System.Drawing.Point(8, 96);
            this.lGraphBG2.Name = "lGraphBG2";
            this.lGraphBG2.Size = new System.Drawing.Size(96, 16);
            this.lGraphBG2.TabIndex = 4;
            this.lGraphBG2.Text = "lGraphBG2";
            // 
            // cbGraphUseGrad
            // 
            this.cbGraphUseGrad.Location = new System.Drawing.Point(112, 56);
            this.cbGraphUseGrad.Name = "cbGraphUseGrad";
            this.cbGraphUseGrad.Size = new System.Drawing.Size(16, 32);
            this.cbGraphUseGrad.TabIndex = 3;
            // 
            // btGraphBG1
            // 
            this.btGraphBG1.Location = new System.Drawing.Point(144, 24);
            this.btGraphBG1.Name = "btGraphBG1";
            this.btGraphBG1.Size = new System.Drawing.Size(80, 24);
            this.btGraphBG1.TabIndex = 2;
            this.btGraphBG1.Text = "btGraphBG1";
            this.btGraphBG1.Click += new System.EventHandler(this.btGraphBG1_Click);
            // 
            // pGraphBG1
            // 
            this.pGraphBG1.BackColor = System.Drawing.Color.Red;
            this.pGraphBG1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pGraphBG1.Location = new System.Drawing.Point(112, 24);
            this.pGraphBG1.Name = "pGraphBG1";
            this.pGraphBG1.Size = new System.Drawing.Size(24, 24);
            this.pGraphBG1.TabIndex = 1;
            // 
            // lGraphBG1
            // 
            this.lGraphBG1.Location = new System.Drawing.Point(8, 32);
            this.lGraphBG1.Name = "lGraphBG1";
            this.lGraphBG1.Size = new System.Drawing.Size(96, 16);
            this.lGraphBG1.TabIndex = 0;
            this.lGraphBG1.Text = "lGraphBG1";
            // 
            // lGraphUseGr
            // 
            this.lGraphUseGr.Location = new System.Drawing.Point(8, 64);
            this.lGraphUseGr.Name = "lGraphUseGr";
            this.lGraphUseGr.Size = new System.Drawing.Size(96, 16);
            this.lGraphUseGr.TabIndex = 0;
            this.lGraphUseGr.Text = "lGraphUseGr";
            // 
            // lGraphGrAngle
            // 
            this.lGraphGrAngle.Location = new System.Drawing.Point(8, 128);
            this.lGraphGrAngle.Name = "lGraphGrAngle";
            this.lGraphGrAngle.Size = new System.Drawing.Size(96, 16);
            this.lGraphGrAngle.TabIndex = 4;
            this.lGraphGrAngle.Text = "lGraphGrAng";
            // 
            // btSave
            // 
            this.btSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btSave.Location = new System.Drawing.Point(256, 288);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(152, 24);
            this.btSave.TabIndex = 2;
            this.btSave.Text = "btSave";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(256, 320);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(152, 24);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "btCancel";
            // 
            // btDefault
            // 
            this.btDefault.Location = new System.Drawing.Point(256, 352);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(152, 24);
            this.btDefault.TabIndex = 2;
            this.btDefault.Text = "btDefault";
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // ColorSettings
            // 
            this.AcceptButton = this.btSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(418, 383);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.gbBands);
            this.Controls.Add(this.gbGraph);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btDefault);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ColorSettings";
            this.Text = "ColorSettings";
            this.gbBands.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.gbGraph.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void btGraphBG1_Click(object sender, System.EventArgs e)
        {
            // All colour buttons share one ColorDialog, whose Color keeps the last choice, so the
            // next button opens on that colour rather than its own panel's. Closing the dialog
            // with Cancel leaves the panel unchanged.
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pGraphBG1.BackColor = (cdDialog.Color);
        }

        /// <summary>
        /// This button is only clickable while the gradient box is checked, because its Enabled
        /// state is bound to cbGraphUseGrad.
        /// </summary>
        private void btGraphBG2_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pGraphBG2.BackColor = (cdDialog.Color);
        }

        /// <summary>
        /// Each band handler writes straight to its own panel field rather than going through
        /// PanelList, so it does not depend on the list order.
        /// </summary>
        private void btBandProgram1_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgram1.BackColor = (cdDialog.Color);
        }

        private void btBandProgram2_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgram2.BackColor = (cdDialog.Color);
        }

        private void btBandProgram3_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgram3.BackColor = (cdDialog.Color);
        }

        private void btBandProgram4_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgram4.BackColor = (cdDialog.Color);
        }

        /// <summary>
        /// This follows the same pattern for the progress swatch of band 1. Cancelling the dialog
        /// keeps the previous colour.
        /// </summary>
        private void btBandProgress1_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgress1.BackColor = (cdDialog.Color);
        }

        private void btBandProgress2_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgress2.BackColor = (cdDialog.Color);
        }

        private void btBandProgress3_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgress3.BackColor = (cdDialog.Color);
        }

        private void btBandProgress4_Click(object sender, System.EventArgs e)
        {
            if (cdDialog.ShowDialog() == DialogResult.OK)
                pBandProgress4.BackColor = (cdDialog.Color);
        }

        /// <summary>
        /// Settings are reset at once, even if the user then leaves with Cancel, because the reset
        /// does not wait for UpdateFromForm.
        /// </summary>
        private void btDefault_Click(object sender, System.EventArgs e)
        {
            // Settings.SetDefaults resets the shared settings themselves, not just this form.
            // UpdateToForm then copies them onto the panels. Swapping the two calls would show the
            // old values.
            Settings.SetDefaults();
            UpdateToForm();
        }

	}
}
