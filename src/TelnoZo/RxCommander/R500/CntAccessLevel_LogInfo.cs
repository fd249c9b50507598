/*
 * Shows the read-only login state of two parts of an access-level record, the user part and the
 * serial part, one under the other. The outer control builds two identical panels and stacks them
 * with a running top offset that grows by each panel's height. It then sizes itself from that
 * offset. Setting its MyData splits the record and hands each part to its panel. Each panel turns
 * the six fields into text for six labelled value rows inside a framed group box. The panels only
 * take data in and never read anything back.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	public class CntAccessLevel_LogsStates : UserControl
	{
		/// <summary>
		/// CntAccessLevel_LogState derives its row width from this value (360 + 8 = 368), so
		/// changing it widens every row of both panels.
		/// </summary>
		public const int CntWidth = 360;
		public const int CntHeight = 280;

		protected System.ComponentModel.Container components;

		protected CntAccessLevel_LogState cntUser;
		protected CntAccessLevel_LogState cntSerial;

		public CntAccessLevel_LogsStates() : base()
		{
			components = null;

			InitializeComponent();
			SuspendLayout();

			// Running top offset. After each panel it grows by that panel's height, so the serial
			// panel starts right where the user panel ends.
			int iCntTop = 4;
			cntUser = new CntAccessLevel_LogState();
			cntUser.Name = "cntUser";
			// The caption goes to the panel's group box through its Text override.
			// aszLogState_Groups needs at least two entries (indexes 0 and 1).
			cntUser.Text = TextsAccessLevels.aszLogState_Groups[0];
			cntUser.Location = new Point(4, iCntTop);
			Controls.Add( cntUser );
			// The panel's Size is already fixed by its own constructor, so its height can be used
			// here at once.
			iCntTop += cntUser.Size.Height;

			cntSerial = new CntAccessLevel_LogState();
			cntSerial.Name = "cntSerial";
			cntSerial.Text = TextsAccessLevels.aszLogState_Groups[1];
			cntSerial.Location = new Point(4, iCntTop);
			Controls.Add( cntSerial );
			iCntTop += cntSerial.Size.Height;

			ResumeLayout( false );
			// The width is taken from the serial panel alone, with the 4-pixel left margin added.
			// Both panels come from the same constructor and so have the same width.
			Size = RxControl.Cnt_Size( 4 + cntSerial.Size.Width, iCntTop );
		}

		/// <summary>
		/// Write-only: the control has no getter, so the shown values cannot be read back from it.
		/// The user and serial parts go to their panels in that order.
		/// </summary>
		public AccessLevel_LogsStates MyData
		{
			set
			{
				cntUser.MyData = value.user;
				cntSerial.MyData = value.serial;
			}
		}


		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (null != components) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Not to Use
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// CntAccessLevel_LogsStates
			//
			this.Name = "CntAccessLevel_LogsStates";
		}
		#endregion
		#endregion
	}


	/// <summary>
	/// One framed panel of six labelled rows that show one login-state record as text. It is sized
	/// from its row layout when it is built.
	/// </summary>
	public class CntAccessLevel_LogState : UserControl
	{
		protected GroupBox cntBox;
		protected RxLabel cntLevelActive;
		protected RxLabel cntLevelMinimal;
		protected RxLabel cntInvalidLoginCount;
		protected RxLabel cntTimeClearInvalidLogin;
		protected RxLabel cntTimeAtLastCommand;
		protected RxLabel cntTimeOfValidity;
		private System.ComponentModel.Container components = null;

		public CntAccessLevel_LogState() : base()
		{
			InitializeComponent();

			// The group box fills the whole control and the rows are added to the box, not to the
			// control, so they draw inside its frame.
			cntBox = new GroupBox();
			cntBox.Name = "cntBox";
			cntBox.Dock = DockStyle.Fill;
			Controls.Add( cntBox );

			// iOrder indexes aszLogState_Items for each caption and also sets the tab order. Six
			// rows means the array must hold at least six entries.
			int iOrder = 0;
			// Each row is 16 high, so rows sit at tops 16, 32, 48, 64, 80 and 96, and iCntTop ends
			// at 112.
			int iCntTop = 16;
			int iWidthValue = 160;
			// Every row is 368 wide (CntWidth 360 + 8), and the value part is 160 of that.
			int iWidthControl = (CntAccessLevel_LogsStates.CntWidth + 8);

			cntLevelActive = new RxLabel();
			cntLevelActive.Name = "cntLevelActive";
			cntLevelActive.Location = new Point(4, iCntTop);
			cntLevelActive.Size = new Size(iWidthControl, 16);
			cntLevelActive.ValueBoxWidth = iWidthValue;
			cntLevelActive.Text = TextsAccessLevels.aszLogState_Items[iOrder];
			cntLevelActive.TabIndex = iOrder++;
			cntBox.Controls.Add(cntLevelActive);
			iCntTop += 16;

			cntLevelMinimal = new RxLabel();
			cntLevelMinimal.Name = "cntLevelMinimal";
			cntLevelMinimal.Location = new Point(4, iCntTop);
			cntLevelMinimal.Size = new Size(iWidthControl, 16);
			cntLevelMinimal.ValueBoxWidth = iWidthValue;
			cntLevelMinimal.Text = TextsAccessLevels.aszLogState_Items[iOrder];
			cntLevelMinimal.TabIndex = iOrder++;
			cntBox.Controls.Add(cntLevelMinimal);
			iCntTop += 16;

			cntInvalidLoginCount = new RxLabel();
			cntInvalidLoginCount.Name = "cntInvalidLoginCount";
			cntInvalidLoginCount.Location = new Point(4, iCntTop);
			cntInvalidLoginCount.Size = new Size(iWidthControl, 16);
			cntInvalidLoginCount.ValueBoxWidth = iWidthValue;
			cntInvalidLoginCount.Text = TextsAccessLevels.aszLogState_Items[iOrder];
			cntInvalidLoginCount.TabIndex = iOrder++;
			cntBox.Controls.Add(cntInvalidLoginCount);
			iCntTop += 16;

			cntTimeClearInvalidLogin = new RxLabel();
			cntTimeClearInvalidLogin.Name = "cntTimeClearInvalidLogin";
			cntTimeClearInvalidLogin.Location = new Point(4, iCntTop);
			cntTimeClearInvalidLogin.Size = new Size(iWidthControl, 16);
			cntTimeClearInvalidLogin.ValueBoxWidth = iWidthValue;
			cntTimeClearInvalidLogin.Text = TextsAccessLevels.aszLogState_Items[iOrder];
			cntTimeClearInvalidLogin.TabIndex = iOrder++;
			cntBox.Controls.Add(cntTimeClearInvalidLogin);
			iCntTop += 16;

			cntTimeAtLastCommand = new RxLabel();
			cntTimeAtLastCommand.Name = "cntTimeAtLastCommand";
			cntTimeAtLastCommand.Location = new Point(4, iCntTop);
			cntTimeAtLastCommand.Size = new Size(iWidthControl, 16);
			cntTimeAtLastCommand.ValueBoxWidth = iWidthValue;
			cntTimeAtLastCommand.Text = TextsAccessLevels.aszLogState_Items[iOrder];
			cntTimeAtLastCommand.TabIndex = iOrder++;
			cntBox.Controls.Add(cntTimeAtLastCommand);
			iCntTop += 16;

			cntTimeOfValidity = new RxLabel();
			cntTimeOfValidity.Name = "cntTimeOfValidity";
			cntTimeOfValidity.Location = new Point(4, iCntTop);
			cntTimeOfValidity.Size = new Size(iWidthControl, 16);
			cntTimeOfValidity.ValueBoxWidth = iWidthValue;
			cntTimeOfValidity.Text = TextsAccessLevels.aszLogState_Items[iOrder];
			cntTimeOfValidity.TabIndex = iOrder++;
			cntBox.Controls.Add(cntTimeOfValidity);
			iCntTop += 16;


			// The final offset of 112 and the row width of 368 decide the panel size, which the
			// outer control then uses for stacking.
			Size = RxControl.Cnt_Size(iWidthControl, iCntTop);
		}

		/// <summary>
		/// Text is redirected to the group box, so setting a panel's Text titles its frame rather
		/// than the control itself.
		/// </summary>
		public override string Text
		{
			get { return cntBox.Text; }
			set { cntBox.Text = value; }
		}

		/// <summary>
		/// The two levels are turned into text by AccessLevelToString. The other four fields are
		/// written with plain ToString, so they show as bare numbers with no units or formatting.
		/// </summary>
		public AccessLevel_LogState MyData
		{
			set
			{
				cntLevelActive.Value = TextsAccessLevelsBase.AccessLevelToString(value.levelActive);
				cntLevelMinimal.Value = TextsAccessLevelsBase.AccessLevelToString(value.levelMinimal);
				cntInvalidLoginCount.Value = value.bInvalidLoginCount.ToString();
				cntTimeClearInvalidLogin.Value = value.bTimeClearInvalidLogin.ToString();
				cntTimeAtLastCommand.Value = value.bTimeAtLastCommand.ToString();
				cntTimeOfValidity.Value = value.bTimeOfValidity.ToString();
			}
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Not to Use
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// CntAccessLevel_LogState
			//
			this.Name = "CntAccessLevel_LogState";
		}
		#endregion
		#endregion
	}
}
