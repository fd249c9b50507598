/*
 * Edits the regulator's global control settings: a group-count combo, a dimension edit and an
 * active-group combo, plus Get and Set buttons. A change in the group count rebuilds the
 * active-group list and reports the new count through IActiveGroupChangeable, together with a
 * clamped active group when one is needed. Choosing an active group is reported the same way.
 * MyData converts between the controls and ControlParam_Settings, and the constructor reads from
 * the device through the callback once everything is built.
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
	public class CntControlParam_Settings : UserControl
	{
		// Controls for Regulator construction.
		private RxComboBox				cntGroupCount;
		private RxExtEditDW				cntDimension;
		private RxComboBox				cntActiveGroup;

		// Private members
		private ICallbackReadSave readSave;
		private IActiveGroupChangeable activeGroupChange;
		/// <summary>
		/// Holds a 0-based last-group index when GroupCountChange sets it, but a 1-based count
		/// after the GroupCount getter runs.
		/// </summary>
		private byte bActualGroupCount;
		private Button[] buttons;

		protected ControlParam_Constants constants;


		#region Constructors
		public CntControlParam_Settings(ControlParam_Constants constants, 
			ICallbackReadSave readSave, IActiveGroupChangeable activeGroupChange)
		{
			this.constants=constants;
			this.readSave=readSave;
			this.activeGroupChange=activeGroupChange;
			bActualGroupCount=0;									// 0 не использовать

			InitializeComponent();

			SuspendLayout();

			// Set before the buttons are built, because their width comes from it: (484 - 8) / 2 =
			// 238 pixels each.
			Width=484;
			Dock=DockStyle.Fill;

			int iTabIndex=0;
			int iTop=4;
			cntGroupCount=new RxComboBox();
			cntGroupCount.Name="cntGroupCount";
			cntGroupCount.Location=new System.Drawing.Point(4, iTop);
			cntGroupCount.Size=new System.Drawing.Size(360, 28);
			cntGroupCount.ValueBoxWidth=180;
			// iTabIndex doubles as the index into szGlobalSettings, so the rows keep that text
			// order.
			cntGroupCount.Text=TextsControlParam.szGlobalSettings[iTabIndex].Text;
			cntGroupCount.ItemsAdd(TextsControlParam.aszGroupNumber);
			cntGroupCount.RxValueIsChanged+=new DValueIsChanged(cntGroupCount_RxValueIsChanged);
			cntGroupCount.TabIndex=iTabIndex++;
			Controls.Add(cntGroupCount);
			iTop+=28;

			cntDimension=new RxExtEditDW();
			cntDimension.Name="cntDimension";
			cntDimension.Location=new System.Drawing.Point(4, iTop);
			cntDimension.Size=new System.Drawing.Size(360, 28);
			cntDimension.ValueBoxWidth=180;
			cntDimension.Text=TextsControlParam.szGlobalSettings[iTabIndex].Text;
			// The upper bound is the device's analog input count, so constants must already hold
			// the producer settings.
			cntDimension.Value=new RxDWORD((uint)1, (uint)1, (uint)constants.mannedDev.inAnalog.bCount);
			// A change in dimension leaves the active group list as it is.
			cntDimension.TabIndex=iTabIndex++;
			Controls.Add(cntDimension);
			iTop+=28;

			cntActiveGroup=new RxComboBox();
			cntActiveGroup.Location=new System.Drawing.Point(4, iTop);
			cntActiveGroup.Size=new System.Drawing.Size(360, 28);
			cntActiveGroup.ValueBoxWidth=180;
			cntActiveGroup.Text=TextsControlParam.szGlobalSettings[iTabIndex].Text;
			cntActiveGroup.RxValueIsChanged+=new DValueIsChanged(cntActiveGroup_RxValueIsChanged);
			cntActiveGroup.TabIndex=iTabIndex++;
			Controls.Add(cntActiveGroup);
			// The active-group list starts empty; GroupCountChange fills it.
			iTop+=32;

			// Add Buttons
			buttons=new Button[2];
			int width=(Width-8)/buttons.Length, left=4;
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

			buttons[0].Text=TextsButtons.szGet;			buttons[0].Click+=new EventHandler(MenuFile_ReadFromDev);
			buttons[1].Text=TextsButtons.szSet;			buttons[1].Click+=new EventHandler(MenuFile_WriteToDev);

			// The rows sit at y = 4, 32 and 60 and the buttons at y = 92, giving a height of 120.
			Size=new System.Drawing.Size(484, iTop+4);

			readSave.ReadFrom(this, EMediumType.DEVICE);
		}
		#endregion


		#region Component Designer generated code
		private System.ComponentModel.Container components=null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Name = "RxControl_ControlParam_Settings";
			this.Size = new System.Drawing.Size(408, 344);
		}
		#endregion

		#region Public members
		public int GroupDimension {get {return cntDimension.Value.ValueGet();}}

		/// <summary>
		/// bNewCount is the 0-based index of the last group, so bNewCount + 1 entries are listed;
		/// for 2 they are szGroup followed by 1, 2 and 3. The previous selection is read before the
		/// list is cleared.
		/// </summary>
		public void GroupCountChange(byte bNewCount)
		{
			bActualGroupCount=bNewCount;

			byte bActual=cntActiveGroup.ValueB;
			cntActiveGroup.Items.Clear();
			for(byte i=0; i<=bNewCount; i++)
				cntActiveGroup.Items.Add((string)TextsControlParam.szGroup+(i+1).ToString());
			try
			{
				// A selection past the new last index is clamped to it and reported. For example,
				// group index 3 with bNewCount 1 becomes 1, and ChangeGroupNumber then gets 2.
				if(bNewCount<bActual)
				{
					bActual=bNewCount;
					cntActiveGroup.ValueB=bActual;
					activeGroupChange.ChangeActiveGroup(bActual);
				}
				else
				{
					cntActiveGroup.ValueB=bActual;
				}

				// Any exception in this block, from the combo or from the callbacks, is swallowed;
				// a throw before this line skips the count report.
				activeGroupChange.ChangeGroupNumber((byte)(bNewCount+1));
			}
			catch
			{
			}
		}


		public byte GroupCount 
		{
			// Also stores the 1-based count in bActualGroupCount.
			get {return bActualGroupCount=(byte)(cntGroupCount.ValueB+1);}
			set 
			{
				// GroupCountChange gets the 0-based index, as from the combo handler; a count of 0
				// lists one group.
				GroupCountChange((byte)Math.Max(value-1, 0));
				cntGroupCount.ValueB=(byte)(value-1);
			}
		}

		public ControlParam_Settings MyData
		{
			get
			{
				ControlParam_Settings reData=new ControlParam_Settings();
		
				reData.bGroupsCount=this.GroupCount;
				reData.bConstantDimension=cntDimension.ValueB;
				reData.bGroupActual=cntActiveGroup.ValueB;

				return reData;
			}
			set
			{
				// The group count is set first, so the active-group list exists before its index
				// is set.
				this.GroupCount=value.bGroupsCount;
				cntDimension.ValueB=value.bConstantDimension;
			
				cntActiveGroup.ValueB=value.bGroupActual;

				try
				{
					activeGroupChange.ChangeActiveGroup(value.bGroupActual);
					// GroupCount is read back from the combo here. Both reports run even when
					// nothing changed, and any exception is swallowed.
					activeGroupChange.ChangeGroupNumber(GroupCount);
				}
				catch
				{
				}
			}
		}
		#endregion
		#region Event handlers
		public void cntActiveGroup_RxValueIsChanged(Object oSender, UInt32 dwValue)
		{
			try
			{
				// The combo value arrives as a UInt32 and is cut to a byte.
				activeGroupChange.ChangeActiveGroup((byte)dwValue);
			}
			catch
			{
			}
		}
		#endregion


		// Выдает false - если ошибка значений. Нет - если значения корректные. 
		private bool ValuesError_Check()
		{
			// Only the dimension edit is validated.
			return cntDimension.IsOK();
		}


		public void MenuFile_ReadFromDev(object sender, EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.DEVICE);
		}

		public void MenuFile_WriteToDev(object sender, EventArgs e)
		{
			if(!ValuesError_Check()) 
				TextsMessages.WrongValuesMessageBox_Show();
			else	
				readSave.SaveTo(this, EMediumType.DEVICE);
		}

		private void cntGroupCount_RxValueIsChanged(Object oSender, UInt32 dwValue)
		{
			// The combo's 0-based index is passed on unchanged, which is the scale
			// GroupCountChange expects.
			GroupCountChange((byte)dwValue);
		}
	}
}
