/*
 * A user control that shows one program step in a group box: the caption is the step name, and two
 * labels hold the goal and the hold time. The MyData setter sorts the step into one of four cases
 * by its step number: ending step, first free slot, slot beyond it, or existing step. For each
 * case it sets the labels and builds a context menu with some of New, Edit and Delete. A right
 * click shows that menu, and a double or middle click runs the default handler. New and Edit open
 * FProgramOne_Step and report a changed result through constantInt.StepIsChanged; Delete reports
 * at once. MyData must be set before clicks are handled, since the box stays disabled and no
 * handler exists until then.
 */
namespace TelnoZo.RxCommander.R251M {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using TelnoZo.RxTypes;
	using TelnoZo.Controlers.R251M;
	using TextsR251M = TextsProgramOne;

	/// <summary>
	/// Summary description for CntProgramOne_StepButton.
	/// </summary>
	public class CntProgramOne_StepButton : System.Windows.Forms.UserControl {
		#region My data storages
		protected ProgramOne_Step step;
		protected IProgramOne_Constants constantInt;
		protected int iStepIndex;
		/// <summary>
		/// Set only by EditStep when the dialog returns changed data; Delete does not set it.
		/// </summary>
		protected bool bfChanged;

		public bool IsChanged { 
			get { return bfChanged; }
			}
		#endregion
		#region Protected definitions
		protected System.Windows.Forms.GroupBox cntBox;
		protected System.Windows.Forms.Label cntTypeAndTime;
		protected System.Windows.Forms.Label cntValues;
		#endregion
		#region Popup menu objects
		protected ContextMenu popupMenu = null;
		/// <summary>
		/// Handler run by double and middle clicks, chosen by CreateNewPopupMenu; it stays null
		/// until a menu with New or Edit is built.
		/// </summary>
		protected EventHandler defaultMenuHandler = null;
		#endregion
		#region VS Common objects
		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructor
		public CntProgramOne_StepButton(int iIndex, IProgramOne_Constants constantInt) {
			this.constantInt = constantInt;
			InitializeComponent();
			this.SuspendLayout();
			this.Name = "CntProgramOne_StepButton";
			// Group box for step
			cntBox = new GroupBox();
			cntBox.Dock = DockStyle.Fill;
			cntBox.Location = new Point(0,0);
			// Stays disabled, and so takes no clicks, until MyData assigns a step.
			cntBox.Enabled = false;
			cntBox.Name = "cntBox";
			cntBox.TabIndex = 0;
			// The box and both labels share the same handlers, so a click anywhere on the step
			// acts the same way.
			cntBox.DoubleClick += new EventHandler(HandleDoubleClick);
			cntBox.MouseUp += new MouseEventHandler(HandleMouseUp);
			this.Controls.Add(cntBox);
			// iTop is the y of the next label; labels are stacked 16 pixels apart below the
			// caption.
			int iTop = 16;
			// Type and time
			cntTypeAndTime = new Label();
			cntTypeAndTime.Location = new Point(4,iTop);
			cntTypeAndTime.Size = new Size(178,16);
			cntTypeAndTime.Name = "cntTypeAndTime";
			cntTypeAndTime.Text = TextsR251M.szStepNonExist;
			cntTypeAndTime.DoubleClick += new EventHandler(HandleDoubleClick);
			cntTypeAndTime.MouseUp += new MouseEventHandler(HandleMouseUp);
			cntBox.Controls.Add(cntTypeAndTime);
			iTop += 16;
			// values
			cntValues = new Label();
			cntValues.Location = new Point(4,iTop);
			cntValues.Size = new Size(178,16);
			cntValues.Name = "cntValues";
			cntValues.Text = "";
			cntValues.DoubleClick += new EventHandler(HandleDoubleClick);
			cntValues.MouseUp += new MouseEventHandler(HandleMouseUp);
			cntBox.Controls.Add(cntValues);
			iTop += 16;
			// ending
			this.ResumeLayout(false);
			// After two labels iTop is 48; taking back 16 gives a height of 16+32+4 = 52, which
			// replaces the size set in InitializeComponent.
			iTop -= 16;
			this.Size = new Size(190,16+iTop+4);
			// Set last because the StepIndex setter writes Text, which needs cntBox.
			StepIndex = iIndex;
		}
		
		#endregion
		#region Tools
		public override string Text {
			get { return cntBox.Text; }
			set { cntBox.Text = value; }
		}

		public string TextTypeAndTime {
			get { return cntTypeAndTime.Text; }
			set { cntTypeAndTime.Text = value; }
		}

		public string TextValues {
			get { return cntValues.Text; }
			set { cntValues.Text = value; }
		}

		public int StepIndex {
			get {
				return iStepIndex; 
			}
			set {
				iStepIndex = value; 
				// The step name becomes the group box caption.
				this.Text = TextsR251M.StepName(value);
			}
		}

		#endregion
		#region Overrides methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null) {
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
		private void InitializeComponent() {
			this.Name = "CntProgramOne_StepButton";
			this.Size = new System.Drawing.Size(304, 80);
		}
		#endregion
		#endregion
		#region DataHandleRouter's control mapping tools
		protected void ValuesShow_Basic(ref ProgramOne_Step stp) {
			this.TextTypeAndTime = stp.iGoalValue.ToString();
			this.TextValues = SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedShortTime(stp.wHoldTime);
		}

		protected void ValuesShow_EndingStep(ref ProgramOne_Step stp) {
			// The ending step also shows its etap name, indexed by stepEtap.
			this.TextTypeAndTime = stp.iGoalValue.ToString()+"  ("+TextsR251M.szProgramEtapNames[(int)stp.stepEtap]+")";
			this.TextValues = SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedShortTime(stp.wHoldTime);
		}

		protected void ValuesWithSlope_Show(ref ProgramOne_Step stp) {
		}

		protected void ValuesWithSlope_EndingStep_Show(ref ProgramOne_Step stp) {
		}

		protected string AllValuesToString(ref ProgramOne_Step stp) {
			string szResult="";
			return szResult;
		}

		#region "With Time" Program mode
		protected void ValuesWithTime_Show(ref ProgramOne_Step stp) {
		}

		protected void ValuesWithTime_EndingStep_Show(ref ProgramOne_Step stp) {
		}

		#endregion
		#endregion
		#region Popup menu tools
		/// <summary>
		/// iType is a bit set: 1 adds New, 2 adds Edit, 4 adds Delete, in that order. The default
		/// handler is the last of New or Edit added; Delete is never the default. Example: 0x07
		/// gives all three items with Edit as default.
		/// </summary>
		protected void CreateNewPopupMenu(int iType) {
			// iType
			// 1=[create_new]
			// 2=[edit]
			// 4=[delete]
			RxMenuItem[] menuItems = new RxMenuItem[] {
					new RxMenuItem(TextsR251M.aszStepButtonMenu[0],new EventHandler(Handler_New)),
					new RxMenuItem(TextsR251M.aszStepButtonMenu[1],new EventHandler(Handler_Edit)),
					new RxMenuItem(TextsR251M.aszStepButtonMenu[2],new EventHandler(Handler_Delete))
				};
			
			// Each call replaces the previous menu.
			popupMenu = new ContextMenu();
			if((iType&0x01)==0x01) {
				popupMenu.MenuItems.Add(menuItems[0].szText,menuItems[0].eventHandler);
				defaultMenuHandler = menuItems[0].eventHandler;
			}
			if((iType&0x02)==0x02) {
				popupMenu.MenuItems.Add(menuItems[1].szText,menuItems[1].eventHandler);
				defaultMenuHandler = menuItems[1].eventHandler;
			}
			if((iType&0x04)==0x04)
				popupMenu.MenuItems.Add(menuItems[2].szText,menuItems[2].eventHandler);
		}
		#endregion
		#region Segment functions
		public ProgramOne_Step MyData {
			get {
				return step;
			}
			set {
				step = value;
				byte bStepIndex = step.bStepNumber;
				this.TextTypeAndTime = "";
				this.TextValues = "";
				cntBox.Enabled = true;
				// The ending step is recognised by the maximum segment number and offers Edit
				// only.
				if(bStepIndex==TProgramOne_Constants.RELAY_SEGMENTS_MAX) { // ending step
					// process ending data
					ValuesShow_EndingStep(ref step);
					// create new popup menu
					CreateNewPopupMenu(0x02);
					return;
				}
				// A number equal to the current step count is the first free slot: it is shown as
				// non-existent but stays enabled with New only.
				if(bStepIndex==constantInt.ActualStepsCount)	{ // next new step
					this.TextTypeAndTime = TextsR251M.szStepNonExist;
					// create new popup menu
					CreateNewPopupMenu(0x01);
					return;
				}
				// Slots past the first free one are disabled and no new menu is built for them.
				if(bStepIndex>constantInt.ActualStepsCount) { // other not exising step
					cntBox.Enabled = false;
					this.TextTypeAndTime = TextsR251M.szStepNonExist;
					return;
				}
				// show as normal step
				ValuesShow_Basic(ref step);
				// Delete is offered only with at least two steps, so the last remaining step
				// cannot be deleted from here.
				if(constantInt.ActualStepsCount>=2)
					CreateNewPopupMenu(0x01|0x02|0x04);
				else
					CreateNewPopupMenu(0x01|0x02);
			}
		}

		/// <summary>
		/// Runs the step editor modally. On OK with data that differs by Equals, it reports the new
		/// data with the edit type and marks the control changed. The step field itself is not
		/// updated here.
		/// </summary>
		protected void EditStep(EEditType eType) {
			FProgramOne_Step frmEditor = new FProgramOne_Step(step,eType,constantInt);
			if(DialogResult.OK==frmEditor.ShowDialog()) {
				ProgramOne_Step newData = frmEditor.MyData;
				if(!step.Equals(newData)) {
					constantInt.StepIsChanged(newData,eType);
					this.bfChanged = true;
				}
			}
		}

		#endregion
		#region Popup menu handle procedures
		protected void Handler_New(object sender, System.EventArgs e) {
			EditStep(EEditType.create_new);
		}

		protected void Handler_Edit(object sender, System.EventArgs e) {
			EditStep(EEditType.edit_existing);
		}

		protected void Handler_Delete(object sender, System.EventArgs e) {
			// Delete is reported at once, with no dialog.
			constantInt.StepIsChanged(step,EEditType.delete_existing);
		}

		private void HandleDoubleClick(object sender, System.EventArgs e) {
			// Relies on MyData having built a menu with New or Edit.
			defaultMenuHandler(sender,e);
		}

		private void HandleMouseUp(object sender, MouseEventArgs e) {
			switch(e.Button) {
				case MouseButtons.Right:
					// Any exception from showing the menu, such as a null menu, is ignored.
					try {
						popupMenu.Show(this,new Point(e.X,e.Y));
					} catch {}
					break;
				case MouseButtons.Middle:
					defaultMenuHandler(sender,e);
					break;
			}
		}
		#endregion
	}
}
