using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
   /// <summary>
   /// Summary description for CntInfo_TurnOnOff_Times.
   /// </summary>
   public class CntInfo_TurnOnOff_Times : System.Windows.Forms.UserControl
   {
      #region Components and Construction
      protected System.Windows.Forms.GroupBox grpBox;
      protected TelnoZo.RxControls.RxLabel grpOn;
      protected TelnoZo.RxControls.RxLabel grpOff;

      private System.ComponentModel.Container components = null;

      /// <summary>
      /// A fixed-width box holding a turn-on row and a turn-off row; the caption is set through
      /// Text.
      /// </summary>
      public CntInfo_TurnOnOff_Times()
      {
         //
         // Required for Windows Form Designer support
         //

         InitializeComponent();

         int iWidth = 432;
         this.SuspendLayout();

         // grpBox
         this.grpBox = new GroupBox();
         this.grpBox.Location = new System.Drawing.Point(4, 4);
         this.grpBox.Name = "grpBox";
         this.grpBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this.Controls.Add( this.grpBox );

         // grpOn
         this.grpOn = new TelnoZo.RxControls.RxLabel();
         this.grpOn.Location = new System.Drawing.Point(4, 16);
         this.grpOn.Name = "grpOn";
         // The labels are 8 pixels narrower than the control to keep them inside the group box
         // border, and half of that width is the value box: (432 - 8) / 2 = 212.
         this.grpOn.Size = new System.Drawing.Size(iWidth - 8, 16);
         this.grpOn.ValueBoxWidth = this.grpOn.Size.Width / 2;
         this.grpOn.Text = TextInfos.aszInfo_TurnOnOff_Times[0];
         this.grpBox.Controls.Add( this.grpOn );

         // grpOff
         this.grpOff = new TelnoZo.RxControls.RxLabel();
         this.grpOff.Location = new System.Drawing.Point(4, 32);
         this.grpOff.Name = "grpOff";
         this.grpOff.Size = new System.Drawing.Size(iWidth - 8, 16);
         this.grpOff.ValueBoxWidth = this.grpOff.Size.Width / 2;
         this.grpOff.Text = TextInfos.aszInfo_TurnOnOff_Times[1];
         this.grpBox.Controls.Add( this.grpOff );

         this.ResumeLayout( false );

         // Height 16 * 3 + 4 = 52 fits the caption band plus two 16-pixel rows at y 16 and 32. The
         // box is docked to Fill, so its size follows this one.
         this.Size = new Size( iWidth, 16 * 3 + 4 );
      }

      public string ValueOn { get { return this.grpOn.Value; } set { this.grpOn.Value = value; } }
      public string ValueOff { get { return this.grpOff.Value; } set { this.grpOff.Value = value; } }
      /// <summary>
      /// Text is routed to the group box caption, not the UserControl itself, so the caption is
      /// what the caller sets.
      /// </summary>
      public override string Text { get { return this.grpBox.Text; } set { this.grpBox.Text = value; } }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( this.components != null )
            {
               this.components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.Name = "CntInfo_TurnOnOff_Times";
      }
      #endregion

      #endregion
   }
}
