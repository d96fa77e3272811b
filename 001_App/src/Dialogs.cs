/*
 * Provides three modal dialogs for the main window. Each dialog is laid out in InitializeComponent
 * and then filled in by its constructor from the Strings table. A button sets DialogResult and
 * closes the dialog, and the caller reads that result from ShowDialog. ConfirmDialog asks before
 * selected cards are removed. SummaryDialog shows the counts gathered before a firmware update and
 * lets the user go on or stop. FirmwareResultDialog reports how the update ended and can switch
 * the main window back to its scan view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Assets;

namespace App
{
	public class ConfirmDialog : Form
	{
		private IContainer components;
		private Button noButton;

		private Button yesButton;
		private Label titleLabel;
		private Label messageLabel;

		public ConfirmDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A count above 1 uses the plural message formatted with the count. A count of 1, 0 or
		/// less gets the single-card message. The title is the same either way.
		/// </summary>
		public ConfirmDialog(int count)
		{
			InitializeComponent();
			if (count > 1)
			{
				titleLabel.Text = Strings.Text114();
				messageLabel.Text = string.Format(CultureInfo.CurrentCulture, Strings.Text115(), count);
			}
			else
			{
				titleLabel.Text = Strings.Text114();
				messageLabel.Text = Strings.Text113();
			}
		}

		/// <summary>
		/// RemoveSelectedDevices removes cards only on Yes. Closing the window any other way gives
		/// a result that is not Yes, so nothing is removed.
		/// </summary>
		private void yesButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
			Close();
		}

		private void noButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets designer placeholder text that the count constructor replaces.
		/// </summary>
		private void InitializeComponent()
		{
			noButton = new Button();
			yesButton = new Button();
			titleLabel = new Label();
			messageLabel = new Label();
			SuspendLayout();
			noButton.FlatAppearance.BorderColor = Color.FromArgb(66, 180, 230);
			noButton.FlatAppearance.BorderSize = 2;
			noButton.FlatStyle = FlatStyle.Flat;
			noButton.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			noButton.ForeColor = Color.FromArgb(66, 180, 230);
			noButton.Location = new Point(315, 162);
			noButton.Name = ResourceKeys.NoButtonName();
			noButton.Size = new Size(96, 42);
			noButton.TabIndex = 14;
			noButton.Text = ResourceKeys.NoButtonText();
			noButton.UseVisualStyleBackColor = true;
			noButton.Click += noButton_Click;
			yesButton.BackColor = Color.FromArgb(61, 205, 88);
			yesButton.FlatAppearance.BorderColor = Color.FromArgb(61, 205, 88);
			yesButton.FlatStyle = FlatStyle.Flat;
			yesButton.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			yesButton.ForeColor = Color.White;
			yesButton.Location = new Point(422, 163);
			yesButton.Name = ResourceKeys.YesButtonName();
			yesButton.Size = new Size(108, 41);
			yesButton.TabIndex = 13;
			yesButton.Text = ResourceKeys.YesButtonText();
			yesButton.UseVisualStyleBackColor = false;
			yesButton.Click += yesButton_Click;
			titleLabel.BackColor = Color.FromArgb(255, 209, 0);
			titleLabel.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Bold, GraphicsUnit.Point);
			titleLabel.ForeColor = Color.Black;
			titleLabel.Location = new Point(-2, 0);
			titleLabel.Name = ResourceKeys.TitleLabelName();
			titleLabel.Padding = new Padding(4, 0, 0, 0);
			titleLabel.Size = new Size(545, 48);
			titleLabel.TabIndex = 15;
			titleLabel.Text = ResourceKeys.ConfirmTitleText();
			titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			messageLabel.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			messageLabel.Location = new Point(23, 75);
			messageLabel.Name = ResourceKeys.MessageLabelName();
			messageLabel.Size = new Size(498, 57);
			messageLabel.TabIndex = 16;
			messageLabel.Text = ResourceKeys.ConfirmMessageText();
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			base.ClientSize = new Size(542, 216);
			base.Controls.Add(messageLabel);
			base.Controls.Add(titleLabel);
			base.Controls.Add(noButton);
			base.Controls.Add(yesButton);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = ResourceKeys.ConfirmDialogName();
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
	public class FirmwareResultDialog : Form
	{
		/// <summary>
		/// Null when the parameterless constructor was used. The scan button then only closes the
		/// dialog.
		/// </summary>
		private MainForm mainForm;

		private IContainer components;

		private Button closeButton;

		private Label titleLabel;

		private Label messageLabel;

		private Button scanButton;

		public FirmwareResultDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The result picks the title colours and text. firstValue and secondValue appear only in
		/// the ErrorOccurred message. UpdateFirmware passes the counts of updated and failed cards,
		/// so 3 and 2 are formatted into Text002.
		/// </summary>
		public FirmwareResultDialog(MainForm owner, AppConstants.FirmwareUpdateResult result, int firstValue, int secondValue)
		{
			InitializeComponent();
			mainForm = owner;
			switch (result)
			{
			case AppConstants.FirmwareUpdateResult.UserCancelled:
				titleLabel.BackColor = ThemeColors.Color12;
				titleLabel.ForeColor = ThemeColors.Color13;
				titleLabel.Text = Strings.Text129();
				messageLabel.Text = Strings.Text148();
				break;
			case AppConstants.FirmwareUpdateResult.ErrorOccurred:
				titleLabel.BackColor = ThemeColors.Color12;
				titleLabel.ForeColor = ThemeColors.Color13;
				titleLabel.Text = Strings.Text130();
				messageLabel.Text = string.Format(CultureInfo.CurrentCulture, Strings.Text002(), firstValue, secondValue);
				break;
			case AppConstants.FirmwareUpdateResult.Success:
				titleLabel.BackColor = ThemeColors.Color04;
				titleLabel.ForeColor = ThemeColors.Color26;
				titleLabel.Text = Strings.Text147();
				messageLabel.Text = Strings.Text146();
				break;
			}
		}

		/// <summary>
		/// Returns No but first switches the owner to its scan view. ShowOwnedDialog ignores the
		/// result.
		/// </summary>
		private void scanButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
			mainForm?.ShowScanView();
			Close();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// messageLabel gets no text here, and the constructor sets it for every result.
		/// </summary>
		private void InitializeComponent()
		{
			closeButton = new Button();
			titleLabel = new Label();
			messageLabel = new Label();
			scanButton = new Button();
			SuspendLayout();
			closeButton.BackColor = Color.FromArgb(61, 205, 88);
			closeButton.FlatAppearance.BorderColor = Color.FromArgb(61, 205, 88);
			closeButton.FlatStyle = FlatStyle.Flat;
			closeButton.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			closeButton.ForeColor = Color.White;
			closeButton.Location = new Point(435, 181);
			closeButton.Name = ResourceKeys.CloseButtonName();
			closeButton.Size = new Size(95, 41);
			closeButton.TabIndex = 13;
			closeButton.Text = ResourceKeys.CloseButtonText();
			closeButton.UseVisualStyleBackColor = false;
			closeButton.Click += closeButton_Click;
			titleLabel.BackColor = Color.FromArgb(61, 205, 88);
			titleLabel.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Bold, GraphicsUnit.Point);
			titleLabel.ForeColor = Color.White;
			titleLabel.Location = new Point(-2, 0);
			titleLabel.Name = ResourceKeys.TitleLabelName();
			titleLabel.Padding = new Padding(10, 0, 0, 0);
			titleLabel.Size = new Size(544, 48);
			titleLabel.TabIndex = 15;
			titleLabel.Text = ResourceKeys.FirmwareTitleText();
			titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			messageLabel.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			messageLabel.Location = new Point(21, 75);
			messageLabel.Name = ResourceKeys.DetailLabelName();
			messageLabel.Size = new Size(498, 77);
			messageLabel.TabIndex = 16;
			scanButton.FlatAppearance.BorderColor = Color.FromArgb(66, 180, 230);
			scanButton.FlatAppearance.BorderSize = 2;
			scanButton.FlatStyle = FlatStyle.Flat;
			scanButton.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			scanButton.ForeColor = Color.FromArgb(66, 180, 230);
			scanButton.Location = new Point(261, 180);
			scanButton.Name = ResourceKeys.ScanButtonName();
			scanButton.Size = new Size(168, 42);
			scanButton.TabIndex = 14;
			scanButton.Text = ResourceKeys.ScanButtonText();
			scanButton.UseVisualStyleBackColor = true;
			scanButton.Click += scanButton_Click;
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			base.ClientSize = new Size(542, 233);
			base.Controls.Add(messageLabel);
			base.Controls.Add(titleLabel);
			base.Controls.Add(scanButton);
			base.Controls.Add(closeButton);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = ResourceKeys.FirmwareDialogName();
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
	public class SummaryDialog : Form
	{
		private IContainer components;

		private Button noButton;

		private Button continueButton;

		private Label titleLabel;

		private Label messageLabel;

		public SummaryDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// UpdateFirmware passes unreachable, outdated, up-to-date and mismatched counts. Sections
		/// are added in the order firstCount, secondCount, thirdCount, lastCount, not in parameter
		/// order. messageLabel starts empty, because InitializeComponent gives it no text. For
		/// counts (lastCount 1, firstCount 2, secondCount 0, thirdCount 0), Text135 is formatted
		/// with 2, then a blank line and Text143 with 1 are added, then the closing text.
		/// </summary>
		public SummaryDialog(int lastCount, int firstCount, int secondCount, int thirdCount)
		{
			InitializeComponent();
			if (firstCount > 0)
			{
				if (firstCount == 1)
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text136(), firstCount);
				}
				else
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text135(), firstCount);
				}
			}
			// A section that follows earlier text gets a blank line and the follow-on wording. A
			// section that comes first gets the opening wording instead. Each case has its own
			// singular and plural string.
			if (secondCount > 0)
			{
				if (messageLabel.Text.Length > 0)
				{
					messageLabel.Text = messageLabel.Text + Environment.NewLine + Environment.NewLine;
					if (secondCount == 1)
					{
						messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text138(), secondCount);
					}
					else
					{
						messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text137(), secondCount);
					}
				}
				else if (secondCount == 1)
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text140(), secondCount);
				}
				else
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text139(), secondCount);
				}
			}
			if (thirdCount > 0)
			{
				if (messageLabel.Text.Length > 0)
				{
					messageLabel.Text = messageLabel.Text + Environment.NewLine + Environment.NewLine;
					if (thirdCount == 1)
					{
						messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text132(), thirdCount);
					}
					else
					{
						messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text131(), thirdCount);
					}
				}
				else if (thirdCount == 1)
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text134(), thirdCount);
				}
				else
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text133(), thirdCount);
				}
			}
			if (lastCount > 0)
			{
				if (messageLabel.Text.Length > 0)
				{
					messageLabel.Text = messageLabel.Text + Environment.NewLine + Environment.NewLine;
					if (lastCount == 1)
					{
						messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text143(), lastCount);
					}
					else
					{
						messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text142(), lastCount);
					}
				}
				else if (lastCount == 1)
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text145(), lastCount);
				}
				else
				{
					messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text144(), lastCount);
				}
			}
			// The closing question is always appended. If every count is zero, the message starts
			// with the two line breaks.
			messageLabel.Text = messageLabel.Text + Environment.NewLine + Environment.NewLine;
			messageLabel.Text = messageLabel.Text + string.Format(CultureInfo.CurrentCulture, Strings.Text141());
		}

		private void noButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
			Close();
		}

		/// <summary>
		/// UpdateFirmware uploads only on Yes.
		/// </summary>
		private void continueButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			noButton = new Button();
			continueButton = new Button();
			titleLabel = new Label();
			messageLabel = new Label();
			SuspendLayout();
			noButton.FlatAppearance.BorderColor = Color.FromArgb(66, 180, 230);
			noButton.FlatAppearance.BorderSize = 2;
			noButton.FlatStyle = FlatStyle.Flat;
			noButton.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			noButton.ForeColor = Color.FromArgb(66, 180, 230);
			noButton.Location = new Point(264, 409);
			noButton.Name = ResourceKeys.NoButtonName();
			noButton.Size = new Size(96, 42);
			noButton.TabIndex = 14;
			noButton.Text = ResourceKeys.NoButtonText();
			noButton.UseVisualStyleBackColor = true;
			noButton.Click += noButton_Click;
			continueButton.BackColor = Color.FromArgb(61, 205, 88);
			continueButton.FlatAppearance.BorderColor = Color.FromArgb(61, 205, 88);
			continueButton.FlatStyle = FlatStyle.Flat;
			continueButton.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			continueButton.ForeColor = Color.White;
			continueButton.Location = new Point(366, 409);
			continueButton.Name = ResourceKeys.ContinueButtonName();
			continueButton.Size = new Size(164, 41);
			continueButton.TabIndex = 13;
			continueButton.Text = ResourceKeys.ContinueButtonText();
			continueButton.UseVisualStyleBackColor = false;
			continueButton.Click += continueButton_Click;
			titleLabel.BackColor = Color.FromArgb(255, 209, 0);
			titleLabel.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Bold, GraphicsUnit.Point);
			titleLabel.ForeColor = Color.Black;
			titleLabel.Location = new Point(-2, 0);
			titleLabel.Name = ResourceKeys.TitleLabelName();
			titleLabel.Size = new Size(544, 48);
			titleLabel.TabIndex = 15;
			titleLabel.Text = ResourceKeys.SummaryTitleText();
			titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			messageLabel.Font = new Font(ResourceKeys.FontName(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			messageLabel.Location = new Point(21, 75);
			messageLabel.Name = ResourceKeys.DetailLabelName();
			messageLabel.Size = new Size(498, 304);
			messageLabel.TabIndex = 16;
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			base.ClientSize = new Size(542, 462);
			base.Controls.Add(messageLabel);
			base.Controls.Add(titleLabel);
			base.Controls.Add(noButton);
			base.Controls.Add(continueButton);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = ResourceKeys.SummaryDialogName();
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
}
