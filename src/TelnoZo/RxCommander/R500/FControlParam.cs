/*
 * Edits the controller parameters of an R500 device on a tab control whose page 0 holds the
 * general settings and pages 1 to GroupsCount_Max hold one parameter group each. The control for a
 * page is created the first time that tab is selected, and the settings page is created first
 * because group pages take their dimension from it. The form is the read/save callback for these
 * controls: ReadFrom and SaveTo dispatch on the caller's type to routines that move data between
 * the control's MyData and the device and report the result through the status bar. It also marks
 * the active group's tab title and enables only as many group tabs as the device uses.
 */
namespace TelnoZo.RxCommander.R500
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TelnoZo.RxTypes;
    using TelnoZo.RxControls;
    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.R500;

    /// <summary>
    /// Shrnutí popisu pro FControlParam.
    /// </summary>
    public class FControlParam : FBaseMenuForm, ICallbackReadSave, IActiveGroupChangeable
    {
        /// <summary>
        /// Povinná proměnná návrháře.
        /// </summary>
        private System.ComponentModel.Container components = null;

        protected TabControl tabControl;

        protected DeviceInterfaceR500 device;

        protected CntControlParam_Settings cntSettings;
        /// <summary>
        /// Indexed from 0, while the matching tab page is at the same index plus 1, because page 0
        /// is the settings page.
        /// </summary>
        protected CntControlParam_Group_Settings[] groups;

        protected TabPage[] pages;
        /// <summary>
        /// The tab whose title carries the active-group suffix; null until ChangeActiveGroup is
        /// first called.
        /// </summary>
        protected TabPage activePage;

        protected ControlParam_Constants constants;
        protected ControlParam_Settings settings;

        public FControlParam(DeviceInterfaceR500 device)
        {
            this.device = device;

            cntSettings = null;
            groups = null;
            pages = null;
            activePage = null;

            constants       = new ControlParam_Constants(this, device);
            settings        = new ControlParam_Settings();
            // The device's settings are loaded here so their bConstantDimension can size the tabs
            // below.
            this.device.ControlParam_Settings_Get(settings);

            InitializeComponent();

            SuspendLayout();
            Text = TextsControlParam.szWindowTitle;

            tabControl = new TabControl();
            tabControl.Location = new Point(4, 4);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            // Width grows 220 per dimension above 1: a dimension of 3 gives 484 + 2 × 220 = 924.
            tabControl.Size = RxControl.Tab_Size(484 + (settings.bConstantDimension - 1) * 220, 120);
            tabControl.TabIndex = 0;

            tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);

            this.Controls.Add(tabControl);

            // One more page than groups, for the settings page at index 0.
            pages    = new TabPage[ProducerSettings.GroupsCount_Max + 1];
            groups  = new CntControlParam_Group_Settings[ProducerSettings.GroupsCount_Max];

            TabPage page;
            for (int iIndex = 0; iIndex < pages.Length; iIndex++)
            {
                if (0 == iIndex)
                    page = new TabPage(TextsControlParam.szTabTitles[0]);
                else
                {
                    string szIndex = iIndex.ToString();
                    page = new TabPage(TextsControlParam.szTabTitles[1] + szIndex);
                    // The tag keeps the plain group number as a string so ChangeActiveGroup can
                    // restore the title without the active suffix.
                    page.Tag = szIndex;
                }

                tabControl.Controls.Add(page);
                pages[iIndex] = page;
            }

            ResumeLayout(false);
            WindowClientSizeSet(tabControl.Size.Width, tabControl.Size.Height);

            // Builds the settings control now; group pages read cntSettings.GroupDimension and
            // rely on it existing.
            ChangePage(0);
        }

        protected override RxMenuItem[] MenuItems_GetAll()
        {
            RxMenuItem[] asMenuFile = new RxMenuItem[]
				{
					new RxMenuItem(TextsControlParam.aszMenuFile[0], new EventHandler(this.MenuFile_Close))
				},
                         asMenuItems = new RxMenuItem[]
				{
					new RxMenuItem(TextsControlParam.aszMenuItems[0], new EventHandler(this.MenuItem_Show_ControlParam_Variables))
				};

            return new RxMenuItem[]
				{
					new RxMenuItem(TextsControlParam.aszMainMenu[0], null, asMenuFile),
					new RxMenuItem(TextsControlParam.aszMainMenu[1], null, asMenuItems)
				};
        }

        public void MenuItem_Show_ControlParam_Variables(Object sender, EventArgs e)
        {
            FControlParam_VariablesShow frmControlParamVariables = new FControlParam_VariablesShow(device);
            frmControlParamVariables.ShowDialog();
        }

        /// <summary>
        /// Page 0 gets its settings control once. Other indexes are shifted to a group index,
        /// ignored if out of range, and either get a new group control on the first visit or have
        /// their current values reloaded with the settings page's current group dimension, so a
        /// dimension change made on page 0 shows up when a group tab is reopened.
        /// </summary>
        private void ChangePage(int iNewIndex)
        {
            if (0 == iNewIndex)
            {
                if (null == cntSettings)
                {
                    cntSettings = new CntControlParam_Settings(constants, this, this);
                    pages[iNewIndex].Controls.Add(cntSettings);
                }
            }
            else
            {
                iNewIndex --;

                if (iNewIndex >= groups.Length)
                    return;

                CntControlParam_Group_Settings cntGroup = groups[iNewIndex];
                if (null == cntGroup)
                {
                    // The new control receives its group index, this form as callback, the
                    // constants and the current dimension, and is placed on the page one above its
                    // group index.
                    groups[iNewIndex] = cntGroup = new CntControlParam_Group_Settings(iNewIndex, this, constants, cntSettings.GroupDimension);
                    pages[iNewIndex + 1].Controls.Add(cntGroup);
                }
                else
                {
                    ControlParam_Group_Settings data;
                    try
                    {
                        data = cntGroup.MyData; // Zde neřešíme chybu, pokud nelze přečíst hodnoty parametrů.
                    }
                    catch (Exception)
                    {
                        // If the control's values cannot be read, an empty record with the current
                        // dimension is shown instead.
                        data = new ControlParam_Group_Settings(cntSettings.GroupDimension);
                    }

                    // The dimension from the settings page always overrides the one held in the
                    // group data.
                    data.settings.bConstantDimension = (byte) cntSettings.GroupDimension;
                    cntGroup.MyData  = data;
                }
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangePage(tabControl.SelectedIndex);
        }

        /// <summary>
        /// errors starts as nI2cError, so only the device medium can succeed; the file media leave
        /// that error in place and the status bar reports failure.
        /// </summary>
        public bool SaveGroupTo(CntControlParam_Group_Settings groupControl, EMediumType eMedium)
        {
            RxErrors  errors = RxErrors.nI2cError;
            ControlParam_Group_Settings data = groupControl.MyData;

            // Masking with all removes any extra flag bits before the medium is matched.
            switch (eMedium & EMediumType.all)
            {
                case EMediumType.device:     errors = device.ControlParam_Group_Settings_Set(data); break;
                case EMediumType.file_bin:   break;
                case EMediumType.file_text:  break;
                case EMediumType.file_rx:    break;
            }

            return StatusBar_OperationState(errors);
        }

        public bool ReadGroupFrom(CntControlParam_Group_Settings groupControl, EMediumType eMedium)
        {
            RxErrors errors = RxErrors.nI2cError;
            // A new record is made with the control's group index and filled by the device.
            ControlParam_Group_Settings data = new ControlParam_Group_Settings (groupControl.GroupIndex);

            switch (eMedium & EMediumType.all)
            {
                case EMediumType.device:     errors = device.ControlParam_Group_Settings_Get(data); break;
                case EMediumType.file_bin:   break;
                case EMediumType.file_text:  break;
                case EMediumType.file_rx:    break;
            }

            // The control is updated only on success, so a failed read leaves its fields as they
            // were.
            if (StatusBar_OperationState(errors))
            {
                // As in ChangePage, the dimension shown comes from the settings page, not from the
                // device's group data.
                data.settings.bConstantDimension = (byte) cntSettings.GroupDimension;
                groupControl.MyData = data;
                return true;
            }

            return false;
        }


        public bool SaveSettingsTo(CntControlParam_Settings settingsControl, EMediumType eMedium)
        {
            RxErrors errors = RxErrors.nI2cError;
            ControlParam_Settings realSettings = settingsControl.MyData;

            switch (eMedium & EMediumType.all)
            {
                case EMediumType.device:     errors = device.ControlParam_Settings_Set(realSettings); break;
                case EMediumType.file_bin:   break;
                case EMediumType.file_text:  break;
                case EMediumType.file_rx:    break;
            }

            return StatusBar_OperationState(errors);
        }

        public bool ReadSettingsFrom(CntControlParam_Settings settingsControl, EMediumType eMedium)
        {
            RxErrors errors = RxErrors.nI2cError;
            ControlParam_Settings realSettings = new ControlParam_Settings ();

            switch (eMedium & EMediumType.all)
            {
                case EMediumType.device:     errors = device.ControlParam_Settings_Get(realSettings); break;
                case EMediumType.file_bin:   break;
                case EMediumType.file_text:  break;
                case EMediumType.file_rx:    break;
            }

            // On failure the settings control keeps its current values.
            if (StatusBar_OperationState(errors))
            {
                settingsControl.MyData = realSettings;
                return true;
            }

            return false;

        }


        /// <summary>
        /// Callers other than the two control types are refused with false.
        /// </summary>
        public bool SaveTo(object oCaller, EMediumType eMedium)
        {
            if (oCaller is CntControlParam_Group_Settings)
                return (SaveGroupTo((CntControlParam_Group_Settings) oCaller, eMedium & EMediumType.all));
            else if (oCaller is CntControlParam_Settings)
                return (SaveSettingsTo((CntControlParam_Settings) oCaller, eMedium));

            return false;

        }

        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
            if (oCaller is CntControlParam_Group_Settings)
                return (ReadGroupFrom((CntControlParam_Group_Settings) oCaller, eMedium & EMediumType.all));
            else if (oCaller is CntControlParam_Settings)
                return (ReadSettingsFrom((CntControlParam_Settings) oCaller, eMedium));

            return false;
        }

        #region >>> IActiveGroupChangeable Members <<<

        /// <summary>
        /// The previous active tab gets back its plain title from its tag; then bActive is made
        /// one-based, so group 0 maps to pages[1] and its title ends with number 1 followed by the
        /// active suffix.
        /// </summary>
        public virtual bool ChangeActiveGroup(byte bActive)
        {
            if (null != activePage)
                activePage.Text = TextsControlParam.szTabTitles[1] + (string) activePage.Tag;

            activePage = pages[++bActive];
            activePage.Text = TextsControlParam.szTabTitles[1] + bActive.ToString() + TextsControlParam.szActiveGroupTitle;

            return true;
        }

        /// <summary>
        /// Group tabs up to bGroupCount are enabled and the rest disabled: a count of 2 enables
        /// pages 1 and 2; page 0 is never changed.
        /// </summary>
        public virtual void ChangeGroupNumber(byte bGroupCount)
        {
            for (byte bIndex = 1; bIndex <= ProducerSettings.GroupsCount_Max; bIndex++)
                tabControl.TabPages[bIndex].Enabled = (bIndex <= bGroupCount);
        }

        #endregion << IActiveGroupChangeable Members >>>


        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Kód generovaný proměnnou návrháře.

        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "FControlParam";
            Text = "r500_constantGroupsForm";
        }

        #endregion
    }
}
