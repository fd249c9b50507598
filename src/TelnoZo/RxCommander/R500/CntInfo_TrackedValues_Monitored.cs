/*
 * Shows one tracked-values record read from an R500 device as read-only labels, and opens a
 * consumption dialog built from that record's relay times. The constructor builds every child
 * control in code. Labels are stacked from the top: the begin time, the program time, then three
 * group boxes for temperatures, analog channel minima and maxima, and relay times. Refresh asks
 * `device` for the record selected by `recType` and writes each value into its label. It also
 * replaces `fCon` with a new `FConsumption`, which the button then shows. Until one Refresh has
 * got a record, the labels stay empty and the button does nothing.
 */
using SelnoNex.Clock;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
   /// <summary>
   /// Summary description for CntInfo_TrackedValues_Monitored.
   /// </summary>
   public class CntInfo_TrackedValues_Monitored : System.Windows.Forms.UserControl, IRefreshContects
   {
      #region Components and Construction

      /// <summary>
      /// Source of the record read in Refresh; `recType` is passed to the device call to choose
      /// which record is returned.
      /// </summary>
      protected TelnoZo.Controlers.DeviceInterfaceR500 device;
      protected TelnoZo.Controlers.R500.EInfoRecordType recType;

      protected Info_Constants constants;

      private System.ComponentModel.Container components = null;

      public CntInfo_TrackedValues_Monitored( TelnoZo.Controlers.R500.EInfoRecordType recType,
                                              TelnoZo.Controlers.DeviceInterfaceR500 device,
                                              Info_Constants constants )
      {
         this.recType   = recType;
         this.device    = device;

         this.constants = constants;
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // `xx`/`yy` track the next control's position. `q` is used both as TabIndex and as the
         // index into `TextInfos.aszTrackedValues_Monitored`, so that array must hold the two
         // label captions and then the three box captions in that order (indices 0 to 4).
         int xx = 4; int yy = 4, q = 0;
         int xSize = 432;

         cntBeginTime = new TelnoZo.RxControls.RxLabel();
         cntBeginTime.Location = new System.Drawing.Point(xx, yy);
         cntBeginTime.TabIndex = q;
         cntBeginTime.Name = "cntBeginTime";
         cntBeginTime.Size = new System.Drawing.Size(xSize, 16);
         cntBeginTime.ValueBoxWidth = 180;
         cntBeginTime.Text = TextInfos.aszTrackedValues_Monitored[q];
         this.Controls.Add( cntBeginTime );
         yy += 16; q++;

         cntProgramTime = new TelnoZo.RxControls.RxLabel();
         cntProgramTime.Location = new System.Drawing.Point(xx, yy);
         cntProgramTime.TabIndex = q;
         cntProgramTime.Name = "cntProgramTime";
         cntProgramTime.Size = new System.Drawing.Size(xSize, 16);
         cntProgramTime.ValueBoxWidth = 180;
         cntProgramTime.Text = TextInfos.aszTrackedValues_Monitored[q];
         this.Controls.Add( cntProgramTime );
         // The step here is 24 rather than 16, which leaves an 8 px gap between the program-time
         // row and the first group box.
         yy += 24; q++;

         // create boxes
         this.cntBoxes = new GroupBox[3];
         // Each box is 20 px plus its entry in BoxesHeight, and is followed by a 4 px gap.
         // Starting at yy = 44, box 0 is 36 high at 44, box 1 is 84 high at 84 and box 2 is 116
         // high at 172.
         for ( int i = 0; i < this.cntBoxes.Length; i++ )
         {
            GroupBox box = new GroupBox();
            box.Location = new System.Drawing.Point(xx, yy);
            box.TabIndex = q;
            box.Text = TextInfos.aszTrackedValues_Monitored[q];
            box.Name = "cntBoxes" + i.ToString();
            box.Size = new System.Drawing.Size(xSize, 20 + this.BoxesHeight[i]);
            this.Controls.Add( box );
            yy += box.Size.Height + 4;
            q++;
            this.cntBoxes[i] = box;
         }

         int x = xx;
         // With xSize 432, columnWidth is (432 - 12) / 2 = 210 and the right column starts at 4 +
         // 210 + 4 = 218.
         int columnWidth = (xSize - 12) / 2;
         int xRightColumn = xx + columnWidth + 4;
         // From here on, controls are added to the group boxes, whose child coordinates are
         // relative to the box, so y restarts at 16 just below the box caption.
         yy = 16;
         // temperature
         cntTemperatures = new TelnoZo.RxControls.RxLabel[2];
         cntTemperatures[0] = new TelnoZo.RxControls.RxLabel();
         cntTemperatures[0].Location = new System.Drawing.Point(x, yy);
         cntTemperatures[0].Size = new System.Drawing.Size(columnWidth, 16);
         cntTemperatures[0].Text = TextInfos.aszInfo_MinimalMaximal[0];
         this.cntBoxes[0].Controls.Add( cntTemperatures[0] );

         cntTemperatures[1] = new TelnoZo.RxControls.RxLabel();
         cntTemperatures[1].Location = new System.Drawing.Point(xRightColumn, yy);
         cntTemperatures[1].Size = new System.Drawing.Size(columnWidth, 16);
         cntTemperatures[1].Text = TextInfos.aszInfo_MinimalMaximal[1];
         this.cntBoxes[0].Controls.Add( cntTemperatures[1] );

         // band values
         cntBandValuesMin = new TelnoZo.RxControls.RxLabel[(int)Controlers.R500.EInAnalog.ee_Max];
         cntBandValuesMax = new TelnoZo.RxControls.RxLabel[(int)Controlers.R500.EInAnalog.ee_Max];
         yy = 16;

         for ( int i = 0; i < (int)Controlers.R500.EInAnalog.ee_Max; i++ )
         {
            TelnoZo.RxControls.RxLabel cntMin, cntMax;
            cntMin = new TelnoZo.RxControls.RxLabel();
            cntMin.Location = new System.Drawing.Point(x, yy);
            cntMin.Size = new System.Drawing.Size(columnWidth, 16);
            cntMin.Text = TextsInputsAnalog.ChannelName( i ) + TextInfos.aszInfo_MinimalMaximal[0];

            cntMax = new TelnoZo.RxControls.RxLabel();
            cntMax.Location = new System.Drawing.Point(xRightColumn, yy);
            cntMax.Size = new System.Drawing.Size(columnWidth, 16);
            cntMax.Text = TextInfos.aszInfo_MinimalMaximal[1];
            this.cntBoxes[1].Controls.Add( cntMin );
            this.cntBoxes[1].Controls.Add( cntMax );

            cntBandValuesMin[i] = cntMin;
            cntBandValuesMax[i] = cntMax;
            yy += 16;
         }

         // times
         cntRelayTimes = new TelnoZo.RxControls.RxLabel[OutputsBinary_Constants.Number];
         yy = 16;
         // 210 / 3 * 2 is evaluated left to right in integers: 70 * 2 = 140.
         int valueBoxWidth = columnWidth / 3 * 2;

         TelnoZo.RxControls.RxLabel cnt;
         for ( int i = 0; i < OutputsBinary_Constants.Number; i++ )
         {
            cnt = new TelnoZo.RxControls.RxLabel();
            if( (i & 1) == 1 )
               cnt.Location = new System.Drawing.Point(xRightColumn, yy);
            else
               cnt.Location = new System.Drawing.Point(x, yy);
            cnt.Size = new System.Drawing.Size(columnWidth, 16);
            cnt.ValueBoxWidth = valueBoxWidth;
            cnt.Text = TextsOutputsBinary.ChannelName( i );
            this.cntBoxes[2].Controls.Add( cnt );
            this.cntRelayTimes[i] = cnt;
            if( (i & 1) == 1 )
               yy += 16;
         }

         // The button sits 8 px below the last relay row and spans both columns (2 * 210 = 420
         // px).
         yy += 8;
         this.btConsumption = new System.Windows.Forms.Button();
         this.btConsumption.Name = "btConsumption";
         this.btConsumption.Location = new System.Drawing.Point(x + 2, yy);
         this.btConsumption.Size = new System.Drawing.Size(columnWidth * 2, 20);
         this.btConsumption.Text = TextInfos.szInfoConsumption;
         this.btConsumption.Click += new System.EventHandler(this.btConsumption_Click);
         this.cntBoxes[2].Controls.Add( this.btConsumption );
      }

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
         this.Name = "CntInfo_TrackedValues_Monitored";
      }
      #endregion

      #endregion

      #region Implementation of IRefreshContects

      /// <summary>
      /// Extra heights added to the fixed 20 px of each group box. Field initializers run before
      /// the constructor body, so these values are already set when the box loop reads them.
      /// </summary>
      protected readonly int[] BoxesHeight = new int[3] { 16, 64, 96 };

      protected TelnoZo.RxControls.RxLabel cntBeginTime;     // čas zahájení zaznamanéní informací
      protected TelnoZo.RxControls.RxLabel cntProgramTime;
      protected GroupBox[] cntBoxes;

      protected TelnoZo.RxControls.RxLabel[] cntTemperatures;
      protected TelnoZo.RxControls.RxLabel[] cntBandValuesMin;
      protected TelnoZo.RxControls.RxLabel[] cntBandValuesMax;
      protected TelnoZo.RxControls.RxLabel[] cntRelayTimes;

      protected Button btConsumption;
      protected FConsumption fCon;

      /// <summary>
      /// Reads the record into `trk`. If the device call returns `iee_NbarRecordFail`, it returns
      /// at once and leaves the labels and `fCon` as they were; any other return code is treated as
      /// success.
      /// </summary>
      public override void Refresh()
      {
         Controlers.R500.Info_TrackedValues_Monitored trk = new Controlers.R500.Info_TrackedValues_Monitored();

         if ( (int)this.device.Info_TrackedValues_Monitored_Get( this.recType, ref trk ) == (int)TelnoZo.Controlers.Base.EMyCodesDevice.iee_NbarRecordFail )
            return;
         // The record holds both times as second counts. The begin time is shown as a clock time,
         // and the running time and each relay time as elapsed durations.
         this.cntBeginTime.Value = ClockConvertors.ConvertSecondsToTime( trk.dwClearingTime );
         this.cntProgramTime.Value = ClockConvertors.ConvertSecondsToElapsedTime( trk.dwRunningTime );
         this.cntTemperatures[0].Value = trk.iMinEnvTemperature.ToString();
         this.cntTemperatures[1].Value = trk.iMaxEnvTemperature.ToString();
         for ( int i = 0; i < (int)Controlers.R500.EInAnalog.ee_Max; i++ )
         {
            this.cntBandValuesMin[i].Value = trk.aiMinimalValue[i].ToString();
            this.cntBandValuesMax[i].Value = trk.aiMaximalValue[i].ToString();
         }
         for ( int i = 0; i < (int)Controlers.R500.EOutBinary.ee_Max; i++ )
            this.cntRelayTimes[i].Value = ClockConvertors.ConvertSecondsToElapsedTime( trk.adwRelaysTimes[i] );
         // A new dialog object is created on every successful Refresh, so the button always shows
         // the relay times from the latest record.
         this.fCon = new TelnoZo.RxCommander.R500.FConsumption( trk.adwRelaysTimes );
      }

      public void SizeSet(Size sSize)
      {
         this.Size = sSize;
      }
      #endregion

      #region Consumption from given data

      private void btConsumption_Click(object sender, System.EventArgs e)
      {
         // fCon is set only by Refresh, so the button does nothing until Refresh has succeeded at
         // least once.
         if ( this.fCon != null )
            this.fCon.ShowDialog();
      }

      #endregion
   }
}
