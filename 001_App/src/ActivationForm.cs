/*
 * Collects an activation ID and validates it on every change. It then runs either activation with
 * that ID or a sync over every device in the list on a background worker. Two flags,
 * activateDisabled and syncDisabled, gate the click handlers; the buttons stay enabled and only
 * change colour, so the flags are what stop a second run. When a worker ends, the main form's
 * device list is refreshed and a ScanResultForm summary is stored on the main form and shown
 * modally. This form closes once that summary is dismissed.
 */
namespace App
{
    using global::App;

    using global::SecureRENVOFENSystemTool.src;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ActivationForm : Form
    {
        private List<RenvofenDevice> devices;

        private ActivityLogger activityLogger;

        private HardeningChecklist hardeningChecklist;

        private LicenseActivator licenseActivator;
        private MainForm mainForm;
        /// <summary>
        /// Read by the panel's paint handler to pick the border colour; an empty ID does not count
        /// as invalid.
        /// </summary>
        private bool hasInvalidId;
        private bool syncDisabled;
        private bool activateDisabled;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel activationIdPanel;
        private System.Windows.Forms.TextBox activationIdTextBox;
        private System.Windows.Forms.Label activationIdLabel;
        private System.Windows.Forms.Label invalidIdLabel;
        private System.Windows.Forms.Label instructionsLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.Button activateButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button syncButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox infoPictureBox;
        private System.Windows.Forms.PictureBox activateSpinner;
        private System.ComponentModel.BackgroundWorker activateWorker;
        private System.Windows.Forms.PictureBox syncSpinner;
        private System.ComponentModel.BackgroundWorker syncWorker;

        /// <summary>
        /// InitializeComponent must run first because DisableActivateButton and the title write to
        /// controls it creates. Only activation starts disabled, so sync is available before any ID
        /// is typed.
        /// </summary>
        public ActivationForm(List<RenvofenDevice> devices, LicenseActivator licenseActivator, ActivityLogger activityLogger, HardeningChecklist hardeningChecklist, MainForm mainForm)
        {
            this.InitializeComponent();

            this.devices = devices;
            this.activityLogger = activityLogger;
            this.hardeningChecklist = hardeningChecklist;
            this.licenseActivator = licenseActivator;
            this.mainForm = mainForm;

            this.DisableActivateButton();

            this.titleLabel.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.Text016(), devices.Count);
            this.toolTip.SetToolTip(this.syncButton, Strings.Text028());
        }

        /// <summary>
        /// Draws the panel's one-pixel border, which frames the borderless text box. TextChanged
        /// forces the repaint after the flag changes.
        /// </summary>
        private void ActivationIdPanel_Paint(object sender, PaintEventArgs pe)
        {
            if (this.hasInvalidId)
            {
                ControlPaint.DrawBorder(pe.Graphics, this.activationIdPanel.ClientRectangle, ThemeColors.Color10, ButtonBorderStyle.Solid);
            }
            else
            {
                ControlPaint.DrawBorder(pe.Graphics, this.activationIdPanel.ClientRectangle, ThemeColors.Color23, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// There are three cases. Empty text hides the error and disables activation without
        /// marking the box invalid. Text rejected by LicenseValidator shows the error label and the
        /// alternate border. Accepted text clears both and enables activation and sync. Invalid or
        /// empty text never disables sync, so once enabled it stays enabled.
        /// </summary>
        private void ActivationIdTextBox_TextChanged(object sender, EventArgs e)
        {
            string text = this.activationIdTextBox.Text;
            bool isValid = LicenseValidator.IsValidActivationId(text);
            this.hasInvalidId = !isValid;

            if (string.IsNullOrEmpty(text))
            {
                this.hasInvalidId = false;
                this.invalidIdLabel.Visible = false;
                this.DisableActivateButton();
            }
            else if (!isValid)
            {
                this.hasInvalidId = true;
                this.invalidIdLabel.Visible = true;
                this.DisableActivateButton();
            }
            else
            {
                this.hasInvalidId = false;
                this.invalidIdLabel.Visible = false;
                this.EnableButtons();
            }

            // The border depends on hasInvalidId, and the panel does not repaint on its own when
            // the flag changes.
            this.activationIdPanel.Refresh();
        }

        private void ActivateButton_Click(object sender, EventArgs e)
        {
            string text = this.activationIdTextBox.Text;
            // Relies on the flag set by TextChanged rather than validating the ID again.
            if (!this.activateDisabled && !string.IsNullOrEmpty(text))
            {
                // Both flags are set before the worker starts so further clicks are ignored;
                // calling RunWorkerAsync while the worker is busy would throw.
                this.ShowActivateProgress(true);
                this.DisableActivateButton();
                this.DisableSyncButton();
                this.activateWorker.RunWorkerAsync(text);
            }
        }

        private void SyncButton_Click(object sender, EventArgs e)
        {
            if (!this.syncDisabled)
            {
                this.ShowSyncProgress(true);
                this.DisableActivateButton();

                this.DisableSyncButton();

                this.syncWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Only requests cancellation. Each worker checks before the next device, so the device in
        /// progress still finishes, and the completed handler then shows the summary and closes the
        /// form as usual. With neither worker running this does nothing.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (this.syncWorker.IsBusy)
            {
                this.syncWorker.CancelAsync();
            }

            if (this.activateWorker.IsBusy)
            {
                this.activateWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Applies the same ID, handed in by the click, to each device in list order. An exception
        /// from ActivateLicense ends the loop and reaches the completed handler through e.Error.
        /// </summary>
        private void ActivateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string text = (string)e.Argument;
            foreach (RenvofenDevice device in this.devices)
            {
                if (this.activateWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                this.licenseActivator.ActivateLicense(device, text);
            }
        }

        /// <summary>
        /// Runs on the UI thread whether the run finished, was cancelled or failed; a failed run's
        /// error is shown before the summary. ShowDialog blocks until the summary closes, so this
        /// form closes only afterwards.
        /// </summary>
        private void ActivateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.mainForm.RefreshDeviceList();
            this.ShowActivateProgress(false);

            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Strings.Text003(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.mainForm.Selection = new ScanResultForm(this.mainForm, this.devices);
            this.mainForm.Selection.ShowDialog();

            this.Close();
        }

        /// <summary>
        /// Leaves Button.Enabled unchanged, so clicks still arrive and are dropped by the
        /// activateDisabled check.
        /// </summary>
        private void DisableActivateButton()
        {
            this.activateDisabled = true;
            this.activateButton.BackColor = ThemeColors.Color23;
            this.activateButton.ForeColor = ThemeColors.Color26;
            this.activateButton.FlatAppearance.BorderColor = ThemeColors.Color23;

            this.toolTip.SetToolTip(this.activateButton, Strings.Text009());
        }

        private void DisableSyncButton()
        {
            this.syncDisabled = true;
            this.syncButton.BackColor = ThemeColors.Color23;
            this.syncButton.ForeColor = ThemeColors.Color26;
            this.syncButton.FlatAppearance.BorderColor = ThemeColors.Color23;
        }

        /// <summary>
        /// The only place both flags are cleared, reached only with a valid ID.
        /// </summary>
        private void EnableButtons()
        {
            this.syncDisabled = false;
            this.activateDisabled = false;
            this.activateButton.BackColor = ThemeColors.Color04;
            this.activateButton.ForeColor = ThemeColors.Color26;
            this.activateButton.FlatAppearance.BorderColor = ThemeColors.Color04;

            this.syncButton.BackColor = ThemeColors.Color21;
            this.syncButton.ForeColor = ThemeColors.Color26;
            this.syncButton.FlatAppearance.BorderColor = ThemeColors.Color21;

            this.toolTip.SetToolTip(this.activateButton, Strings.Text010());
        }

        /// <summary>
        /// Same loop as activation but needs no ID, so sync can run with an empty box.
        /// </summary>
        private void SyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (RenvofenDevice device in this.devices)
            {
                if (this.syncWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                this.licenseActivator.SyncLicense(device);
            }
        }

        private void SyncWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.mainForm.RefreshDeviceList();
            this.ShowSyncProgress(false);

            this.mainForm.Selection = new ScanResultForm(this.mainForm, this.devices);
            this.mainForm.Selection.ShowDialog();

            this.Close();
        }

        /// <summary>
        /// The spinner sits where the button is, so the button is hidden as well as disabled while
        /// busy.
        /// </summary>
        private void ShowSyncProgress(bool busy)
        {
            this.syncSpinner.Visible = busy;
            this.syncButton.Enabled = !busy;
            this.syncButton.Visible = !busy;
        }

        private void ShowActivateProgress(bool busy)
        {
            this.activateSpinner.Visible = busy;
            this.activateButton.Enabled = !busy;
            this.activateButton.Visible = !busy;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// WorkerSupportsCancellation is set on both workers because CancelAsync throws without it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.activationIdPanel = new System.Windows.Forms.Panel();
            this.activationIdTextBox = new System.Windows.Forms.TextBox();
            this.activationIdLabel = new System.Windows.Forms.Label();
            this.invalidIdLabel = new System.Windows.Forms.Label();
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.activateButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.syncButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.infoPictureBox = new System.Windows.Forms.PictureBox();
            this.activateSpinner = new System.Windows.Forms.PictureBox();
            this.activateWorker = new System.ComponentModel.BackgroundWorker();
            this.syncSpinner = new System.Windows.Forms.PictureBox();
            this.syncWorker = new System.ComponentModel.BackgroundWorker();
            this.activationIdPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activateSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncSpinner)).BeginInit();
            this.SuspendLayout();

            this.activationIdPanel.AutoSize = true;
            this.activationIdPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.activationIdPanel.Controls.Add(this.activationIdTextBox);
            this.activationIdPanel.Location = new System.Drawing.Point(12, 122);
            this.activationIdPanel.Name = Assets.ResourceKeys.BL();
            this.activationIdPanel.Size = new System.Drawing.Size(208, 24);
            this.activationIdPanel.TabIndex = 19;
            this.activationIdPanel.Paint += new PaintEventHandler(this.ActivationIdPanel_Paint);

            this.activationIdTextBox.BorderStyle = BorderStyle.None;
            this.activationIdTextBox.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.activationIdTextBox.Location = new System.Drawing.Point(4, 2);
            this.activationIdTextBox.Margin = new Padding(4, 2, 1, 2);
            this.activationIdTextBox.MinimumSize = new System.Drawing.Size(180, 20);
            this.activationIdTextBox.Name = Assets.ResourceKeys.Bl();
            this.activationIdTextBox.ScrollBars = ScrollBars.Horizontal;
            this.activationIdTextBox.Size = new System.Drawing.Size(203, 20);
            this.activationIdTextBox.TabIndex = 17;
            this.activationIdTextBox.TextChanged += new System.EventHandler(this.ActivationIdTextBox_TextChanged);

            this.activationIdLabel.AutoSize = true;
            this.activationIdLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.activationIdLabel.Location = new System.Drawing.Point(12, 90);
            this.activationIdLabel.Name = Assets.ResourceKeys.BM();
            this.activationIdLabel.Size = new System.Drawing.Size(99, 20);
            this.activationIdLabel.TabIndex = 22;
            this.activationIdLabel.Text = Assets.ResourceKeys.Bm();

            this.invalidIdLabel.AutoSize = true;
            this.invalidIdLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.invalidIdLabel.ForeColor = System.Drawing.Color.FromArgb(220, 10, 10);
            this.invalidIdLabel.Location = new System.Drawing.Point(12, 149);
            this.invalidIdLabel.Name = Assets.ResourceKeys.BN();
            this.invalidIdLabel.Size = new System.Drawing.Size(421, 15);
            this.invalidIdLabel.TabIndex = 23;
            this.invalidIdLabel.Text = Assets.ResourceKeys.Bn();
            this.invalidIdLabel.Visible = false;

            this.instructionsLabel.AutoSize = true;
            this.instructionsLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.instructionsLabel.Location = new System.Drawing.Point(12, 65);
            this.instructionsLabel.Name = Assets.ResourceKeys.BO();
            this.instructionsLabel.Size = new System.Drawing.Size(203, 16);
            this.instructionsLabel.TabIndex = 24;
            this.instructionsLabel.Text = Assets.ResourceKeys.Bo();

            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(61, 205, 88);
            this.titleLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Bold, GraphicsUnit.Point);
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Location = new System.Drawing.Point(-2, -1);
            this.titleLabel.Name = Assets.ResourceKeys.BP();
            this.titleLabel.Padding = new Padding(10, 0, 0, 0);
            this.titleLabel.Size = new System.Drawing.Size(489, 50);
            this.titleLabel.TabIndex = 25;
            this.titleLabel.Text = Assets.ResourceKeys.Bp();
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.noteLabel.AutoSize = true;
            this.noteLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.noteLabel.Location = new System.Drawing.Point(34, 176);
            this.noteLabel.Name = Assets.ResourceKeys.BQ();
            this.noteLabel.Size = new System.Drawing.Size(411, 32);
            this.noteLabel.TabIndex = 27;
            this.noteLabel.Text = Assets.ResourceKeys.Bq();

            this.activateButton.BackColor = System.Drawing.Color.FromArgb(61, 205, 88);
            this.activateButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(61, 205, 88);
            this.activateButton.FlatStyle = FlatStyle.Flat;
            this.activateButton.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.activateButton.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.activateButton.Location = new System.Drawing.Point(317, 225);
            this.activateButton.Margin = new Padding(1);
            this.activateButton.Name = Assets.ResourceKeys.BR();
            this.activateButton.Size = new System.Drawing.Size(157, 42);
            this.activateButton.TabIndex = 28;
            this.activateButton.Text = Assets.ResourceKeys.Br();
            this.activateButton.UseVisualStyleBackColor = false;
            this.activateButton.Click += new System.EventHandler(this.ActivateButton_Click);

            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(66, 180, 230);
            this.cancelButton.FlatAppearance.BorderSize = 2;
            this.cancelButton.FlatStyle = FlatStyle.Flat;
            this.cancelButton.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(66, 180, 230);
            this.cancelButton.Location = new System.Drawing.Point(227, 225);
            this.cancelButton.Name = Assets.ResourceKeys.BS();
            this.cancelButton.Size = new System.Drawing.Size(75, 42);
            this.cancelButton.TabIndex = 29;
            this.cancelButton.Text = Assets.ResourceKeys.Bs();
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);

            this.syncButton.BackColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.syncButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.syncButton.FlatStyle = FlatStyle.Flat;
            this.syncButton.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.syncButton.ForeColor = System.Drawing.Color.White;
            this.syncButton.Location = new System.Drawing.Point(12, 226);
            this.syncButton.Name = Assets.ResourceKeys.BT();
            this.syncButton.Size = new System.Drawing.Size(133, 41);
            this.syncButton.TabIndex = 30;
            this.syncButton.Text = Strings.Text027();
            this.syncButton.UseVisualStyleBackColor = false;
            this.syncButton.Click += new System.EventHandler(this.SyncButton_Click);

            this.infoPictureBox.Image = new ImageResources().Image01;
            this.infoPictureBox.Location = new System.Drawing.Point(12, 176);
            this.infoPictureBox.Name = Assets.ResourceKeys.BD();
            this.infoPictureBox.Size = new System.Drawing.Size(25, 25);
            this.infoPictureBox.TabIndex = 31;
            this.infoPictureBox.TabStop = false;

            this.activateSpinner.BackColor = System.Drawing.Color.Transparent;
            this.activateSpinner.Image = new ImageResources().Image04;
            this.activateSpinner.Location = new System.Drawing.Point(367, 225);
            this.activateSpinner.Name = Assets.ResourceKeys.Bt();
            this.activateSpinner.Size = new System.Drawing.Size(48, 48);
            this.activateSpinner.TabIndex = 32;
            this.activateSpinner.TabStop = false;
            this.activateSpinner.Visible = false;

            this.activateWorker.WorkerSupportsCancellation = true;
            this.activateWorker.DoWork += new DoWorkEventHandler(this.ActivateWorker_DoWork);
            this.activateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ActivateWorker_RunWorkerCompleted);

            this.syncSpinner.BackColor = System.Drawing.Color.Transparent;
            this.syncSpinner.Image = new ImageResources().Image04;
            this.syncSpinner.Location = new System.Drawing.Point(53, 225);
            this.syncSpinner.Name = Assets.ResourceKeys.BU();
            this.syncSpinner.Size = new System.Drawing.Size(48, 48);
            this.syncSpinner.TabIndex = 33;
            this.syncSpinner.TabStop = false;
            this.syncSpinner.Visible = false;

            this.syncWorker.WorkerSupportsCancellation = true;
            this.syncWorker.DoWork += new DoWorkEventHandler(this.SyncWorker_DoWork);
            this.syncWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SyncWorker_RunWorkerCompleted);

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(486, 278);
            this.Controls.Add(this.syncSpinner);
            this.Controls.Add(this.activateSpinner);
            this.Controls.Add(this.infoPictureBox);
            this.Controls.Add(this.syncButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.invalidIdLabel);
            this.Controls.Add(this.activationIdPanel);
            this.Controls.Add(this.activationIdLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Assets.ResourceKeys.Bu();
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.activationIdPanel.ResumeLayout(false);
            this.activationIdPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activateSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncSpinner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
