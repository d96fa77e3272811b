/*
 * Lists saved network management card entries from the device file, checks each one in the
 * background after the user confirms, and commits the restorable ones to the owning MainForm.
 * Loading fills the devices list and adds one owner-drawn row per entry. Each row's status text
 * (sub-item 5) drives the flow: it starts at the initial text, moves to checking, then to
 * restorable or failed, and the commit pass picks rows by comparing that text. Two flags guard the
 * flow: isChecking blocks a second check while the worker runs, and fixDisabled blocks committing
 * until a check finds a restorable row. The form needs a MainForm as Owner, because the commit
 * pass casts Owner to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Assets;
using SecureRENVOFENSystemTool.src;
using M = System.Drawing;
namespace App
{
    public class DeviceScanForm : Form
    {
        /// <summary>
        /// Gate for OnFixClick, which returns at once while this is true. It is set on load, when a
        /// check starts and after each commit pass, and cleared only in OnCheckCompleted when
        /// fixableCount is above zero.
        /// </summary>
        private bool fixDisabled;
        /// <summary>
        /// True from a confirmed Detect click until RunWorkerCompleted, so a click while the worker
        /// runs never starts it again.
        /// </summary>
        private bool isChecking;
        /// <summary>
        /// Number of rows reported restorable in the current check. It is reset to zero before each
        /// run and also shown in the fix button's caption.
        /// </summary>
        private int fixableCount;
        private IContainer components;
        private DeviceListView deviceListView;
        private ColumnHeader hiddenColumn;
        private ColumnHeader addressColumn;
        private ColumnHeader protocolColumn;
        private ColumnHeader portColumn;
        private ColumnHeader userNameColumn;
        private ColumnHeader statusColumn;
        private Label titleLabel;
        private Button detectButton;
        private Button fixButton;
        private BackgroundWorker checkWorker;
        private Label resultLabel;
        private PictureBox infoPictureBox;
        private Label infoLabel;
        private ToolTip toolTip;

        #region Font&Brush
        /// <summary>
        /// item font
        /// </summary>
        // ReSharper disable once SuggestVarOrType_SimpleTypes
        private M.Font itemFont;
        /// <summary>
        /// heading font
        /// </summary>
        // ReSharper disable once SuggestVarOrType_SimpleTypes
        private M.Font headerFont;
        /// <summary>
        /// font brush
        /// </summary>
        // ReSharper disable once SuggestVarOrType_SimpleTypes
        private M.SolidBrush fontBrush;
        #endregion

        /// <summary>
        /// Filled by DeviceFileReader.ParseDeviceFile on load. The worker indexes it with the same
        /// loop index that the progress handler uses as a list row index.
        /// </summary>
        private List<RenvofenDevice> devices = new();
        /// <summary>
        /// brush in odd row
        /// </summary>
        // ReSharper disable once SuggestVarOrType_SimpleTypes
        private M.SolidBrush oddRowBrush;
        /// <summary>
        /// brush in even row
        /// </summary>
        // ReSharper disable once SuggestVarOrType_SimpleTypes
        private M.SolidBrush evenRowBrush;
        /// <summary>
        /// brush in selected row
        /// </summary>
        // ReSharper disable once SuggestVarOrType_SimpleTypes
        private M.SolidBrush selectedRowBrush;
        /// <summary>
        /// confirmation dialog shown before the check
        /// </summary>
        private ConfirmDialog? confirmDialog;
        // ReSharper disable once SuggestVarOrType_SimpleTypes
        private ImageResources images = new();
        /// <summary>
        /// InitializeComponent must run first, because the two fonts below are built from
        /// deviceListView.Font, which it assigns.
        /// </summary>
        public DeviceScanForm()
        {
            InitializeComponent();
            fontBrush = new M.SolidBrush(M.Color.Black);
            itemFont = new M.Font(deviceListView.Font, M.FontStyle.Regular);
            headerFont = new M.Font(deviceListView.Font, M.FontStyle.Bold);
            oddRowBrush = new M.SolidBrush(ThemeColors.Color26);
            evenRowBrush = new M.SolidBrush(ThemeColors.Color25);
            selectedRowBrush = new M.SolidBrush(M.Color.FromArgb(100, 81, 235, 110));
        }
        /// <summary>
        /// Sets the row height to 40 and starts with the fix button greyed and disabled. It then
        /// parses the device file into devices. Rows are added only for the partial and success
        /// results, and the partial result also shows a notice in resultLabel. Any other result
        /// leaves the list empty, so a later check does nothing.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            MainForm.ApplyRowHeight(deviceListView, 40);
            toolTip.SetToolTip(detectButton, Strings.Text018());
            // do not detect for fix
            fixDisabled = true;
            fixButton.BackColor = ThemeColors.Color01;
            toolTip.SetToolTip(fixButton, Strings.Text007());

            // search .renvofen files
            switch (DeviceFileReader.ParseDeviceFile(devices, false))
            {
                case AppConstants.DeviceFileStatus.DeviceFileParsePartial:
                    resultLabel.Text = Strings.Text104();
                    resultLabel.Visible = true;
                    PopulateDeviceList();
                    break;
                case AppConstants.DeviceFileStatus.DeviceFileParseSuccess:
                    PopulateDeviceList();
                    break;
            }
        }
        /// <summary>
        /// Builds one row per device, with the device itself as Tag so the commit pass can read it
        /// back. Column 0 repeats the address but has zero width. The visible sub-items are
        /// address, protocol label (FTP or the other protocol), port in the current culture, user
        /// name, and the initial status text. The list is sorted after all rows are added.
        /// </summary>
        private void PopulateDeviceList()
        {
            //add devices to list
            if (devices.Count > 0)
            {
                foreach (var item in devices)
                {
                    ListViewItem listViewItem = new();
                    listViewItem.Tag = item;
                    listViewItem.Text = item.Address;
                    listViewItem.SubItems.Add(item.Address);
                    listViewItem.SubItems.Add(item.Protocol == AppConstants.AccessProtocol.ProtocolFTP
                        ? Strings.Text084()
                        : Strings.Text116());
                    listViewItem.SubItems.Add(item.Port.ToString(System.Globalization.CultureInfo.CurrentCulture));
                    listViewItem.SubItems.Add(item.UserName);
                    listViewItem.SubItems.Add(Strings.Text102());
                    deviceListView.Items.Add(listViewItem);
                }
                deviceListView.Sort();
            }
        }
        // ReSharper disable once InconsistentNaming
        private void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers are drawn in the bold font with the default string format, with no
            // background fill.
            e.Graphics.DrawString(e.Header?.Text, headerFont, fontBrush, e.Bounds, M.StringFormat.GenericDefault);
        }
        // ReSharper disable once InconsistentNaming
        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            int index = e.ItemIndex;
            // The fill is skipped for an index outside the item range, but text and separator are
            // still drawn.
            if (index >= 0 && index < deviceListView.Items.Count)
            {
                M.Graphics graphics = e.Graphics;
                M.SolidBrush brush;
                // Selection wins over striping. Otherwise even indices (0, 2, …) use oddRowBrush
                // and odd ones use evenRowBrush, going by the field names as they stand.
                if (e.Item?.Selected ?? false)
                {
                    brush = selectedRowBrush;
                }
                else if ((index & 1) == 0)
                {
                    brush = oddRowBrush;
                }
                else
                {
                    brush = evenRowBrush;
                }
                graphics.FillRectangle(brush, e.Bounds);
            }

            switch (e.ColumnIndex)
            {
                case 1:
                    // The address column gets a 4-pixel left inset; the other text columns start
                    // at the cell edge.
                    e.Graphics.DrawString(e.SubItem?.Text, itemFont, fontBrush, new M.Point(e.Bounds.Left + 4, e.Bounds.Top + 12), M.StringFormat.GenericDefault);
                    break;
                case 2:
                    e.Graphics.DrawString(e.SubItem?.Text, itemFont, fontBrush, new M.Point(e.Bounds.Left, e.Bounds.Top + 12), M.StringFormat.GenericDefault);
                    break;
                case 3:
                    e.Graphics.DrawString(e.SubItem?.Text, itemFont, fontBrush, new M.Point(e.Bounds.Left, e.Bounds.Top + 12), M.StringFormat.GenericDefault);
                    break;
                case 4:
                    e.Graphics.DrawString(e.SubItem?.Text, itemFont, fontBrush, new M.Point(e.Bounds.Left, e.Bounds.Top + 12), M.StringFormat.GenericDefault);
                    break;
                case 5:
                    // A restorable status gets Image02 and a failed status gets Image03, each 24×24
                    // at the cell's left edge, with the text shifted right by 24 pixels to clear
                    // it. Any other status is plain text.
                    if (e.SubItem?.Text == Strings.Text108())
                    {
                        e.Graphics.DrawImage(images.Image02, e.Bounds.Left, e.Bounds.Top + 10, 24, 24);
                        e.Graphics.DrawString(e.SubItem?.Text, itemFont, fontBrush, new M.Point(e.Bounds.Left + 24, e.Bounds.Top + 12), M.StringFormat.GenericDefault);
                    }
                    else if (e.SubItem?.Text == Strings.Text107())
                    {
                        e.Graphics.DrawImage(images.Image03, e.Bounds.Left, e.Bounds.Top + 10, 24, 24);
                        e.Graphics.DrawString(e.SubItem?.Text, itemFont, fontBrush, new M.Point(e.Bounds.Left + 24, e.Bounds.Top + 12), M.StringFormat.GenericDefault);
                    }
                    else
                    {
                        e.Graphics.DrawString(e.SubItem?.Text, itemFont, fontBrush, new M.Point(e.Bounds.Left, e.Bounds.Top + 12), M.StringFormat.GenericDefault);
                    }
                    break;
            }
            if (e.SubItem != null)
            {
                e.Graphics.DrawLine(M.Pens.LightGray, e.SubItem.Bounds.Left, e.SubItem.Bounds.Top, e.SubItem.Bounds.Right, e.SubItem.Bounds.Top);
            }
        }
        /// <summary>
        /// The confirmation dialog is created after the isChecking test. On Yes, both buttons are
        /// greyed, the fix gate is closed, the count is reset and the worker starts. The dialog is
        /// disposed after any answer.
        /// </summary>
        private void OnDetectClick(object sender, EventArgs e)
        {
            //prevent repeat clicks
            if (isChecking) { return; }
            confirmDialog = new();
            resultLabel.Visible = false;
            if (confirmDialog.ShowDialog() == DialogResult.Yes)
            {
                isChecking = true;
                detectButton.BackColor = ThemeColors.Color01;
                toolTip.SetToolTip(fixButton, Strings.Text007());
                fixDisabled = true;
                fixButton.BackColor = ThemeColors.Color01;
                fixableCount = 0;
                checkWorker.RunWorkerAsync();
            }
            confirmDialog.Dispose(); confirmDialog = null;
        }
        // ReSharper disable once InconsistentNaming
        private void OnCheckDoWork(object sender, DoWorkEventArgs e)
        {
#pragma warning disable
            MainForm owner = (MainForm)Owner;
#pragma warning restore
            for (var i = 0; i < deviceListView.Items.Count; i++)
            {
                checkWorker.ReportProgress(1, i);
                if (MainForm.FetchDeviceInfo((RenvofenDevice)deviceListView.Items[i].Tag))
                {
                    checkWorker.ReportProgress(2, i);
                }
                else
                {
                    checkWorker.ReportProgress(3, i);
                }
            }
        }
        // ReSharper disable once InconsistentNaming
        private void OnCheckCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            detectButton.Enabled = true;
            isChecking = false;
            detectButton.BackColor = ThemeColors.Color04;
            if (fixableCount > 0)
            {
                fixDisabled = false;
                fixButton.BackColor = ThemeColors.Color04;
                toolTip.SetToolTip(fixButton, Strings.Text008());
            }
        }
        // ReSharper disable once InconsistentNaming
        private void OnCheckProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (e.UserState != null)
                {
                    int index = (int)e.UserState;
                    switch (e.ProgressPercentage)
                    {
                        case 1:
                            deviceListView.BeginUpdate();
                            deviceListView.Items[index].SubItems[5].Text = Strings.Text109();
                            deviceListView.EndUpdate();
                            break;
                        case 2:
                            {
                                fixableCount++;
                                deviceListView.BeginUpdate();
                                deviceListView.Items[index].SubItems[5].Text = Strings.Text108();
                                fixButton.Text = $"{ResourceKeys.ar()}{fixableCount}{ResourceKeys.aS()}";
                                deviceListView.EndUpdate();
                                break;
                            }
                        case 3:
                            deviceListView.BeginUpdate();
                            deviceListView.Items[index].SubItems[5].Text = Strings.Text107();
                            deviceListView.EndUpdate();
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Commits every row whose status text equals the restorable text, passing the Tag device
        /// to MainForm.CommitDevice. Success, duplicate device and wrong platform each add to a
        /// counter and log one owner message (indices 5, 41 and 46) with the address. Any other
        /// result is neither counted nor logged. The pass closes the fix gate again, so committing
        /// twice needs a new check.
        /// </summary>
        private void OnFixClick(object sender, EventArgs e)
        {
#pragma warning disable
            var owner = (MainForm)Owner;
#pragma warning restore
            int fix_Success_No = 0, fix_Failed_DuplicateIP_No = 0, fix_Failed_IncorrectPlatform_No = 0;
            if (fixDisabled) { return; }
            for (int i = 0; i < deviceListView.Items.Count; i++)
            {
                if (deviceListView.Items[i].SubItems[5].Text == Strings.Text108())
                {
                    var fix_result = owner.CommitDevice((RenvofenDevice)deviceListView.Items[i].Tag);
                    switch (fix_result)
                    {
                        case AppConstants.DeviceCommitError.Success:
                            {
                                fix_Success_No++;
                                owner.GetStatusLogger().Log(owner.GetMessages().Checks()[5], ((RenvofenDevice)deviceListView.Items[i].Tag).Address);
                                break;
                            }
                        case AppConstants.DeviceCommitError.DuplicateDevice:
                            {
                                fix_Failed_DuplicateIP_No++;
                                owner.GetStatusLogger().Log(owner.GetMessages().Checks()[41], ((RenvofenDevice)deviceListView.Items[i].Tag).Address);
                                break;
                            }
                        case AppConstants.DeviceCommitError.IncorrectPlatform:
                            {
                                fix_Failed_IncorrectPlatform_No++;
                                owner.GetStatusLogger().Log(owner.GetMessages().Checks()[46], ((RenvofenDevice)deviceListView.Items[i].Tag).Address);
                                break;
                            }
                    }
                }
            }
            // The label colour shows whether anything failed; it does not depend on the success
            // count.
            if (fix_Failed_DuplicateIP_No > 0 || fix_Failed_IncorrectPlatform_No > 0)
            {
                resultLabel.ForeColor = ThemeColors.Color10;
            }
            else
            {
                resultLabel.ForeColor = ThemeColors.Color13;
            }

            resultLabel.Text = ResourceKeys.N();
            // Each line picks singular or plural resource strings by whether its count is 1. For
            // example, 2 successes and 1 duplicate give a plural success line, a singular
            // duplicate line, and a closing note chosen for a failure total of 1.
            if (fix_Success_No > 0)
            {
                resultLabel.Text += $@"{fix_Success_No}{ResourceKeys.@as()}{
                    (fix_Success_No != 1 ? ResourceKeys.aT() : ResourceKeys.N())}{ResourceKeys.at()}{
                        (fix_Success_No != 1 ? ResourceKeys.au() : ResourceKeys.aU())}{ResourceKeys.aV()}{Environment.NewLine}";
            }
            if (fix_Failed_DuplicateIP_No > 0)
            {
                resultLabel.Text += $@"{fix_Failed_DuplicateIP_No}{ResourceKeys.av()}{
                    (fix_Failed_DuplicateIP_No != 1 ? ResourceKeys.aT() : ResourceKeys.N())}{ResourceKeys.aW()}{
                        (fix_Failed_DuplicateIP_No == 1 ? ResourceKeys.aT() : ResourceKeys.N())}{Environment.NewLine}";
            }
            if (fix_Failed_IncorrectPlatform_No > 0)
            {
                resultLabel.Text += $@"{fix_Failed_IncorrectPlatform_No}{
                    ResourceKeys.av()}{
                        (fix_Failed_IncorrectPlatform_No != 1 ? ResourceKeys.aT() : ResourceKeys.N())}{ResourceKeys.at()}{
                            (fix_Failed_IncorrectPlatform_No == 1 ? ResourceKeys.aX() : ResourceKeys.aw())}{ResourceKeys.ax()}{Environment.NewLine}";
            }
            if (fix_Failed_DuplicateIP_No > 0 || fix_Failed_IncorrectPlatform_No > 0)
            {
                resultLabel.Text += ResourceKeys.aY() + (fix_Failed_DuplicateIP_No + fix_Failed_IncorrectPlatform_No == 1 ? ResourceKeys.N() : ResourceKeys.aT());
            }
            resultLabel.Visible = true;
            // Logs the success count even when it is zero.
            owner.GetStatusLogger().Log(owner.GetMessages().Checks()[3], fix_Success_No);
            fixDisabled = true;
            fixButton.BackColor = ThemeColors.Color01;
            toolTip.SetToolTip(fixButton, Strings.Text007());
        }
        // ReSharper disable once InconsistentNaming
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                itemFont.Dispose();
                headerFont.Dispose();
                fontBrush.Dispose();
                confirmDialog?.Dispose();
                oddRowBrush.Dispose();
                evenRowBrush.Dispose();
                selectedRowBrush.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls. The column order (hidden, address, protocol, port, user name,
        /// status) fixes the sub-item indices 0–5 that the drawing, progress and commit code rely
        /// on. OwnerDraw routes painting to the two draw handlers. The worker is set to report
        /// progress, which the check needs, and its three events are wired to the check handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            deviceListView = new DeviceListView();
            hiddenColumn = new ColumnHeader();
            addressColumn = new ColumnHeader();
            protocolColumn = new ColumnHeader();
            portColumn = new ColumnHeader();
            userNameColumn = new ColumnHeader();
            statusColumn = new ColumnHeader();
            titleLabel = new Label();
            detectButton = new Button();
            fixButton = new Button();
            checkWorker = new BackgroundWorker();
            resultLabel = new Label();
            infoPictureBox = new PictureBox();
            infoLabel = new Label();
            toolTip = new ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(infoPictureBox)).BeginInit();
            SuspendLayout();
            deviceListView.BorderStyle = BorderStyle.None;
            deviceListView.Columns.AddRange(new ColumnHeader[] { hiddenColumn, addressColumn, protocolColumn, portColumn, userNameColumn, statusColumn });
            deviceListView.Font = new M.Font(ResourceKeys.W(), 11.25F, M.FontStyle.Regular, M.GraphicsUnit.Point);
            deviceListView.FullRowSelect = true;
            deviceListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            deviceListView.Location = new M.Point(26, 142);
            deviceListView.Name = ResourceKeys.ay();
            deviceListView.OwnerDraw = true;
            deviceListView.Size = new M.Size(790, 296);
            deviceListView.TabIndex = 2;
            deviceListView.UseCompatibleStateImageBehavior = false;
            deviceListView.View = View.Details;
            deviceListView.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(OnDrawColumnHeader);
            deviceListView.DrawSubItem += new DrawListViewSubItemEventHandler(OnDrawSubItem);
            hiddenColumn.Text = ResourceKeys.N();
            hiddenColumn.Width = 0;
            addressColumn.Text = ResourceKeys.aZ();
            addressColumn.Width = 210;
            protocolColumn.Text = ResourceKeys.af();
            protocolColumn.Width = 100;
            portColumn.Text = ResourceKeys.aa();
            portColumn.Width = 100;
            userNameColumn.Text = ResourceKeys.ab();
            userNameColumn.Width = 180;
            statusColumn.Text = ResourceKeys.az();
            statusColumn.Width = 180;
            titleLabel.Font = new M.Font(ResourceKeys.W(), 14.25F, M.FontStyle.Regular, M.GraphicsUnit.Point);
            titleLabel.Location = new M.Point(12, 9);
            titleLabel.Name = ResourceKeys.BA();
            titleLabel.Size = new M.Size(323, 28);
            titleLabel.TabIndex = 34;
            titleLabel.Text = ResourceKeys.ai();
            detectButton.BackColor = M.Color.FromArgb(61, 205, 88);
            detectButton.FlatStyle = FlatStyle.Flat;
            detectButton.Font = new M.Font(ResourceKeys.W(), 11.25F, M.FontStyle.Regular, M.GraphicsUnit.Point);
            detectButton.ForeColor = M.Color.White;
            detectButton.Location = new M.Point(432, 61);
            detectButton.Name = ResourceKeys.Ba();
            detectButton.Size = new M.Size(183, 41);
            detectButton.TabIndex = 0;
            detectButton.Text = ResourceKeys.BB();
            detectButton.UseVisualStyleBackColor = false;
            detectButton.Click += new EventHandler(OnDetectClick);
            fixButton.BackColor = M.Color.FromArgb(61, 205, 88);
            fixButton.FlatStyle = FlatStyle.Flat;
            fixButton.Font = new M.Font(ResourceKeys.W(), 11.25F, M.FontStyle.Regular, M.GraphicsUnit.Point);
            fixButton.ForeColor = M.Color.White;
            fixButton.Location = new M.Point(633, 61);
            fixButton.Name = ResourceKeys.Bb();
            fixButton.Size = new M.Size(183, 41);
            fixButton.TabIndex = 1;
            fixButton.Text = ResourceKeys.BC();
            fixButton.UseVisualStyleBackColor = false;
            fixButton.Click += new EventHandler(OnFixClick);
            checkWorker.WorkerReportsProgress = true;
            checkWorker.WorkerSupportsCancellation = true;
            checkWorker.DoWork += new DoWorkEventHandler(OnCheckDoWork);
            checkWorker.ProgressChanged += new ProgressChangedEventHandler(OnCheckProgressChanged);
            checkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnCheckCompleted);
            resultLabel.Font = new M.Font(ResourceKeys.W(), 9.75F, M.FontStyle.Regular, M.GraphicsUnit.Point);
            resultLabel.ForeColor = M.Color.Red;
            resultLabel.Location = new M.Point(26, 41);
            resultLabel.Name = ResourceKeys.Bc();
            resultLabel.Size = new M.Size(387, 78);
            resultLabel.TabIndex = 37;
            resultLabel.TextAlign = M.ContentAlignment.MiddleLeft;
            resultLabel.Visible = false;
            infoPictureBox.Image = new ImageResources().Image01;
            infoPictureBox.Location = new M.Point(432, 15);
            infoPictureBox.Name = ResourceKeys.BD();
            infoPictureBox.Size = new M.Size(25, 25);
            infoPictureBox.TabIndex = 39;
            infoPictureBox.TabStop = false;
            infoLabel.Font = new M.Font(ResourceKeys.W(), 11.25F, M.FontStyle.Bold, M.GraphicsUnit.Point);
            infoLabel.Location = new M.Point(465, 9);
            infoLabel.Name = ResourceKeys.Bd();
            infoLabel.Size = new M.Size(351, 43);
            infoLabel.TabIndex = 38;
            infoLabel.Text = ResourceKeys.BE();
            AutoScaleDimensions = new M.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = M.Color.White;
            ClientSize = new M.Size(844, 467);
            Controls.Add(infoPictureBox);
            Controls.Add(infoLabel);
            Controls.Add(resultLabel);
            Controls.Add(fixButton);
            Controls.Add(detectButton);
            Controls.Add(titleLabel);
            Controls.Add(deviceListView);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceKeys.Be();
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(infoPictureBox)).EndInit();
            ResumeLayout(false);

        }
    }
}
