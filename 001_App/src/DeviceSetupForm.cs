/*
 * Builds an RenvofenDevice from the entered address, protocol, port, user name and password, and hands
 * it to the owning MainForm. On OK, each field is checked on its own and each failure sets a bit
 * in validationResult. The four panel Paint handlers read those bits, so validation has to finish
 * before the panels are refreshed. When every check passes, the device is queried with
 * MainForm.FetchDeviceInfo and then committed, and each outcome is shown in label_Instruction2 and
 * logged through the owner's status logger. The protocol radio buttons overwrite the port box with
 * that protocol's default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Assets;

namespace App
{
    //
    // Form for adding device
    //
	public class DeviceSetupForm : Form
	{
		/// <summary>
		/// Replaced on every OK click, so after a failed attempt it holds only the fields that
		/// passed their checks.
		/// </summary>
		private RenvofenDevice device;

		/// <summary>
		/// True only while the device is fetched and committed; an OK click that arrives while it
		/// is set returns early.
		/// </summary>
		private bool isBusy;

		/// <summary>
		/// Non-null only while the scan dialog is open, so Dispose can release it if the form is
		/// torn down meanwhile.
		/// </summary>
		private DeviceScanForm scanForm;

		/// <summary>
		/// Bit set of the fields that failed on the last OK click, where None means all four
		/// passed; the Paint handlers choose border colours from it.
		/// </summary>
		private InputValidator.ValidationKinds validationResult;

		private IContainer components;

		private Label label_Address;

		private Label label_Port;

		private Label label_UserName;

		private TextBox textBox_UserName;

		private TextBox textBox_Password;

		private Label label_Password;

		private Button button_Ok;

		private Label label_Protocol;

		private RadioButton radioButton_FTP;

		private RadioButton radioButton_SCP;

		private Label label_Title;

		private Button button_Scan;

		private Label label_Required1;

		private Label label_Required2;

		private Label label_Required3;

		private Label label_Required4;

		private Label label_Instruction2;

		private Label label_Instruction1;

		private Panel panel_Address;

		private TextBox textBox_Address;

		private Panel panel_UserName;

		private Panel panel_Password;

		private Panel panel_Port;

		private TextBox textBox_Port;

		private ToolTip toolTip_Main;

		public RenvofenDevice Device
		{
			get
			{
				return device;
			}
			set
			{
				device = value;
			}
		}

		//
		// Constructor 1
		//
		public DeviceSetupForm()
		{
			InitializeComponent();
		}

		//
		// Constructor 2
		//
		public DeviceSetupForm(bool showScanButton)
		{
			InitializeComponent();
			// showScanButton decides whether the scan button is shown; the parameterless constructor leaves
			// it hidden as InitializeComponent sets it.
			button_Scan.Visible = showScanButton;
		}

		//
		// Setting language
		//
		private void DeviceSetupForm_Load(object sender, EventArgs e)
		{
			toolTip_Main.SetToolTip(textBox_Address, Strings.Text120());
			toolTip_Main.SetToolTip(radioButton_FTP, Strings.Text111());
			toolTip_Main.SetToolTip(radioButton_SCP, Strings.Text112());
			toolTip_Main.SetToolTip(textBox_Port, Strings.Text122());
			toolTip_Main.SetToolTip(textBox_UserName, Strings.Text123());
			toolTip_Main.SetToolTip(textBox_Password, Strings.Text121());
			toolTip_Main.SetToolTip(button_Scan, Strings.Text011());
			toolTip_Main.SetToolTip(button_Ok, Strings.Text006());
			label_Instruction2.Text = Strings.Text036();
		}

		//
		// When the submit button is clicked
		//
		private void button_Ok_Click(object x, EventArgs e)
		{
            // The cast throws InvalidCastException if the owner is any other form type.
            MainForm formMain = (MainForm)Owner;

			Device = new RenvofenDevice();
			// Cleared first so border flags from an earlier attempt do not carry over.
			validationResult = InputValidator.ValidationKinds.None;

			if (isBusy)
			{
				return;
			}

			// Repaints the borders with the cleared flags, turning earlier red borders back to
			// normal before the new checks.
			panel_Address.Refresh();
			panel_Port.Refresh();
			panel_UserName.Refresh();
			panel_Password.Refresh();

			// Every field is checked even after one fails, so all bad fields are flagged in one
			// pass.
			if (InputValidator.IsValidHost(textBox_Address.Text))
			{
				Device.Address = textBox_Address.Text;
			}
			else
			{
				Bits.BitFlags.AddFlags(ref validationResult, InputValidator.ValidationKinds.Host);
			}

			Device.Protocol = (radioButton_FTP.Checked ? AppConstants.AccessProtocol.ProtocolFTP : AppConstants.AccessProtocol.ProtocolSFTP);

			if (InputValidator.IsValidPort(textBox_Port.Text))
			{
				// Parsed with the current culture, the same culture the radio button handlers use
				// to write the default port.
				Device.Port = Convert.ToInt32(textBox_Port.Text, CultureInfo.CurrentCulture);
			}
			else
			{
				Bits.BitFlags.AddFlags(ref validationResult, InputValidator.ValidationKinds.Text);
			}

			if (InputValidator.IsNonEmpty(textBox_UserName.Text))
			{
				Device.UserName = textBox_UserName.Text;
			}
			else
			{
				Bits.BitFlags.AddFlags(ref validationResult, InputValidator.ValidationKinds.Count);
			}

			if (InputValidator.IsNonEmpty(textBox_Password.Text))
			{
				// Only DPAPI-protected bytes are kept, bound to the current Windows user. Reading
				// them back needs that same user and AppConstants.ProtectionEntropy.
				Device.UserPassword = ProtectedData.Protect(Encoding.UTF8.GetBytes(textBox_Password.Text), AppConstants.ProtectionEntropy, DataProtectionScope.CurrentUser);
			}
			else
			{
				Bits.BitFlags.AddFlags(ref validationResult, InputValidator.ValidationKinds.Extended);
			}

			if (validationResult == InputValidator.ValidationKinds.None)
			{
				// The busy styling and tooltip last through the fetch and commit, and are restored
				// after both outcomes below.
				isBusy = true;
				button_Ok.BackColor = ThemeColors.Color01;
				toolTip_Main.SetToolTip(button_Ok, Strings.Text005());
				label_Instruction2.ForeColor = ThemeColors.Color13;
				label_Instruction2.Text = Strings.Text110();
                
				if (MainForm.FetchDeviceInfo(Device))
				{
					label_Instruction2.Text = Strings.Text035();
                    // The message is picked by index from the owner's message list, with
                    // Device.Address as its format argument.
                    formMain.GetStatusLogger().Log(formMain.GetMessages().Checks()[10], Device.Address);
					// Only Success, DuplicateDevice and IncorrectPlatform are handled. Any other
					// value leaves the success text on screen and logs nothing more.
					AppConstants.DeviceCommitError commitError = formMain.CommitDevice(Device);
					if (commitError == AppConstants.DeviceCommitError.Success)
					{
                        formMain.GetStatusLogger().Log(formMain.GetMessages().Checks()[7], Device.Address);
					}
					else if (commitError == AppConstants.DeviceCommitError.DuplicateDevice)
					{
						label_Instruction2.ForeColor = ThemeColors.Color10;
						label_Instruction2.Text = Strings.Text031();
                        formMain.GetStatusLogger().Log(formMain.GetMessages().Checks()[41], Device.Address);
					}
					else if (commitError == AppConstants.DeviceCommitError.IncorrectPlatform)
					{
						label_Instruction2.ForeColor = ThemeColors.Color10;
						label_Instruction2.Text = Strings.Text032();
                        formMain.GetStatusLogger().Log(formMain.GetMessages().Checks()[46], Device.Address);
					}
				}
				else
				{
					label_Instruction2.ForeColor = ThemeColors.Color10;
					label_Instruction2.Text = Strings.Text034();
                    formMain.GetStatusLogger().Log(formMain.GetMessages().Checks()[11], Device.Address);
				}
				isBusy = false;
				button_Ok.BackColor = ThemeColors.Color04;
				toolTip_Main.SetToolTip(button_Ok, Strings.Text006());
			}
			else
			{
				// Refreshing the panels makes the Paint handlers draw failure borders around the
				// flagged fields.
				label_Instruction2.ForeColor = ThemeColors.Color10;
				label_Instruction2.Text = Strings.Text105();
				panel_Address.Refresh();
				panel_Port.Refresh();
				panel_UserName.Refresh();
				panel_Password.Refresh();
			}
		}

		//
		// Setting port
		//
		private void radioButton_FTP_CheckedChanged(object x, EventArgs e)
		{
			if (x is RadioButton && ((RadioButton)x).Checked)
			{
				// 21 is the well-known FTP port. Unchecking the other button also raises
				// CheckedChanged, so the Checked test keeps only the newly selected button's
				// default, and any port the user typed is overwritten.
				textBox_Port.Text = 21.ToString(CultureInfo.CurrentCulture);
			}
		}

		//
		// Setting port
		//
		private void radioButton_SCP_CheckedChanged(object x, EventArgs e)
		{
			if (x is RadioButton && ((RadioButton)x).Checked)
			{
				// 22 is the SSH port that SCP uses. InitializeComponent checks SCP before
				// attaching this handler, so the starting port text comes from the designer.
				textBox_Port.Text = 22.ToString(CultureInfo.CurrentCulture);
			}
		}

		//
		// Open ScanDevice form
		//
		private void button_Scan_Click(object x, EventArgs e)
		{
			// Shown modally under this form's Owner, then disposed and cleared so Dispose does not
			// release it a second time.
			scanForm = new DeviceScanForm();
			scanForm.ShowDialog(Owner);
			scanForm.Dispose();
			scanForm = null;
		}

		//
		// Setting border for the textbox according to the input check
		//
		private void panel_Address_Paint(object x, PaintEventArgs e)
		{
			// The Host bit selects Color10 for the border; otherwise Color13 is drawn.
			if (Bits.BitFlags.HasFlags(validationResult, InputValidator.ValidationKinds.Host))
			{
				ControlPaint.DrawBorder(e.Graphics, panel_Address.ClientRectangle, ThemeColors.Color10, ButtonBorderStyle.Solid);
			}
			else
			{
				ControlPaint.DrawBorder(e.Graphics, panel_Address.ClientRectangle, ThemeColors.Color13, ButtonBorderStyle.Solid);
			}
		}

		//
		// Setting border for the textbox according to the input check
		//
		private void panel_Port_Paint(object x, PaintEventArgs e)
		{
			// The port field is flagged by the Text bit.
			if (Bits.BitFlags.HasFlags(validationResult, InputValidator.ValidationKinds.Text))
			{
				ControlPaint.DrawBorder(e.Graphics, panel_Port.ClientRectangle, ThemeColors.Color10, ButtonBorderStyle.Solid);
			}
			else
			{
				ControlPaint.DrawBorder(e.Graphics, panel_Port.ClientRectangle, ThemeColors.Color13, ButtonBorderStyle.Solid);
			}
		}

		//
		// Setting border for the textbox according to the input check
		//
		private void panel_UserName_Paint(object x, PaintEventArgs e)
		{
			// The user name field is flagged by the Count bit.
			if (Bits.BitFlags.HasFlags(validationResult, InputValidator.ValidationKinds.Count))
			{
				ControlPaint.DrawBorder(e.Graphics, panel_UserName.ClientRectangle, ThemeColors.Color10, ButtonBorderStyle.Solid);
			}
			else
			{
				ControlPaint.DrawBorder(e.Graphics, panel_UserName.ClientRectangle, ThemeColors.Color13, ButtonBorderStyle.Solid);
			}
		}

		//
		// Setting border for the textbox according to the input check
		//
		private void panel_Password_Paint(object x, PaintEventArgs e)
		{
			// The password field is flagged by the Extended bit.
			if (Bits.BitFlags.HasFlags(validationResult, InputValidator.ValidationKinds.Extended))
			{
				ControlPaint.DrawBorder(e.Graphics, panel_Password.ClientRectangle, ThemeColors.Color10, ButtonBorderStyle.Solid);
			}
			else
			{
				ControlPaint.DrawBorder(e.Graphics, panel_Password.ClientRectangle, ThemeColors.Color13, ButtonBorderStyle.Solid);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				// Disposed only when components is non-null, along with the designer's container.
				scanForm?.Dispose();
			}

			base.Dispose(disposing);
		}

		//
		// Initial setup for visual component
		//
		private void InitializeComponent()
		{
			components = new Container();
			label_Address = new Label();
			label_Port = new Label();
			label_UserName = new Label();
			textBox_UserName = new TextBox();
			textBox_Password = new TextBox();
			label_Password = new Label();
			button_Ok = new Button();
			label_Protocol = new Label();
			radioButton_FTP = new RadioButton();
			radioButton_SCP = new RadioButton();
			label_Title = new Label();
			button_Scan = new Button();
			label_Required1 = new Label();
			label_Required2 = new Label();
			label_Required3 = new Label();
			label_Required4 = new Label();
			label_Instruction2 = new Label();
			label_Instruction1 = new Label();
			panel_Address = new Panel();
			textBox_Address = new TextBox();
			panel_UserName = new Panel();
			panel_Password = new Panel();
			panel_Port = new Panel();
			textBox_Port = new TextBox();
			toolTip_Main = new ToolTip(components);
			panel_Address.SuspendLayout();
			panel_UserName.SuspendLayout();
			panel_Password.SuspendLayout();
			panel_Port.SuspendLayout();
			SuspendLayout();
			label_Address.AutoSize = true;
			label_Address.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Address.ImageAlign = ContentAlignment.MiddleRight;
			label_Address.Location = new Point(17, 114);
			label_Address.Name = ResourceKeys.Z();
			label_Address.Size = new Size(44, 18);
			label_Address.TabIndex = 0;
			label_Address.Text = ResourceKeys.z();
			label_Address.TextAlign = ContentAlignment.MiddleLeft;
			label_Port.AutoSize = true;
			label_Port.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Port.ImageAlign = ContentAlignment.MiddleRight;
			label_Port.Location = new Point(201, 185);
			label_Port.Name = ResourceKeys.aA();
			label_Port.Size = new Size(40, 18);
			label_Port.TabIndex = 6;
			label_Port.Text = ResourceKeys.aa();
			label_Port.TextAlign = ContentAlignment.MiddleRight;
			label_UserName.AutoSize = true;
			label_UserName.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_UserName.ImageAlign = ContentAlignment.MiddleRight;
			label_UserName.Location = new Point(17, 249);
			label_UserName.Name = ResourceKeys.aB();
			label_UserName.Size = new Size(93, 18);
			label_UserName.TabIndex = 9;
			label_UserName.Text = ResourceKeys.ab();
			label_UserName.TextAlign = ContentAlignment.MiddleRight;
			textBox_UserName.BorderStyle = BorderStyle.None;
			textBox_UserName.Font = new Font(ResourceKeys.W(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			textBox_UserName.Location = new Point(4, 3);
			textBox_UserName.MaxLength = 64;
			textBox_UserName.Name = ResourceKeys.aC();
			textBox_UserName.Size = new Size(403, 19);
			textBox_UserName.TabIndex = 0;
			textBox_Password.BorderStyle = BorderStyle.None;
			textBox_Password.Font = new Font(ResourceKeys.W(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			textBox_Password.Location = new Point(4, 3);
			textBox_Password.MaxLength = 64;
			textBox_Password.Name = ResourceKeys.ac();
			textBox_Password.PasswordChar = '*';
			textBox_Password.Size = new Size(403, 19);
			textBox_Password.TabIndex = 0;
			label_Password.AutoSize = true;
			label_Password.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Password.ImageAlign = ContentAlignment.MiddleRight;
			label_Password.Location = new Point(17, 320);
			label_Password.Name = ResourceKeys.aD();
			label_Password.Size = new Size(83, 18);
			label_Password.TabIndex = 12;
			label_Password.Text = ResourceKeys.ad();
			label_Password.TextAlign = ContentAlignment.MiddleRight;
			button_Ok.BackColor = Color.FromArgb(61, 205, 88);
			button_Ok.FlatStyle = FlatStyle.Flat;
			button_Ok.Font = new Font(ResourceKeys.W(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			button_Ok.ForeColor = Color.White;
			button_Ok.Location = new Point(276, 410);
			button_Ok.Name = ResourceKeys.aE();
			button_Ok.Size = new Size(159, 41);
			button_Ok.TabIndex = 16;
			button_Ok.Text = ResourceKeys.ae();
			button_Ok.UseVisualStyleBackColor = false;
			button_Ok.Click += new EventHandler(button_Ok_Click);
			label_Protocol.AutoSize = true;
			label_Protocol.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Protocol.ImageAlign = ContentAlignment.MiddleRight;
			label_Protocol.Location = new Point(17, 186);
			label_Protocol.Name = ResourceKeys.aF();
			label_Protocol.Size = new Size(73, 18);
			label_Protocol.TabIndex = 3;
			label_Protocol.Text = ResourceKeys.af();
			label_Protocol.TextAlign = ContentAlignment.MiddleRight;
			radioButton_FTP.AutoSize = true;
			radioButton_FTP.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			radioButton_FTP.Location = new Point(20, 210);
			radioButton_FTP.Name = ResourceKeys.aG();
			radioButton_FTP.Size = new Size(57, 22);
			radioButton_FTP.TabIndex = 4;
			radioButton_FTP.TabStop = true;
			radioButton_FTP.Text = ResourceKeys.V();
			radioButton_FTP.UseVisualStyleBackColor = true;
			radioButton_FTP.CheckedChanged += new EventHandler(radioButton_FTP_CheckedChanged);
			radioButton_SCP.AutoSize = true;
			radioButton_SCP.Checked = true;
			radioButton_SCP.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			radioButton_SCP.Location = new Point(79, 210);
			radioButton_SCP.Name = ResourceKeys.ag();
			radioButton_SCP.Size = new Size(60, 22);
			radioButton_SCP.TabIndex = 5;
			radioButton_SCP.TabStop = true;
			radioButton_SCP.Text = ResourceKeys.v();
			radioButton_SCP.UseVisualStyleBackColor = true;
			radioButton_SCP.CheckedChanged += new EventHandler(radioButton_SCP_CheckedChanged);
			label_Title.BackColor = Color.FromArgb(61, 205, 88);
			label_Title.Font = new Font(ResourceKeys.W(), 12f, FontStyle.Bold, GraphicsUnit.Point);
			label_Title.ForeColor = Color.White;
			label_Title.Location = new Point(0, -3);
			label_Title.Name = ResourceKeys.aH();
			label_Title.Padding = new Padding(4, 0, 0, 0);
			label_Title.Size = new Size(447, 50);
			label_Title.TabIndex = 11;
			label_Title.Text = ResourceKeys.ah();
			label_Title.TextAlign = ContentAlignment.MiddleLeft;
			button_Scan.FlatAppearance.BorderColor = Color.FromArgb(66, 180, 230);
			button_Scan.FlatAppearance.BorderSize = 2;
			button_Scan.FlatStyle = FlatStyle.Flat;
			button_Scan.Font = new Font(ResourceKeys.W(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			button_Scan.ForeColor = Color.FromArgb(66, 180, 230);
			button_Scan.Location = new Point(102, 409);
			button_Scan.Name = ResourceKeys.aI();
			button_Scan.Size = new Size(158, 42);
			button_Scan.TabIndex = 15;
			button_Scan.Text = ResourceKeys.ai();
			button_Scan.UseVisualStyleBackColor = true;
			button_Scan.Visible = false;
			button_Scan.Click += new EventHandler(button_Scan_Click);
			label_Required1.Font = new Font(ResourceKeys.aJ(), 14.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Required1.ForeColor = Color.FromArgb(177, 0, 67);
			label_Required1.ImageAlign = ContentAlignment.MiddleRight;
			label_Required1.Location = new Point(58, 113);
			label_Required1.Name = ResourceKeys.aj();
			label_Required1.Size = new Size(16, 21);
			label_Required1.TabIndex = 1;
			label_Required1.Text = ResourceKeys.aK();
			label_Required1.TextAlign = ContentAlignment.MiddleLeft;
			label_Required2.Font = new Font(ResourceKeys.aJ(), 14.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Required2.ForeColor = Color.FromArgb(177, 0, 67);
			label_Required2.ImageAlign = ContentAlignment.MiddleRight;
			label_Required2.Location = new Point(245, 185);
			label_Required2.Name = ResourceKeys.ak();
			label_Required2.Size = new Size(15, 21);
			label_Required2.TabIndex = 7;
			label_Required2.Text = ResourceKeys.aK();
			label_Required3.Font = new Font(ResourceKeys.aJ(), 14.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Required3.ForeColor = Color.FromArgb(177, 0, 67);
			label_Required3.ImageAlign = ContentAlignment.MiddleRight;
			label_Required3.Location = new Point(108, 249);
			label_Required3.Name = ResourceKeys.aL();
			label_Required3.Size = new Size(13, 21);
			label_Required3.TabIndex = 10;
			label_Required3.Text = ResourceKeys.aK();
			label_Required4.Font = new Font(ResourceKeys.aJ(), 14.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Required4.ForeColor = Color.FromArgb(177, 0, 67);
			label_Required4.ImageAlign = ContentAlignment.MiddleRight;
			label_Required4.Location = new Point(100, 320);
			label_Required4.Name = ResourceKeys.al();
			label_Required4.Size = new Size(14, 21);
			label_Required4.TabIndex = 13;
			label_Required4.Text = ResourceKeys.aK();
			label_Instruction2.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Regular, GraphicsUnit.Point);
			label_Instruction2.ForeColor = Color.Black;
			label_Instruction2.Location = new Point(17, 76);
			label_Instruction2.Name = ResourceKeys.aM();
			label_Instruction2.Size = new Size(411, 25);
			label_Instruction2.TabIndex = 17;
			label_Instruction2.TextAlign = ContentAlignment.MiddleLeft;
			label_Instruction1.AutoSize = true;
			label_Instruction1.Font = new Font(ResourceKeys.W(), 11.25f, FontStyle.Bold, GraphicsUnit.Point);
			label_Instruction1.ImageAlign = ContentAlignment.MiddleRight;
			label_Instruction1.Location = new Point(17, 56);
			label_Instruction1.Name = ResourceKeys.am();
			label_Instruction1.Size = new Size(56, 18);
			label_Instruction1.TabIndex = 18;
			label_Instruction1.Text = ResourceKeys.aN();
			label_Instruction1.TextAlign = ContentAlignment.MiddleLeft;
			panel_Address.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panel_Address.Controls.Add(textBox_Address);
			panel_Address.Location = new Point(20, 137);
			panel_Address.Name = ResourceKeys.an();
			panel_Address.Size = new Size(408, 29);
			panel_Address.TabIndex = 2;
			panel_Address.Paint += new PaintEventHandler(panel_Address_Paint);
			textBox_Address.BorderStyle = BorderStyle.None;
			textBox_Address.Font = new Font(ResourceKeys.W(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			textBox_Address.Location = new Point(4, 3);
			textBox_Address.MaxLength = 255;
			textBox_Address.Name = ResourceKeys.aO();
			textBox_Address.Size = new Size(403, 19);
			textBox_Address.TabIndex = 0;
			panel_UserName.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panel_UserName.Controls.Add(textBox_UserName);
			panel_UserName.Location = new Point(20, 272);
			panel_UserName.Name = ResourceKeys.ao();
			panel_UserName.Size = new Size(408, 29);
			panel_UserName.TabIndex = 11;
			panel_UserName.Paint += new PaintEventHandler(panel_UserName_Paint);
			panel_Password.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panel_Password.Controls.Add(textBox_Password);
			panel_Password.Location = new Point(20, 344);
			panel_Password.Name = ResourceKeys.aP();
			panel_Password.Size = new Size(408, 29);
			panel_Password.TabIndex = 14;
			panel_Password.Paint += new PaintEventHandler(panel_Password_Paint);
			panel_Port.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panel_Port.Controls.Add(textBox_Port);
			panel_Port.Location = new Point(201, 210);
			panel_Port.Name = ResourceKeys.ap();
			panel_Port.Size = new Size(89, 29);
			panel_Port.TabIndex = 8;
			panel_Port.Paint += new PaintEventHandler(panel_Port_Paint);
			textBox_Port.BorderStyle = BorderStyle.None;
			textBox_Port.Font = new Font(ResourceKeys.aJ(), 12f, FontStyle.Regular, GraphicsUnit.Point);
			textBox_Port.Location = new Point(4, 3);
			textBox_Port.MaxLength = 5;
			textBox_Port.Name = ResourceKeys.aQ();
			textBox_Port.Size = new Size(82, 22);
			textBox_Port.TabIndex = 0;
			textBox_Port.Text = ResourceKeys.aq();
			AcceptButton = button_Ok;
			AutoScaleDimensions = new SizeF(7f, 15f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(447, 463);
			Controls.Add(panel_Port);
			Controls.Add(panel_Password);
			Controls.Add(panel_UserName);
			Controls.Add(panel_Address);
			Controls.Add(label_Instruction1);
			Controls.Add(label_Instruction2);
			Controls.Add(label_Required4);
			Controls.Add(label_Required3);
			Controls.Add(label_Required2);
			Controls.Add(label_Required1);
			Controls.Add(button_Scan);
			Controls.Add(label_Title);
			Controls.Add(radioButton_SCP);
			Controls.Add(radioButton_FTP);
			Controls.Add(label_Protocol);
			Controls.Add(button_Ok);
			Controls.Add(label_Password);
			Controls.Add(label_UserName);
			Controls.Add(label_Port);
			Controls.Add(label_Address);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = ResourceKeys.aR();
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			Load += new EventHandler(DeviceSetupForm_Load);
			panel_Address.ResumeLayout(false);
			panel_Address.PerformLayout();
			panel_UserName.ResumeLayout(false);
			panel_UserName.PerformLayout();
			panel_Password.ResumeLayout(false);
			panel_Password.PerformLayout();
			panel_Port.ResumeLayout(false);
			panel_Port.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
