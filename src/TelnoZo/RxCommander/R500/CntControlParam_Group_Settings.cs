/*
 * Edits the control parameters of one regulator group, with one column of edits and one
 * control-type combo per dimension. ChangeGroupDimension rebuilds every child control when the
 * dimension count changes and then resets the four per-dimension arrays to their limits. The
 * MyData setter calls it first, with the count capped by the analog input count from
 * ControlParam_Constants, and then fills the controls. The constructor builds a single-dimension
 * layout and asks the callback to read from the device; Set writes back only when every edit
 * passes IsOK.
 */
using System;
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	public class CntControlParam_Group_Settings : UserControl
	{
		/// <summary>
		/// Horizontal step after the first, labelled edit of a row; WidthMultipleEdit is the step
		/// after each later, unlabelled edit.
		/// </summary>
		public const int WidthEdit=248;
		public const int WidthMultipleEdit=108;

		/// <summary>
		/// Base size for one dimension; the constructor adds 220 pixels of width for each extra
		/// dimension.
		/// </summary>
		public const int CntWidth=484;
		public const int CntHeight=120;

		private RxExtEditDW			cntTimeConstant;
		private RxExtEditDW[]		cntAllowedDeviation;

		private RxExtEditDW[]		cntProportionalConstant;
		private RxExtEditDW[]		cntDerivationConstant;
		private RxExtEditDW[]		cntIntegrationConstant;

		private Label				labelControlType;
		private ComboBox[]			comboControlType;

		
		// Group
		private int iDimensionActual=-1;
		private int iGroupIndex=0;
		
		public int GroupIndex {get {return iGroupIndex;}}


		// Private members
		private ICallbackReadSave readSave;
		private Button[] buttons;

		/// <summary>
		/// The MyData setter reads constants.mannedDev.inAnalog.bCount from this object.
		/// </summary>
		protected ControlParam_Constants constants;

		#region Constructors
		public CntControlParam_Group_Settings(int iGroupIndex, ICallbackReadSave readSave, 
			ControlParam_Constants constants, int iDimension)
		{
			this.iGroupIndex=iGroupIndex;
			this.readSave=readSave;
			this.constants=constants;

			InitializeComponent();

			// Width is set before the layout is built, because ChangeGroupDimension sizes its
			// buttons from Width. Only the width follows iDimension; the built layout has one
			// dimension until MyData sets more.
			Size=RxControl.Cnt_Size(CntWidth+(iDimension-1)*220, CntHeight);

			
			ChangeGroupDimension(1);

			readSave.ReadFrom(this, EMediumType.DEVICE);
		}
		#endregion


		#region Init
		/// <summary>
		/// Adds a row of iDimension edits starting at x = iRight. The first edit is 244 pixels wide
		/// and carries the label, and each later one is 80 wide; for iDimension 2 starting at x =
		/// 4, the edits sit at x = 4 and x = 252. iTop moves down one 28-pixel row for the whole
		/// row, and iTabIndex advances by iDimension.
		/// </summary>
		protected void InitMultipleEdits(ref int iTabIndex, out RxExtEditDW[] rxEdits, 
					RxTexts szText, int iDimension, ref int iTop, int iRight)
		{
			rxEdits=new RxExtEditDW[iDimension];
			for(int i=0; i<iDimension; i++)
			{
				RxExtEditDW edit;
				rxEdits[i]=edit=new RxExtEditDW();
				edit.Location=new System.Drawing.Point(iRight, iTop);
				edit.Name="rxEdit"+iTabIndex.ToString();
				edit.TabIndex=iTabIndex++;
				edit.ValueBoxWidth=80;
				if(i==0)
				{
					edit.Size=new System.Drawing.Size(244, 28);
					edit.Text=szText;
					iRight+=CntControlParam_Group_Settings.WidthEdit;
				}
				else
				{
					edit.Size=new System.Drawing.Size(80, 28);
					iRight+=CntControlParam_Group_Settings.WidthMultipleEdit;
				}
				Controls.Add(edit);
			}
			iTop+=28; 
		}
		#endregion

		#region Public members
		System.ComponentModel.Container components=null;

		// Изменить кол-во измерений группы в данном экземпляре контрола
		public void ChangeGroupDimension(int iDimension)
		{
			// iDimensionActual starts at -1, so the first call always builds. A repeat call with
			// the same count skips the rebuild but still runs the limit resets below.
			if(iDimensionActual!=iDimension)
			{
				iDimensionActual=iDimension;
				// Removes every child, buttons included, so all of them and their Click handlers
				// are created again below.
				Controls.Clear();

				int iTabIndex=0;
				int iTop, iRight;

				SuspendLayout();

				// TimeConstant
				cntTimeConstant=new RxExtEditDW();
				cntTimeConstant.Location=new System.Drawing.Point(4, 4);
				cntTimeConstant.Name="cntTimeConstant";
				cntTimeConstant.Size=new System.Drawing.Size(244, 28);
				cntTimeConstant.ValueBoxWidth=80;
				cntTimeConstant.Text=TextsControlParam.szOneGroup[0];
				cntTimeConstant.TabIndex=iTabIndex++;
				cntTimeConstant.Value=new RxDWORD(ControlParam_Group_Settings.TimeConstant.Min, 
					ControlParam_Group_Settings.TimeConstant.Min, 
					ControlParam_Group_Settings.TimeConstant.Max);
				Controls.Add(cntTimeConstant);
			
				
				// AllowedDeviation
				iTop=32;
				InitMultipleEdits(ref iTabIndex, out cntAllowedDeviation, 
					TextsControlParam.szOneGroup[1], iDimension, ref iTop, 4);

				// ProportionalConstant
				InitMultipleEdits(ref iTabIndex, out cntProportionalConstant, 
					TextsControlParam.szOneGroup[2], iDimension, ref iTop, 4);

				// Derivation and Integration constants &  controlType
				iTop=4;	
				// The right column starts past the widest left row. For one dimension that is x =
				// 252, with derivation at y = 4 and integration at y = 32.
				iRight=252+(iDimension-1)*104;
				
				InitMultipleEdits(ref iTabIndex, out cntDerivationConstant, 
					TextsControlParam.szOneGroup[3], iDimension, ref iTop, iRight);
				InitMultipleEdits(ref iTabIndex, out cntIntegrationConstant, 
					TextsControlParam.szOneGroup[4], iDimension, ref iTop, iRight);
				iRight+=4;
				
				iTop+=4;

				labelControlType=new Label();
				labelControlType.Location=new System.Drawing.Point(iRight, iTop);
				labelControlType.Name="labelControlType";
				labelControlType.AutoSize=true;
				labelControlType.TabIndex=iTabIndex++;
				labelControlType.Text=TextsControlParam.szOneGroup[8];
				Controls.Add(labelControlType);

				comboControlType=new ComboBox[iDimension];
				// Item order must match EControlTypes, because MyData casts SelectedIndex straight
				// to that enum.
				string [] aszCtrlTypes=RxTexts.ConvertToString(TextsControlParam.szControlTypes);
				iRight+=144;
				for(int i=0; i<iDimension; i++)
				{
					ComboBox combo;
					comboControlType[i]=combo=new ComboBox();
					combo.Location=new System.Drawing.Point(iRight, iTop);
					combo.Name="combo"+iTabIndex.ToString();
					combo.TabIndex=iTabIndex++;
					combo.Size=new System.Drawing.Size(80, 28);
					iRight+=CntControlParam_Group_Settings.WidthMultipleEdit;
					combo.Items.AddRange(aszCtrlTypes);
					combo.SelectedIndex=0;
					Controls.Add(combo);
				}
				iTop+=28;


				// Add Buttons
				buttons=new Button[2];
				// Button width is the current Width less 16 pixels, split between the two buttons.
				int width=(Width-16)/buttons.Length, left=4;

				for(int i=0; i<buttons.Length; i++)
				{
					Button button;
					buttons[i]=button=new Button();
					button.Location=new System.Drawing.Point(left, iTop);	left+=width;
					button.Name="button"+iTabIndex.ToString();
					button.TabIndex=iTabIndex++;
					button.Size=new System.Drawing.Size(width, 24);
					Controls.Add(button);
				}
				iTop+=24;

				ResumeLayout(false);

				buttons[0].Text=TextsButtons.szGet;		buttons[0].Click+=new EventHandler(MenuFile_ReadFromDev);
				buttons[1].Text=TextsButtons.szSet;		buttons[1].Click+=new EventHandler(MenuFile_WriteToDev);
			}

			// Replaces the values in all four arrays on every call, even when nothing was rebuilt,
			// while the time constant keeps its value; the MyData setter writes its own values
			// after this call.
			RxEdits_SetMaxMin(cntAllowedDeviation, ControlParam_Group_Settings.AllowedDeviation);
			RxEdits_SetMaxMin(cntProportionalConstant, ControlParam_Group_Settings.ProportionalConstant);
			RxEdits_SetMaxMin(cntDerivationConstant, ControlParam_Group_Settings.DerivateConstant);
			RxEdits_SetMaxMin(cntIntegrationConstant, ControlParam_Group_Settings.IntegrationConstant);
		}

		// Set constant min/max values.
		public void RxEdits_SetMaxMin(RxExtEditDW[] rxEdits, MinMaxBYTE maxmin)
		{
			// An empty array, as built for dimension 0, leaves nothing to set.
			foreach(RxExtEditDW rxedit in rxEdits)
				rxedit.Value=new RxDWORD(maxmin.Min, maxmin.Min, maxmin.Max);
		}

		public ControlParam_Group_Settings MyData
		{
			get
			{
				ControlParam_Group_Settings reData=new ControlParam_Group_Settings(GroupIndex);

				// Settings
				reData.settings.bConstantDimension=(byte)iDimensionActual;
				reData.settings.bMainTimeConstant=cntTimeConstant.ValueB;

				for(int j=0; j<iDimensionActual; j++)
				{
					ControlParam_GroupOneDimension oneDimension=new ControlParam_GroupOneDimension();
					// Allowed deviation is read through ValueS, the other constants through
					// ValueB.
					oneDimension.iAllowedDeviation=cntAllowedDeviation[j].ValueS;
					oneDimension.bProportionalConstant=cntProportionalConstant[j].ValueB;
					oneDimension.bDerivateConstant=cntDerivationConstant[j].ValueB;
					oneDimension.bIntegrationConstant=cntIntegrationConstant[j].ValueB;
					oneDimension.controlType=(EControlTypes)comboControlType[j].SelectedIndex;

					reData.dimension[j]=oneDimension;
				}

				return reData;
			}
			set
			{
				int dimension=value.settings.bConstantDimension;
				// A dimension above the device's analog input count falls back to 1; with a count
				// of 3, a stored 5 becomes 1. A stored 0 is kept, and the rows are built with no
				// per-dimension edits.
				if(dimension>constants.mannedDev.inAnalog.bCount)	dimension=1;
				ChangeGroupDimension(dimension);

				// Settings
				cntTimeConstant.ValueB=value.settings.bMainTimeConstant;

				for(int i=0; i<iDimensionActual; i++)
				{
					ControlParam_GroupOneDimension oneDimension=value.dimension[i];
					cntAllowedDeviation[i].ValueS=oneDimension.iAllowedDeviation;
					cntProportionalConstant[i].ValueB=oneDimension.bProportionalConstant;
					cntDerivationConstant[i].ValueB=oneDimension.bDerivateConstant;
					cntIntegrationConstant[i].ValueB=oneDimension.bIntegrationConstant;
					// The control type's enum value is used directly as the combo index.
					comboControlType[i].SelectedIndex=(int)oneDimension.controlType;
				}
			}
		}
		#endregion


		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
				components.Dispose();

			base.Dispose(disposing);
		}

		// Выдает false - если ошибка значений. Нет - если значения корректные. 
		private bool ValuesError_Check()
		{
			// Every column of each array is checked before a write.
			if(!cntTimeConstant.IsOK())	return false;
			for(int i=0; i<iDimensionActual; i++)
				if(!(cntDerivationConstant[i].IsOK() && cntAllowedDeviation[i].IsOK() &&
					cntIntegrationConstant[i].IsOK() && cntProportionalConstant[i].IsOK()))
					return false;
			return true;
		}


		public void MenuFile_ReadFromDev(object sender, EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.DEVICE);
		}

		public void MenuFile_WriteToDev(object sender, EventArgs e)
		{
			// Invalid values show a message and nothing is saved.
			if(!ValuesError_Check()) 
				TextsMessages.WrongValuesMessageBox_Show();
			else	
				readSave.SaveTo(this, EMediumType.DEVICE);
		}


		#region Component Designer generated code
		/// <summary>
		/// The size set here is replaced in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name="ControlGroups_OneGroup";
			this.Size = new System.Drawing.Size(488, 416);
		}
		#endregion
	}
}
