/*
 * Shows a summary after licenses were activated or synced. The title carries the device count, and
 * up to three labels give how many devices are licensed, unlicensed or mismatched. The constructor
 * counts once over the shared device list, with each count walking the whole list again, and shows
 * a label only for a non-zero count. The buttons close the dialog with Yes or No, and No first
 * asks the main form to switch to its scan view.
 */
namespace App
{
    using global::App;

    using global::SecureRENVOFENSystemTool.src;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class ScanResultForm : Form
    {
        private MainForm mainForm;

        private List<RenvofenDevice> devices;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button scanButton;
        private System.Windows.Forms.Button continueButton;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label licensedLabel;
        private System.Windows.Forms.Label unlicensedLabel;
        private System.Windows.Forms.Label mismatchedLabel;

        /// <summary>
        /// Builds the controls only. mainForm stays null, so the scan button just closes the
        /// dialog.
        /// </summary>
        public ScanResultForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The title reads devices.Count, so this path needs a non-null list. Example: five devices
        /// with three licensed, two unlicensed and none mismatched show the first two labels and
        /// leave the third hidden.
        /// </summary>
        public ScanResultForm(MainForm mainForm, List<RenvofenDevice> devices)
        {
            this.mainForm = mainForm;
            this.devices = devices;

            this.InitializeComponent();

            this.titleLabel.Text = string.Format(CultureInfo.CurrentCulture, Strings.Text016(), devices.Count);

            int licensedCount = this.CountLicensed();
            int unlicensedCount = this.CountUnlicensed();
            int mismatchedCount = this.CountMismatched();

            if (licensedCount > 0)
            {
                this.licensedLabel.Text = string.Format(CultureInfo.CurrentCulture, Strings.Text092(), licensedCount);
                this.licensedLabel.Show();
            }

            if (unlicensedCount > 0)
            {
                this.unlicensedLabel.Text = string.Format(CultureInfo.CurrentCulture, Strings.Text093(), unlicensedCount);
                this.unlicensedLabel.Show();
            }

            if (mismatchedCount > 0)
            {
                this.mismatchedLabel.Text = string.Format(CultureInfo.CurrentCulture, Strings.Text094(), mismatchedCount);
                this.mismatchedLabel.Show();
            }
        }

        /// <summary>
        /// A null list gives zero, as in the two counts below.
        /// </summary>
        private int CountLicensed()
        {
            int count = 0;

            if (this.devices != null)
            {
                foreach (RenvofenDevice device in this.devices)
                {
                    if (device.IsLicensed())
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Mismatched devices are excluded, so a device that is not licensed but mismatched is
        /// counted only by CountMismatched.
        /// </summary>
        private int CountUnlicensed()
        {
            int count = 0;

            if (this.devices != null)
            {
                foreach (RenvofenDevice device in this.devices)
                {
                    if (!device.IsLicensed() && !device.HasMismatchedLicense)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        private int CountMismatched()
        {
            int count = 0;

            if (this.devices != null)
            {
                foreach (RenvofenDevice device in this.devices)
                {
                    if (device.HasMismatchedLicense)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// The main form switches views while this dialog is still open, then the dialog closes and
        /// its caller sees No rather than Yes.
        /// </summary>
        private void ScanButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.mainForm?.ShowScanView();
            this.Close();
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
        /// The three count labels are created hidden, and the constructor reveals only those with a
        /// non-zero count.
        /// </summary>
        private void InitializeComponent()
        {
            this.scanButton = new System.Windows.Forms.Button();
            this.continueButton = new System.Windows.Forms.Button();
            this.titleLabel = new System.Windows.Forms.Label();
            this.licensedLabel = new System.Windows.Forms.Label();
            this.unlicensedLabel = new System.Windows.Forms.Label();
            this.mismatchedLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.scanButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(66, 180, 230);
            this.scanButton.FlatAppearance.BorderSize = 2;
            this.scanButton.FlatStyle = FlatStyle.Flat;
            this.scanButton.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.scanButton.ForeColor = System.Drawing.Color.FromArgb(66, 180, 230);
            this.scanButton.Location = new System.Drawing.Point(272, 216);
            this.scanButton.Name = Assets.ResourceKeys.BF();
            this.scanButton.Size = new System.Drawing.Size(144, 42);
            this.scanButton.TabIndex = 14;
            this.scanButton.Text = Assets.ResourceKeys.Bf();
            this.scanButton.UseVisualStyleBackColor = true;
            this.scanButton.Click += new System.EventHandler(this.ScanButton_Click);

            this.continueButton.BackColor = System.Drawing.Color.FromArgb(61, 205, 88);
            this.continueButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(61, 205, 88);
            this.continueButton.FlatStyle = FlatStyle.Flat;
            this.continueButton.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.continueButton.ForeColor = System.Drawing.Color.White;
            this.continueButton.Location = new System.Drawing.Point(422, 216);
            this.continueButton.Name = Assets.ResourceKeys.BG();
            this.continueButton.Size = new System.Drawing.Size(108, 41);
            this.continueButton.TabIndex = 13;
            this.continueButton.Text = Assets.ResourceKeys.Bg();
            this.continueButton.UseVisualStyleBackColor = false;
            this.continueButton.Click += new System.EventHandler(this.ContinueButton_Click);

            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(61, 205, 88);
            this.titleLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Bold, GraphicsUnit.Point);
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Location = new System.Drawing.Point(-2, 0);
            this.titleLabel.Name = Assets.ResourceKeys.aH();
            this.titleLabel.Padding = new Padding(4, 0, 0, 0);
            this.titleLabel.Size = new System.Drawing.Size(545, 48);
            this.titleLabel.TabIndex = 15;
            this.titleLabel.Text = Assets.ResourceKeys.BH();
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.licensedLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.licensedLabel.Location = new System.Drawing.Point(23, 75);
            this.licensedLabel.Name = Assets.ResourceKeys.Bh();
            this.licensedLabel.Size = new System.Drawing.Size(498, 57);
            this.licensedLabel.TabIndex = 16;
            this.licensedLabel.Text = Assets.ResourceKeys.BI();
            this.licensedLabel.Visible = false;

            this.unlicensedLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.unlicensedLabel.Location = new System.Drawing.Point(23, 106);
            this.unlicensedLabel.Name = Assets.ResourceKeys.Bi();
            this.unlicensedLabel.Size = new System.Drawing.Size(498, 57);
            this.unlicensedLabel.TabIndex = 17;
            this.unlicensedLabel.Text = Assets.ResourceKeys.BJ();
            this.unlicensedLabel.Visible = false;

            this.mismatchedLabel.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.mismatchedLabel.Location = new System.Drawing.Point(23, 155);
            this.mismatchedLabel.Name = Assets.ResourceKeys.Bj();
            this.mismatchedLabel.Size = new System.Drawing.Size(500, 58);
            this.mismatchedLabel.TabIndex = 18;
            this.mismatchedLabel.Text = Assets.ResourceKeys.BK();
            this.mismatchedLabel.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(542, 268);
            this.Controls.Add(this.mismatchedLabel);
            this.Controls.Add(this.unlicensedLabel);
            this.Controls.Add(this.licensedLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.scanButton);
            this.Controls.Add(this.continueButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Assets.ResourceKeys.Bk();
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
