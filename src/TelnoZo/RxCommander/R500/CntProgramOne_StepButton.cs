/*
 * Displays one program step as a small captioned box with two text lines and drives editing of
 * that step through a context menu. Assigning MyData uses the step's slot to decide whether the
 * box shows an ending step, an empty slot for a new step, an existing step or an inactive
 * placeholder. It then fills the two labels with time-based or slope-based text and builds the
 * matching menu. Menu choices, double-clicks and middle clicks go to Handler_New, Handler_Edit or
 * Handler_Delete. New and edit open FProgramOne_Step, and all three report the result through
 * constantInt.StepIsChanged rather than changing step here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R500;
using TelnoZo.RxTypes;
using SelnoNex.Clock;


namespace TelnoZo.RxCommander.R500
{
	//================================================================================================
	public class CntProgramOne_StepButton : System.Windows.Forms.UserControl
	{
		protected ProgramOne_Step step;
		protected IProgramOne_Constants constantInt;

		protected int iStepIndex;

		protected System.Windows.Forms.GroupBox cntBox;
		protected System.Windows.Forms.Label cntTypeAndTime;
		protected System.Windows.Forms.Label cntValues;
		/// <summary>
		/// Set once a dialog confirms a different step; nothing in this control clears it.
		/// </summary>
		protected bool bfChanged;
		public bool IsChanged
		{ get{ return this.bfChanged; }}

		/// <summary>
		/// The menu is rebuilt on each MyData assignment. defaultMenuHandler is the action for
		/// double-click and middle click: Edit when offered, otherwise New.
		/// </summary>
		protected ContextMenu popupMenu = null;
		protected EventHandler defaultMenuHandler = null;

		private System.ComponentModel.Container components = null;
		//============================================================================================
		public CntProgramOne_StepButton( int iIndex, IProgramOne_Constants constantInt )
		{
			this.constantInt = constantInt;

			InitializeComponent();

			this.SuspendLayout();
			this.Name = "CntProgramOne_StepButton";
			this.cntBox = new GroupBox();
			this.cntBox.Dock = DockStyle.Top;
			this.cntBox.Location = new Point(0,0);
			// The box stays disabled until MyData is assigned, so its click handlers do not run
			// before a menu and default action exist.
			this.cntBox.Enabled = false;
			this.cntBox.Name = "cntBox";
			this.cntBox.TabIndex = 0;
			this.cntBox.DoubleClick += new EventHandler(HandleDoubleClick);
			this.cntBox.MouseUp += new MouseEventHandler(HandleMouseUp);
			this.Controls.Add( cntBox );

			// Labels stack at 16-pixel steps below the caption: type and time at 16, values at 32.
			int iPos = 16;
			this.cntTypeAndTime = new Label();
			this.cntTypeAndTime.Location = new Point(4, iPos);
			this.cntTypeAndTime.Size = new Size(178, 16);
			this.cntTypeAndTime.Name = "cntTypeAndTime";
			this.cntTypeAndTime.Text = (string)TextsProgramOne.szStepNonExist;
			this.cntTypeAndTime.DoubleClick += new EventHandler(HandleDoubleClick);
			this.cntTypeAndTime.MouseUp += new MouseEventHandler(HandleMouseUp);
			this.cntBox.Controls.Add( this.cntTypeAndTime );
			iPos += 16;

			this.cntValues = new Label();
			this.cntValues.Location = new Point(4, iPos);
			this.cntValues.Size = new Size(178, 16);
			this.cntValues.Name = "cntValues";
			this.cntValues.Text = "";
			this.cntValues.DoubleClick += new EventHandler(HandleDoubleClick);
			this.cntValues.MouseUp += new MouseEventHandler(HandleMouseUp);
			this.cntBox.Controls.Add( this.cntValues );
			iPos += 16;


			this.ResumeLayout(false);
			// iPos ends at 48, and dropping the last 16 gives a height of 16 + 32 + 4 = 52 with
			// width 190. This replaces the size set in InitializeComponent.
			iPos -= 16;
			this.Size = new System.Drawing.Size(190, 16+iPos+4);

			// Set last because the StepIndex setter writes the caption into cntBox, which must
			// already exist.
			this.StepIndex = iIndex;
		}
		//------------------------------------------------
		public override string Text
		{
			get
			{
				return this.cntBox.Text;
			}
			set
			{
				this.cntBox.Text=value;
			}
		}
		//------------------------------------------------
		public string TextTypeAndTime
		{
			get
			{
				return this.cntTypeAndTime.Text;
			}
			set
			{
				this.cntTypeAndTime.Text=value;
			}
		}
		//------------------------------------------------
		public string TextValues
		{
			get
			{
				return this.cntValues.Text;
			}
			set
			{
				this.cntValues.Text=value;
			}
		}
		//-------------------------------------------------
		public int StepIndex
		{
			get {return this.iStepIndex;}
			// The step name becomes the caption.
			set { this.iStepIndex = value; this.Text = TextsProgramOne.StepName(value);}
		}

		//============================================================================================
		//METODY POUZE UŽIVATELSKÉ
		//============================================================================================
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.Name = "CntProgramOne_StepButton";
			this.Size = new System.Drawing.Size(304, 80);
		}
		//------------------------------------------------------------------------------------
		protected void ValuesWithSlope_Show( ref ProgramOne_Step stp  )
		{
			// The first line reads type, slope, the second-part text and the goal value. The
			// second line shows wStepTime converted to a short elapsed time.
			this.TextTypeAndTime =
				TextsProgramOne.szStepButton_StepDescription[(int)TextsProgramOne.EStepDescriptionNames.sz_sloping_Type] +
				stp.valuesWithSlope.iSlope.ToString() + TextsProgramOne.szStepButton_StepDescription[(int)TextsProgramOne.EStepDescriptionNames.sz_sloping_SecondPart] +
				stp.valuesWithSlope.iGoalValue.ToString();
			this.TextValues =
				TextsProgramOne.szStepButton_StepDescription[(int)TextsProgramOne.EStepDescriptionNames.sz_sloping_Time] +
				ClockConvertors.ConvertSecondsToElapsedShortTime ( stp.wStepTime ) ;
		}
		//---------------------------------------------------------
		protected void ValuesWithSlope_EndingStep_Show( ref ProgramOne_Step stp  )
		{
			// An ending step starts with its stage name. must_stop adds nothing more, must_goal
			// adds slope and goal, wait shows only the goal, and other stages keep only the name.
			this.TextTypeAndTime = (string)TextsProgramOne.szProgramEtapNames[(int)stp.stepEtap] + " ";
			this.TextValues = "";

			switch ( stp.stepEtap )
			{
				case EProgramStepEtap.must_stop:
					break;
				case EProgramStepEtap.must_goal:
					this.TextTypeAndTime +=
						TextsProgramOne.szStepButton_StepDescription[(int)TextsProgramOne.EStepDescriptionNames.sz_sloping_Type] +
						stp.valuesWithSlope.iSlope.ToString();
					this.TextValues =
						TextsProgramOne.szStepButton_StepDescription[(int)TextsProgramOne.EStepDescriptionNames.sz_sloping_SecondPart] +
						stp.valuesWithSlope.iGoalValue.ToString();
					break;
				case EProgramStepEtap.wait:
					this.TextValues =
						TextsProgramOne.szStepButton_StepDescription[(int)TextsProgramOne.EStepDescriptionNames.sz_sloping_SecondPart] +
						stp.valuesWithSlope.iGoalValue.ToString();
					break;
			}
		}
		//---------------------------------------------------------
		protected string AllValuesToString( ref ProgramOne_Step stp )
		{
			string sz = "";
			// There is one field per analog input. The goal value appears only when that input's
			// band has the RegulationBottomValue function, but the separator is always written so
			// positions stay aligned. Example: three inputs, where 0 and 2 regulate with goals 50
			// and 70, give "50; ; 70; ".
			for ( int i = 0;i < constantInt.Constants.mannedDev.InputsAnalog_Count; i++ )
			{
				if ( constantInt.Constants.bands[i].HaveFunction(EAnalogChannel_FunctionTypes.RegulationBottomValue) )
					sz += stp.valuesWithTime.aiGoalValues[i].ToString();
				sz += "; ";
			}
			return sz;	
		}
		//---------------------------------------------------------
		protected void ValuesWithTime_Show( ref ProgramOne_Step stp  )
		{
			// For a time-based step the first line shows the step time and the second the
			// per-input goals.
			this.TextTypeAndTime =
				TextsProgramOne.szStepButton_StepDescription[(int)TextsProgramOne.EStepDescriptionNames.sz_normalStep_Time] +
				ClockConvertors.ConvertSecondsToElapsedShortTime ( stp.wStepTime) ;
			this.TextValues =
				this.AllValuesToString( ref stp );
		}
		//---------------------------------------------------------
		protected void ValuesWithTime_EndingStep_Show( ref ProgramOne_Step stp  )
		{
			this.TextTypeAndTime = (string)TextsProgramOne.szProgramEtapNames[(int)stp.stepEtap] + " ";
			this.TextValues = "";

			switch ( stp.stepEtap )
			{
				case EProgramStepEtap.must_stop:
					break;
				case EProgramStepEtap.must_goal:
					// For must_goal the step time follows the stage name; for wait only the goals
					// are shown.
					this.TextTypeAndTime += ClockConvertors.ConvertSecondsToElapsedShortTime ( stp.wStepTime);
					this.TextValues = AllValuesToString( ref stp );
					break;
				case EProgramStepEtap.wait:
					this.TextValues = AllValuesToString( ref stp );
					break;
			}
		}
		//---------------------------------------------------------
		protected void CreateNewPopupMenu( int iType )
		{
			// iType is a bit mask: 1 adds New, 2 adds Edit and 4 adds Delete, in that order. The
			// default handler ends as Edit if bit 2 is set, else New if bit 1 is set; with 4 alone
			// it keeps its previous value. Example: 3 gives New and Edit, with Edit as the
			// default.
			RxMenuItem[] menuItems;
			menuItems = new RxMenuItem[3];

			menuItems[0] = new RxMenuItem( TextsProgramOne.aszStepButtonMenu[0], new EventHandler(this.Handler_New) );
			menuItems[1] = new RxMenuItem( TextsProgramOne.aszStepButtonMenu[1], new EventHandler(this.Handler_Edit));
			menuItems[2] = new RxMenuItem( TextsProgramOne.aszStepButtonMenu[2], new EventHandler(this.Handler_Delete));

			// A new menu replaces the previous one on every call.
			popupMenu = new ContextMenu();
			if ( (iType & 1) == 1 )
			{
				popupMenu.MenuItems.Add( (System.String)menuItems[0].szText, menuItems[0].eventHandler );
				this.defaultMenuHandler = menuItems[0].eventHandler;
			}
			if ( (iType & 2) == 2 )
			{
				popupMenu.MenuItems.Add( (System.String)menuItems[1].szText, menuItems[1].eventHandler );
				this.defaultMenuHandler = menuItems[1].eventHandler;
			}

			if ( (iType & 4) == 4 )
				popupMenu.MenuItems.Add( (System.String)menuItems[2].szText, menuItems[2].eventHandler );
		}
		//------------------------------------------------------------------------------------
		public ProgramOne_Step MyData
		{
			get
			{
				return this.step;
			}
			set
			{
				this.step = value;
				// The step's own slot number, not StepIndex, decides what is displayed.
				int stepSlot = step.bStepIndex;
				this.TextTypeAndTime = "";
				this.TextValues = "";
				this.cntBox.Enabled = true;

				if ( stepSlot == (int)EProgramStep.end )
				{
					if ( this.step.programType == EProgramTypes.step_with_time )
						this.ValuesWithTime_EndingStep_Show( ref this.step );
					else
						this.ValuesWithSlope_EndingStep_Show( ref this.step );
					// The ending step can only be edited.
					this.CreateNewPopupMenu ( 2 );
				}
				else if ( stepSlot == this.constantInt.ActualStepsCount )
				{
					// The slot just past the last existing step is where a new step can be
					// created, so only New is offered.
					TextTypeAndTime =  (string)TextsProgramOne.szStepNonExist;
					this.CreateNewPopupMenu ( 1 );
				}
				else if ( stepSlot < this.constantInt.ActualStepsCount )
				{
					if ( this.step.programType == EProgramTypes.step_with_time )
						this.ValuesWithTime_Show( ref this.step );
					else
						this.ValuesWithSlope_Show( ref this.step );

					// With fewer than two steps Delete is left out (mask 3); otherwise mask 7
					// offers all three actions.
					if ( this.constantInt.ActualStepsCount < 2 )
						this.CreateNewPopupMenu ( 3 );
					else
						this.CreateNewPopupMenu ( 7 );
				}
				else
				{
					// Slots beyond the next free one are shown disabled. The popup menu and
					// default handler from any earlier assignment stay as they were.
					this.cntBox.Enabled = false;
					this.TextTypeAndTime =  (string)TextsProgramOne.szStepNonExist;
				}

			}
		}
		//--------------------------------------------------------------
		//--------------------------------------------------------------
		protected void EditStep( EEditType eType )
		{
			// The dialog works on the current step with the requested edit type. A confirmed
			// result that differs is passed to StepIsChanged and marks the button changed, while
			// this.step itself is left as it is.
			FProgramOne_Step dlgStep = new FProgramOne_Step( this.step, eType, constantInt );
			if ( System.Windows.Forms.DialogResult.OK == dlgStep.ShowDialog() )
			{
				//potvrzeno
				if ( !dlgStep.MyData.Equals( this.step ) )
				{
					constantInt.StepIsChanged (dlgStep.MyData, eType);
					this.bfChanged = true;
				}
			}
			return;
		}
		//---------------------------------------------------------
		protected void Handler_New( object sender, System.EventArgs e )
		{
			EditStep ( EEditType.create_new );
		}
		//---------------------------------------------------------
		protected void Handler_Edit( object sender, System.EventArgs e )
		{
			EditStep ( EEditType.edit_existing );
		}
		//---------------------------------------------------------
		protected void Handler_Delete( object sender, System.EventArgs e )
		{
			// Deletion opens no dialog, asks for no confirmation and does not set bfChanged.
			constantInt.StepIsChanged (this.step, EEditType.delete_existing);
		}
		//---------------------------------------------------------
		private void HandleDoubleClick( object sender, System.EventArgs e )
		{
			// Double-click runs the same action as the menu's default entry, Edit or New.
			this.defaultMenuHandler( sender, e );
		}

		private void HandleMouseUp(object sender, MouseEventArgs e)
		{
			switch ( e.Button )
			{
				case MouseButtons.Right:
					try{
						// A right click opens the menu at the click point; an exception from
						// showing it is ignored.
						this.popupMenu.Show( this, new Point( e.X, e.Y ) );
					} catch{}
					break;
				case MouseButtons.Middle:
					this.defaultMenuHandler( sender, e );
					break;
			}		
		}

	}
}
