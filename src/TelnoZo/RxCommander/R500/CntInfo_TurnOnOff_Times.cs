/*
 * Group box that fills the whole control and holds two labelled values, one for on and one for
 * off. Callers set the box caption through Text and the two values through ValueOn and ValueOff.
 */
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
      protected TelnoZo.RxControls.RxLabel lblOn;
      protected TelnoZo.RxControls.RxLabel lblOff;

      private System.ComponentModel.Container components = null;

      public CntInfo_TurnOnOff_Times()
      {
         //
         // Required for Windows Form Designer support
         //

         InitializeComponent();

         // Both labels are iWidth - 8 = 424 px wide and start at x = 4. Half of that width, 212
         // px, is given to the value part.
         int iWidth = 432;
         this.SuspendLayout();

         // grpBox
         this.grpBox = new GroupBox();
         this.grpBox.Location = new System.Drawing.Point(4, 4);
         this.grpBox.Name = "grpBox";
         // Because the box is docked to Fill, it always takes the control's full client area and
         // the Location above has no effect.
         this.grpBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this.Controls.Add( this.grpBox );

         // lblOn
         this.lblOn = new TelnoZo.RxControls.RxLabel();
         this.lblOn.Location = new System.Drawing.Point(4, 16);
         this.lblOn.Name = "grpOn";
         this.lblOn.Size = new System.Drawing.Size(iWidth - 8, 16);
         this.lblOn.ValueBoxWidth = this.lblOn.Size.Width / 2;
         this.lblOn.Text = TextInfos.aszInfo_TurnOnOff_Times[0];
         this.grpBox.Controls.Add( this.lblOn );

         // lblOff
         this.lblOff = new TelnoZo.RxControls.RxLabel();
         this.lblOff.Location = new System.Drawing.Point(4, 32);
         this.lblOff.Name = "grpOff";
         this.lblOff.Size = new System.Drawing.Size(iWidth - 8, 16);
         this.lblOff.ValueBoxWidth = this.lblOff.Size.Width / 2;
         this.lblOff.Text = TextInfos.aszInfo_TurnOnOff_Times[1];
         this.grpBox.Controls.Add( this.lblOff );

         this.ResumeLayout( false );

         // 16 * 3 + 4 = 52 px high, which fits the caption row and the two label rows at y = 16
         // and y = 32.
         this.Size = new Size( iWidth, 16 * 3 + 4 );
      }

      public string ValueOn { get { return this.lblOn.Value; } set { this.lblOn.Value = value; } }
      public string ValueOff { get { return this.lblOff.Value; } set { this.lblOff.Value = value; } }
      /// <summary>
      /// Overriding Text redirects the caption to the group box, so setting Text on this control
      /// retitles the box instead of the control itself.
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
