/*
 * Binds the settings form's file-association page. Seven check boxes map by index to the seven
 * extension groups in allAssocs, and an AppAssocManager created for the app's display name reads
 * and applies the associations. UpdateCtrl loads the current state into the controls, and
 * UpdateData writes each check state back, gathering all failures into one AppAssocException.
 * After the advanced association UI is launched, the checks stay disabled and nothing is written
 * until the refresh button is pressed.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
    class SettingSetterAssocs : BELLERO.SettingSetter
    {
        private FormSettings form;

        private CheckBox[] allAssocChecks;

        private Button buttonAssocUI;

        private Button buttonAssocRefresh;

        private LinkLabel linkHowtoFileAssocs;

        public SettingSetterAssocs(
            FormSettings form,
            CheckBox checkBoxAssocJpeg,
            CheckBox checkBoxAssocPng,
            CheckBox checkBoxAssocGif,
            CheckBox checkBoxAssocTiff,
            CheckBox checkBoxAssocBmp,
            CheckBox checkBoxAssocIco,
            CheckBox checkBoxAssocHdp,
            Button buttonAssocUI,
            Button buttonAssocRefresh,
            LinkLabel linkHowtoFileAssocs)
        {
            this.form = form;
            // The order must match allAssocs, because check box i drives extension group i; for
            // example, the JPEG box drives .jpg, .jpeg, .jpe and .jfif.
            allAssocChecks = new CheckBox[] {
                checkBoxAssocJpeg,
                checkBoxAssocPng,
                checkBoxAssocGif,
                checkBoxAssocTiff,
                checkBoxAssocBmp,
                checkBoxAssocIco,
                checkBoxAssocHdp };
            this.buttonAssocUI = buttonAssocUI;
            this.buttonAssocRefresh = buttonAssocRefresh;
            this.linkHowtoFileAssocs = linkHowtoFileAssocs;

            assocManager = BELLERO.AppAssocManager.CreateInstance(Pellera.Properties.Resources.StringDisplayName);

            buttonAssocUI.Click += buttonAssocUI_Click;
            buttonAssocRefresh.Click += buttonAssocRefresh_Click;
            linkHowtoFileAssocs.LinkClicked += linkHowtoFileAssocs_LinkClicked;
        }

        /// <summary>
        /// Each inner array is associated or dissociated as a single unit.
        /// </summary>
        private string[][] allAssocs = new string[][] {
            new string[] { ".jpg", ".jpeg", ".jpe", ".jfif" },
            new string[] { ".png" },
            new string[] { ".gif" },
            new string[] { ".tiff", ".tif" },
            new string[] { ".bmp", ".dib" },
            new string[] { ".ico" },
            new string[] { ".hdp", ".wdp" },
        };

        private Settings settings;

        /// <summary>
        /// Set by UpdateCtrlAssocs only when every group's ProgIDs are registered; UpdateDataAssocs
        /// writes nothing while it is false.
        /// </summary>
        private bool assocsRegistered = false;

        /// <summary>
        /// Set after the advanced UI is launched and cleared by the refresh button. While it is
        /// set, the checks are disabled and UpdateData does nothing.
        /// </summary>
        private bool assocsNeedRefresh = false;

        private BELLERO.AppAssocManager assocManager = null;

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
        }

        public override void UpdateCtrl()
        {
            UpdateCtrlAssocs();

            buttonAssocUI.Enabled = BELLERO.OsInfo.IsAfterVista;
        }

        public override void UpdateData()
        {
            try
            {
                UpdateDataAssocs();
            }
            catch (BELLERO.AppAssocException e)
            {
                // Reloads the real state into the controls before rethrowing, so any groups that
                // did succeed are shown.
                UpdateCtrlAssocs();
                throw e;
            }
        }

        void UpdateCtrlAssocs()
        {
            bool can = assocManager.CanIsAssociated;

            // Starts true, and any single unregistered group clears it; the loop checks every
            // group without stopping early.
            assocsRegistered = true;
            foreach (var e in allAssocs)
            {
                if (!assocManager.IsRegisteredProgIDs(e))
                {
                    assocsRegistered = false;
                }
            }

            // For example, when can is true and every group is registered but a refresh is
            // pending, all seven checks are disabled.
            bool enableCheck = can && assocsRegistered && !assocsNeedRefresh;
            foreach (var e in allAssocChecks)
            {
                e.Enabled = enableCheck;
            }

            if (assocsRegistered)
            {
                for (int i = 0, imax = allAssocs.Length; i < imax; i++)
                {
                    // These states are loaded only when every group is registered; otherwise the
                    // checks keep whatever they showed before.
                    allAssocChecks[i].CheckState = assocManager.IsAssociatedExts(allAssocs[i]);
                }
            }

            buttonAssocRefresh.Enabled = can;

            linkHowtoFileAssocs.Visible = !assocsRegistered;
        }

        void UpdateDataAssocs()
        {
            bool can = assocManager.CanIsAssociated;
            // Returns under the same conditions that disable the checks, so states from disabled
            // controls are never saved.
            if (!can || !assocsRegistered || assocsNeedRefresh)
            {
                return;
            }

            int nAssocs = allAssocs.Length;
            BELLERO.AppAssocException merged = null;
            for (int i = 0; i < nAssocs; i++)
            {
                try
                {
                    // A failure in one group does not stop the remaining groups; the first
                    // exception is kept and later ones are merged into it.
                    assocManager.AssociateExts(allAssocs[i], allAssocChecks[i].CheckState);
                }
                catch (BELLERO.AppAssocException ex)
                {
                    if (merged == null)
                    {
                        merged = ex;
                    }
                    else
                    {
                        merged.Merge(ex);
                    }
                }
            }

            // Called even when some groups failed, because the groups before them may already have
            // changed.
            assocManager.ChangeNotify();

            if (merged != null)
            {
                throw merged;
            }
        }

        void buttonAssocUI_Click(object sender, EventArgs e)
        {
            try
            {
                var assocUI = BELLERO.AppAssocRegistrationUI.CreateInstance();
                assocUI.LaunchAdvancedAssociationUI(Pellera.Properties.Resources.StringDisplayName);
                // Only the first launch refreshes the controls; later launches find them already
                // disabled.
                if (!assocsNeedRefresh)
                {
                    assocsNeedRefresh = true;
                    UpdateCtrlAssocs();
                }
            }
            catch (Exception ex)
            {
                // Any failure to create or launch the UI is reported as an install-needed error.
                new BELLERO.FormError().ShowDialog(form, Pellera.Properties.Resources.StringErrAssocInstallNeeded, ex);
            }
        }

        void buttonAssocRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the flag and re-reading the state makes the checks editable again with
            // current values.
            assocsNeedRefresh = false;
            UpdateCtrlAssocs();
        }

        void linkHowtoFileAssocs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BELLERO.ShellUtil.OpenUrl(form, sender as LinkLabel, Pellera.Properties.Resources.StringUrlHowtoFileAssocs);
        }
    }
}
