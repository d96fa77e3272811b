/*
 * A fixed-size About dialog that shows a logo, a description read from the form's resources and a
 * version line. The constructor builds the controls first and then fills the version label by
 * formatting Application.ProductVersion.
 */
using System.Windows.Forms;

namespace App
{
    public class AboutForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelVersion;

        public AboutForm()
        {
            InitializeComponent();

            this.labelVersion.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.Text124(), Application.ProductVersion.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.labelDescription = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();

            this.labelDescription.Font = new System.Drawing.Font(Assets.ResourceKeys.W(), 8.999998F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelDescription.Location = new System.Drawing.Point(19, 82);
            this.labelDescription.Name = Assets.ResourceKeys.w();
            this.labelDescription.Size = new System.Drawing.Size(596, 105);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = resources.GetString(Assets.ResourceKeys.X());

            this.pictureBoxLogo.Image = new ImageResources().Image05;
            this.pictureBoxLogo.Location = new System.Drawing.Point(24, -1);
            this.pictureBoxLogo.Name = Assets.ResourceKeys.x();
            this.pictureBoxLogo.Size = new System.Drawing.Size(145, 56);
            this.pictureBoxLogo.TabIndex = 2;
            this.pictureBoxLogo.TabStop = false;

            //
            // labelVersion
            //
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(19, 58);
            this.labelVersion.Name = Assets.ResourceKeys.Y();
            this.labelVersion.Size = new System.Drawing.Size(0, 15);
            this.labelVersion.TabIndex = 3;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(627, 186);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Assets.ResourceKeys.y();
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
