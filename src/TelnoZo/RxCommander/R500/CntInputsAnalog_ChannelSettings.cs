/*
 * Edits the settings of one analog input channel and moves them to and from a device through
 * `readSave`. The constructor stacks one 28 px row per setting. It adds the printable and
 * recordable check boxes only when `constants.mannedDev` reports a printer or an EEPROM, then adds
 * the Get and Set buttons and loads the current values at once. MyData converts between the
 * editors and an `InputsAnalog_ChannelSettings` record. The change handlers keep related limits
 * consistent: the chosen sensor decides whether the bounds and conversion type can be edited. The
 * bounds limit the allowed minimum and maximum, and the min/max span limits the offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
   /// <summary>
   /// Summary description for CntInputsAnalog_ChannelSettings.
   /// </summary>
   public class CntInputsAnalog_ChannelSettings : System.Windows.Forms.UserControl
   {
      #region Components and Construction

      protected System.Windows.Forms.Button[] buttons;

      /// <summary>
      /// Does the actual read or write. This control passes itself together with `EMediumType.iGUI`
      /// on both paths.
      /// </summary>
      protected ICallbackReadSave readSave;
      protected InputsAnalog_ChannelSettingsConstants constants;
      protected int iChannelIndex;

      protected System.ComponentModel.Container components = null;

      public CntInputsAnalog_ChannelSettings( int iChannelIndex,
                                              ICallbackReadSave readSave,
                                              InputsAnalog_ChannelSettingsConstants constants )
      {
         this.iChannelIndex = iChannelIndex;
         this.readSave = readSave;
         this.constants = constants;
         InitializeComponent();

         this.SuspendLayout();
         // `index` serves as TabIndex and as the position in `TextsInputsAnalog.aszItems`. It is
         // also incremented when an optional check box is skipped, so the captions after it keep
         // their fixed positions in that array.
         int index = 0;
         int yy = 4;
         this.valFunction = new RxComboBox();
         this.valFunction.Location = new Point( 4, yy );
         this.valFunction.Size = new Size( 360, 28 );
         this.valFunction.ValueBoxWidth = 180;
         this.valFunction.Text = TextsInputsAnalog.aszItems[ index ];
         this.valFunction.TabIndex = index++;
         // Items follow `bandFunctions` order. The MyData getter uses the selected Value both as
         // the function enum and as an index into `bandFunctions`, so the list position must match
         // the array index.
         for ( int i = 0; i < constants.bandFunctions.Length; i++ )
            this.valFunction.Items.Add( constants.bandFunctions[ i ].szName );
         this.Controls.Add( this.valFunction );
         yy += 28;

         this.valSensor = new RxComboBox();
         this.valSensor.Location = new Point( 4, yy );
         this.valSensor.Size = new Size( 360, 28 );
         this.valSensor.ValueBoxWidth = 180;
         this.valSensor.Text = TextsInputsAnalog.aszItems[ index ];
         this.valSensor.TabIndex = index++;
         // `Sensor_IsChanged` uses the selected value as an index into `sensorTable`, so the items
         // must stay in table order.
         for ( int i = 0; i < constants.sensorTable.Length; i++ )
            this.valSensor.Items.Add( constants.sensorTable[ i ].szName );
         this.valSensor.RxValueIsChanged += new DValueIsChanged( this.Sensor_IsChanged );
         this.Controls.Add( this.valSensor );
         yy += 28;

         this.valValueMin = new RxExtEditLONG();
         this.valValueMin.Location = new Point( 4, yy );
         this.valValueMin.Size = new Size( 360, 28 );
         this.valValueMin.ValueBoxWidth = 180;
         this.valValueMin.Text = TextsInputsAnalog.aszItems[ index ];
         this.valValueMin.TabIndex = index++;
         // Both the minimum and maximum editors share one handler, which recomputes the allowed
         // offset range from their difference.
         this.valValueMin.RxValueIsChanged += new LValueIsChanged( valValueMinMax_RxValueIsChanged );
         this.Controls.Add( this.valValueMin );
         yy += 28;

         this.valValueMax = new RxExtEditLONG();
         this.valValueMax.Location = new Point( 4, yy );
         this.valValueMax.Size = new Size( 360, 28 );
         this.valValueMax.ValueBoxWidth = 180;
         this.valValueMax.Text = TextsInputsAnalog.aszItems[ index ];
         this.valValueMax.TabIndex = index++;
         this.valValueMax.RxValueIsChanged += new LValueIsChanged(valValueMinMax_RxValueIsChanged);
         this.Controls.Add( this.valValueMax );
         yy += 28;

         // Without a printer, `valPrintable` stays null. For that reason, both the MyData getter
         // and setter test the same condition before touching it, and the same applies to
         // `valRecordable` and the EEPROM check.
         if ( this.constants.mannedDev.printer == Controlers.R500.EDeviceManned.mee_Printer )
         {
            this.valPrintable = new RxCheckBox();
            this.valPrintable.Location = new Point( 4, yy );
            this.valPrintable.Size = new Size( 360, 28 );
            this.valPrintable.Text = TextsInputsAnalog.aszItems[ index ];
            this.valPrintable.TabIndex = index;
            this.Controls.Add( this.valPrintable );
            yy += 28;
         }
         index++;

         if ( this.constants.mannedDev.eeprom != Controlers.R500.EEEPromTypes.iee_None )
         {
            this.valRecordable = new RxCheckBox();
            this.valRecordable.Location = new Point( 4, yy );
            this.valRecordable.Size = new Size( 360, 28 );
            this.valRecordable.Text = TextsInputsAnalog.aszItems[ index ];
            this.valRecordable.TabIndex = index;
            this.Controls.Add( this.valRecordable );
            yy += 28;
         }
         index++;

         this.valControledByDimension = new RxComboBox();
         this.valControledByDimension.Location = new Point( 4, yy );
         this.valControledByDimension.Size = new Size( 360, 28 );
         this.valControledByDimension.ValueBoxWidth = 180;
         this.valControledByDimension.Text = TextsInputsAnalog.aszItems[ index ];
         this.valControledByDimension.TabIndex = index++;
         // One item per analog channel reported by the device. The selected position is stored as
         // `bConstantIndex`.
         for ( int i = 0; i < constants.mannedDev.inAnalog.bCount; i++ )
            this.valControledByDimension.Items.Add( TextsInputsAnalog.ChannelName(i) );
         this.Controls.Add( this.valControledByDimension );
         yy += 28;

         this.valValueOffset = new RxExtEditLONG();
         this.valValueOffset.Location = new Point( 4, yy );
         this.valValueOffset.Size = new Size( 360, 28 );
         this.valValueOffset.ValueBoxWidth = 180;
         this.valValueOffset.Text = TextsInputsAnalog.aszItems[ index ];
         this.valValueOffset.TabIndex = index++;
         this.valValueOffset.Value = new RxTypes.RxLONG( 0, -9999, 9999 );
         this.Controls.Add( this.valValueOffset );
         yy += 28;

         this.valCompensation = new RxExtEditLONG();
         this.valCompensation.Location = new Point( 4, yy );
         this.valCompensation.Size = new Size( 360, 28 );
         this.valCompensation.ValueBoxWidth = 180;
         this.valCompensation.Text = TextsInputsAnalog.aszItems[ index ];
         this.valCompensation.TabIndex = index++;
         this.valCompensation.Value = new RxTypes.RxLONG( 0, -9999, 9999 );
         this.Controls.Add( this.valCompensation );
         yy += 28;

         this.valBoundLower = new RxExtEditLONG();
         this.valBoundLower.Location = new Point( 4, yy );
         this.valBoundLower.Size = new Size( 360, 28 );
         this.valBoundLower.ValueBoxWidth = 180;
         this.valBoundLower.Text = TextsInputsAnalog.aszItems[ index ];
         this.valBoundLower.TabIndex = index++;
         this.valBoundLower.Value = new RxTypes.RxLONG( 0, -9999, 9999 );
         // Changing either bound narrows the range accepted by the minimum and maximum editors.
         this.valBoundLower.RxValueIsChanged += new LValueIsChanged( this.valBoundLower_RxValueIsChanged );
         this.Controls.Add( this.valBoundLower );
         yy += 28;

         this.valBoundUpper = new RxExtEditLONG();
         this.valBoundUpper.Location = new Point( 4, yy );
         this.valBoundUpper.Size = new Size( 360, 28 );
         this.valBoundUpper.ValueBoxWidth = 180;
         this.valBoundUpper.Text = TextsInputsAnalog.aszItems[ index ];
         this.valBoundUpper.TabIndex = index++;
         this.valBoundUpper.Value = new RxTypes.RxLONG( 0, -9999, 9999 );
         this.valBoundUpper.RxValueIsChanged += new LValueIsChanged( this.valBoundUpper_RxValueIsChanged );
         this.Controls.Add( this.valBoundUpper );
         yy += 28;

         this.valConverType = new RxComboBox();
         this.valConverType.Location = new Point( 4, yy );
         this.valConverType.Size = new Size( 360, 28 );
         this.valConverType.ValueBoxWidth = 180;
         this.valConverType.Text = TextsInputsAnalog.aszItems[ index ];
         this.valConverType.TabIndex = index++;
         // The selected position is cast straight to `ESensorConvertionTypes`, so
         // `aszConvertionTypes` must list the captions in enum order.
         this.valConverType.ItemsAdd( TextBase_InputsAnalog.aszConvertionTypes );
         this.Controls.Add( this.valConverType );
         yy += 28;

         this.buttons = new Button[2];
         // Two buttons share the 360 px width, 180 px each, at x = 0 and x = 180. Their names and
         // tab order continue the `index` counter.
         int cx = 360 / this.buttons.Length;
         int xx = 0;
         for ( int i = 0; i < this.buttons.Length; i++ )
         {
            Button bt = this.buttons[ i ] = new System.Windows.Forms.Button();

            bt.Location = new System.Drawing.Point( xx, yy );
            xx += cx;
            bt.Name = "button" + index.ToString();
            bt.TabIndex = index++;
            bt.Size = new System.Drawing.Size( cx, 28 );
            this.Controls.Add( bt );
         }

         this.buttons[ 0 ].Text = TextsButtons.szGet;
         this.buttons[ 0 ].Click += new System.EventHandler( this.MenuFile_ReadFromDev );
         this.buttons[ 1 ].Text = TextsButtons.szSet;
         this.buttons[ 1 ].Click += new System.EventHandler( this.MenuFile_WriteToDev );
         yy += 24;

         this.ResumeLayout( false );
         //
         // this
         //
         this.Size = RxControl.Cnt_Size( 360, yy );
         // The constructor ends by loading the channel's current values, so `readSave` is already
         // called while the control is being built.
         this.readSave.ReadFrom( this, EMediumType.iGUI );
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
      /// <summary>
      /// This designer size is applied first and then replaced by `RxControl.Cnt_Size(360, yy)` at
      /// the end of the constructor.
      /// </summary>
      private void InitializeComponent()
      {
         this.Name = "CntInputsAnalog_ChannelSettings";
         this.Size = new System.Drawing.Size( 408, 344 );
      }
      #endregion
      #endregion

      public int ChannelIndex { get { return this.iChannelIndex; } }

      /// <summary> interface pro komunikaci s GUI </summary>
      public TelnoZo.Controlers.R500.InputsAnalog_ChannelSettings MyData
      {
         get
         {
            TelnoZo.Controlers.R500.InputsAnalog_ChannelSettings mD =
                  new TelnoZo.Controlers.R500.InputsAnalog_ChannelSettings();

            // The combo value is cast to the function enum and then reused as an index into
            // `bandFunctions` to copy that function's `functionTypes`.
            mD.function = (Controlers.R500.EAnalogChannel_Functions)this.valFunction.Value;
            mD.functionTypes = this.constants.bandFunctions[(int)mD.function].functionTypes;
            mD.bSensor = this.valSensor.ValueB;
            mD.iValueAllowed_Min = this.valValueMin.ValueS;
            mD.iValueAllowed_Max = this.valValueMax.ValueS;
            // When a check box is absent, its flag is reported as true.
            if ( this.constants.mannedDev.printer == Controlers.R500.EDeviceManned.mee_Printer )
               mD.bfPrintAble = this.valPrintable.Value;
            else
               mD.bfPrintAble = true;
            if ( this.constants.mannedDev.eeprom != Controlers.R500.EEEPromTypes.iee_None ) 
               mD.bfRecordAble = this.valRecordable.Value;
            else
               mD.bfRecordAble = true;
            mD.bConstantIndex = this.valControledByDimension.ValueB;
            mD.iValueOffset = this.valValueOffset.ValueS;
            mD.iResistanceCom = this.valCompensation.ValueS;
            mD.iValueDefBounds_Min = this.valBoundLower.ValueS;
            mD.iValueDefBounds_Max = this.valBoundUpper.ValueS;
            mD.conversionType = (Controlers.Base.ESensorConvertionTypes)this.valConverType.Value;

            return ( mD );
         }

         // The setter skips check boxes that were not created and does not set `functionTypes`;
         // the getter derives `functionTypes` from the function again.
         set
         {
            this.valFunction.Value = (uint)value.function;
            this.valSensor.ValueB = value.bSensor;
            this.valValueMin.ValueS = value.iValueAllowed_Min;
            this.valValueMax.ValueS = value.iValueAllowed_Max;
            if ( this.constants.mannedDev.printer == Controlers.R500.EDeviceManned.mee_Printer )
               this.valPrintable.Value = value.bfPrintAble;
            if ( this.constants.mannedDev.eeprom != Controlers.R500.EEEPromTypes.iee_None )
               this.valRecordable.Value = value.bfRecordAble;
            this.valControledByDimension.ValueB = value.bConstantIndex;
            this.valValueOffset.ValueS = value.iValueOffset;
            this.valCompensation.ValueS = value.iResistanceCom;
            this.valBoundLower.ValueS = value.iValueDefBounds_Min;
            this.valBoundUpper.ValueS = value.iValueDefBounds_Max;
            this.valConverType.Value = (uint)value.conversionType;
         }
      }

      public TelnoZo.Controlers.R500.ControlParam_Settings groupSettingsData
      {
         // The dimension selector is enabled only when the group's `bConstantDimension` is above
         // 1; for example, a value of 1 disables it.
         set { this.valControledByDimension.Enabled = (value.bConstantDimension > 1); }
      }

      #region Data and Communication

      protected TelnoZo.RxControls.RxComboBox valFunction = null;
      protected TelnoZo.RxControls.RxComboBox valSensor = null;
      protected TelnoZo.RxControls.RxExtEditLONG valValueMin = null;
      protected TelnoZo.RxControls.RxExtEditLONG valValueMax = null;

      protected TelnoZo.RxControls.RxCheckBox valPrintable = null;
      protected TelnoZo.RxControls.RxCheckBox valRecordable = null;
      protected TelnoZo.RxControls.RxComboBox valControledByDimension = null;
      protected TelnoZo.RxControls.RxExtEditLONG valValueOffset = null;
      protected TelnoZo.RxControls.RxExtEditLONG valCompensation = null;
      protected TelnoZo.RxControls.RxExtEditLONG valBoundLower = null;
      protected TelnoZo.RxControls.RxExtEditLONG valBoundUpper = null;
      protected TelnoZo.RxControls.RxComboBox valConverType = null;

      #region Check values

      /// <summary>
      /// Returns true only when all six numeric editors report OK. The combo boxes and check boxes
      /// are not checked.
      /// </summary>
      private bool ValuesError_Check()
      {
         return( this.valBoundLower.IsOK() 
             &&  this.valBoundUpper.IsOK() 
             && this.valCompensation.IsOK() 
             && this.valValueMax.IsOK()
             && this.valValueMin.IsOK()
             &&  this.valValueOffset.IsOK() );
      }

      #endregion

      #region Read, Write from/to File or Device and All

      public void MenuFile_ReadFromDev( object sender, System.EventArgs e )
      {
         this.readSave.ReadFrom( this, EMediumType.iGUI );
      }
      public void MenuFile_WriteToDev( object sender, System.EventArgs e )
      {
         // Saving stops with a message box as soon as any numeric editor reports it is not OK;
         // reading from the device is never blocked this way.
         if ( !this.ValuesError_Check() )
         {
            Base.TextsMessages.WrongValuesMessageBox_Show();
            return;
         }
         this.readSave.SaveTo( this, EMediumType.iGUI );
      }
      #endregion

      #region to catch user's changes
      /// <summary>
      /// `dwValue` indexes `sensorTable`. If the sensor's conversion type is below `ieeRecomputed`,
      /// the bounds and conversion type stay editable, and a conversion type already at
      /// `ieeRecomputed` or higher is reset to `ieeNormal`. Otherwise the three editors are locked,
      /// the conversion type is forced to `ieeRecomputed`, the bounds take the sensor's allowed
      /// range, and the minimum and maximum editors are limited to that same range.
      /// </summary>
      protected void Sensor_IsChanged( object oSender, UInt32 dwValue )
      {
         TelnoZo.Controlers.R500.InputsAnalog_SensorParametersTable sp = this.constants.sensorTable[dwValue];
         bool bEnabled = (int)sp.conversionType < (int)Controlers.Base.ESensorConvertionTypes.ieeRecomputed;
         this.valBoundLower.Enabled = bEnabled;
         this.valBoundUpper.Enabled = bEnabled;
         this.valConverType.Enabled = bEnabled;
         if ( bEnabled )
         {
            // povolit terén
            if ( this.valConverType.Value >= (int)Controlers.Base.ESensorConvertionTypes.ieeRecomputed )
               this.valConverType.Value = (int)Controlers.Base.ESensorConvertionTypes.ieeNormal;
         }
         else
         {
            // zakázat terén
            this.valConverType.Value = (int)Controlers.Base.ESensorConvertionTypes.ieeRecomputed;
            this.valBoundLower.ValueS = sp.allowed.Min;
            this.valBoundUpper.ValueS = sp.allowed.Max;

            this.valValueMin.ValueMaxMin = sp.allowed;
            this.valValueMax.ValueMaxMin = sp.allowed;
         }
         // Compensation is editable only for sensor indices below `iee_SensorCuNi_Cu50`, so this
         // depends on the order of `ESensor`.
         this.valCompensation.Enabled = dwValue < (int)Controlers.R500.ESensor.iee_SensorCuNi_Cu50; 
      }

      private void valBoundLower_RxValueIsChanged( object oSender, int iValue )
      {
         // The new lower bound is combined with the current upper bound, and the resulting range
         // is applied to both the minimum and maximum editors. The upper-bound handler below does
         // the same the other way round.
         RxTypes.MinMaxSHORT all = new RxTypes.MinMaxSHORT( (short)iValue, this.valBoundUpper.ValueS );
         this.valValueMin.ValueMaxMin = all;
         this.valValueMax.ValueMaxMin = all;
      }

      private void valBoundUpper_RxValueIsChanged( object oSender, int iValue )
      {
         RxTypes.MinMaxSHORT all = new RxTypes.MinMaxSHORT( this.valBoundLower.ValueS, (short)iValue );
         this.valValueMin.ValueMaxMin = all;
         this.valValueMax.ValueMaxMin = all;
      }

      private void valValueMinMax_RxValueIsChanged(object sender, int iValue)
      {
         // The offset may move at most a quarter of the min/max span, using integer division. For
         // example, min 0 and max 1003 give iMax = 250, so the offset range is -250 to 250.
         short iMax = (short)((this.valValueMax.Value.Value - this.valValueMin.Value.Value) / 4);
         this.valValueOffset.ValueMaxMin = new RxTypes.MinMaxSHORT( (short)( -1 * iMax ), iMax );
      }
      #endregion

      #endregion
   }
}
