namespace App.Sampling {
    public partial class MainForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.Windows.Forms.Button uploadButton;
        private System.Windows.Forms.Label sampleCountLabel;
        private System.Windows.Forms.Label sampleCountValue;
        private System.Windows.Forms.Label sampleBytesLabel;
        private System.Windows.Forms.Label sampleBytesValue;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.GroupBox presetsGroupBox;
        private System.Windows.Forms.GroupBox wavesGroupBox;
        private System.Windows.Forms.ProgressBar uploadProgressBar;
        private System.Windows.Forms.GroupBox deviceGroupBox;
        private System.Windows.Forms.Label patchLabel;
        private System.Windows.Forms.ComboBox patchComboBox;
        private System.Windows.Forms.GroupBox totalsGroupBox;
        private System.Windows.Forms.Label uploadStatusLabel;
        private System.Windows.Forms.Button newButton;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Button addPresetButton;
        private System.Windows.Forms.Button addWaveButton;
        private System.Windows.Forms.Timer reloadTimer;
        private System.Windows.Forms.Button removePresetButton;
        private System.Windows.Forms.Button removeWaveButton;
        private DropListBox presetsListBox;
        private DropListBox wavesListBox;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.uploadButton = new System.Windows.Forms.Button();
            this.sampleCountLabel = new System.Windows.Forms.Label();
            this.sampleCountValue = new System.Windows.Forms.Label();
            this.sampleBytesLabel = new System.Windows.Forms.Label();
            this.sampleBytesValue = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.openButton = new System.Windows.Forms.Button();
            this.presetsGroupBox = new System.Windows.Forms.GroupBox();
            this.removePresetButton = new System.Windows.Forms.Button();
            this.presetsListBox = new DropListBox();
            this.addPresetButton = new System.Windows.Forms.Button();
            this.wavesGroupBox = new System.Windows.Forms.GroupBox();
            this.removeWaveButton = new System.Windows.Forms.Button();
            this.wavesListBox = new DropListBox();
            this.addWaveButton = new System.Windows.Forms.Button();
            this.uploadProgressBar = new System.Windows.Forms.ProgressBar();
            this.deviceGroupBox = new System.Windows.Forms.GroupBox();
            this.uploadStatusLabel = new System.Windows.Forms.Label();
            this.patchLabel = new System.Windows.Forms.Label();
            this.patchComboBox = new System.Windows.Forms.ComboBox();
            this.totalsGroupBox = new System.Windows.Forms.GroupBox();
            this.newButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.reloadTimer = new System.Windows.Forms.Timer(this.components);
            this.presetsGroupBox.SuspendLayout();
            this.wavesGroupBox.SuspendLayout();
            this.deviceGroupBox.SuspendLayout();
            this.totalsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // uploadButton
            //
            this.uploadButton.Location = new System.Drawing.Point(343, 18);
            this.uploadButton.Name = Localization.StringTable.GetString41();
            this.uploadButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uploadButton.Size = new System.Drawing.Size(107, 23);
            this.uploadButton.TabIndex = 12;
            this.uploadButton.Text = Localization.StringTable.GetString42();
            this.uploadButton.UseVisualStyleBackColor = true;
            this.uploadButton.Click += new System.EventHandler(this.UploadButton_Click);
            //
            // sampleCountLabel
            //
            this.sampleCountLabel.AutoSize = true;
            this.sampleCountLabel.Location = new System.Drawing.Point(149, 16);
            this.sampleCountLabel.Name = Localization.StringTable.GetString43();
            this.sampleCountLabel.Size = new System.Drawing.Size(76, 13);
            this.sampleCountLabel.TabIndex = 13;
            this.sampleCountLabel.Text = Localization.StringTable.GetString44();
            this.sampleCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // sampleCountValue
            //
            this.sampleCountValue.AutoSize = true;
            this.sampleCountValue.Location = new System.Drawing.Point(228, 16);
            this.sampleCountValue.Name = Localization.StringTable.GetString45();
            this.sampleCountValue.Size = new System.Drawing.Size(13, 13);
            this.sampleCountValue.TabIndex = 14;
            this.sampleCountValue.Text = Localization.StringTable.GetString46();
            //
            // sampleBytesLabel
            //
            this.sampleBytesLabel.AutoSize = true;
            this.sampleBytesLabel.Location = new System.Drawing.Point(160, 35);
            this.sampleBytesLabel.Name = Localization.StringTable.GetString47();
            this.sampleBytesLabel.Size = new System.Drawing.Size(65, 13);
            this.sampleBytesLabel.TabIndex = 15;
            this.sampleBytesLabel.Text = Localization.StringTable.GetString48();
            this.sampleBytesLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // sampleBytesValue
            //
            this.sampleBytesValue.AutoSize = true;
            this.sampleBytesValue.Location = new System.Drawing.Point(228, 35);
            this.sampleBytesValue.Name = Localization.StringTable.GetString49();
            this.sampleBytesValue.Size = new System.Drawing.Size(13, 13);
            this.sampleBytesValue.TabIndex = 16;
            this.sampleBytesValue.Text = Localization.StringTable.GetString46();
            //
            // saveButton
            //
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(216, 12);
            this.saveButton.Name = Localization.StringTable.GetString50();
            this.saveButton.Size = new System.Drawing.Size(96, 32);
            this.saveButton.TabIndex = 12;
            this.saveButton.Text = Localization.StringTable.GetString51();
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            //
            // openButton
            //
            this.openButton.Location = new System.Drawing.Point(114, 12);
            this.openButton.Name = Localization.StringTable.GetString52();
            this.openButton.Size = new System.Drawing.Size(96, 32);
            this.openButton.TabIndex = 12;
            this.openButton.Text = Localization.StringTable.GetString53();
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.OpenButton_Click);
            //
            // presetsGroupBox
            //
            this.presetsGroupBox.Controls.Add(this.removePresetButton);
            this.presetsGroupBox.Controls.Add(this.presetsListBox);
            this.presetsGroupBox.Controls.Add(this.addPresetButton);
            this.presetsGroupBox.Location = new System.Drawing.Point(12, 50);
            this.presetsGroupBox.Name = Localization.StringTable.GetString54();
            this.presetsGroupBox.Size = new System.Drawing.Size(225, 395);
            this.presetsGroupBox.TabIndex = 21;
            this.presetsGroupBox.TabStop = false;
            this.presetsGroupBox.Text = Localization.StringTable.GetString55();
            //
            // removePresetButton
            //
            this.removePresetButton.Image = ImageResources.GetRemoveBitmap();
            this.removePresetButton.Location = new System.Drawing.Point(195, 365);
            this.removePresetButton.Name = Localization.StringTable.GetString56();
            this.removePresetButton.Size = new System.Drawing.Size(24, 24);
            this.removePresetButton.TabIndex = 37;
            this.removePresetButton.Click += new System.EventHandler(this.RemovePresetButton_Click);
            //
            // presetsListBox
            //
            this.presetsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.presetsListBox.FormattingEnabled = true;
            this.presetsListBox.Location = new System.Drawing.Point(6, 19);
            this.presetsListBox.SetDragThreshold(10);
            this.presetsListBox.Name = Localization.StringTable.GetString57();
            this.presetsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.presetsListBox.Size = new System.Drawing.Size(213, 340);
            this.presetsListBox.TabIndex = 21;
            this.presetsListBox.AddItemDropped(new DropListBox.ItemDroppedEventHandler(this.ListBoxDragDrop));
            this.presetsListBox.SelectedIndexChanged += new System.EventHandler(this.RefreshSaveButton);
            this.presetsListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListBoxKeyDown);
            this.presetsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBoxMouseDoubleClick);
            //
            // addPresetButton
            //
            this.addPresetButton.Image = ImageResources.GetAddBitmap();
            this.addPresetButton.Location = new System.Drawing.Point(165, 365);
            this.addPresetButton.Name = Localization.StringTable.GetString58();
            this.addPresetButton.Size = new System.Drawing.Size(24, 24);
            this.addPresetButton.TabIndex = 36;
            this.addPresetButton.Click += new System.EventHandler(this.AddPresetButton_Click);
            //
            // wavesGroupBox
            //
            this.wavesGroupBox.Controls.Add(this.removeWaveButton);
            this.wavesGroupBox.Controls.Add(this.wavesListBox);
            this.wavesGroupBox.Controls.Add(this.addWaveButton);
            this.wavesGroupBox.Location = new System.Drawing.Point(243, 50);
            this.wavesGroupBox.Name = Localization.StringTable.GetString59();
            this.wavesGroupBox.Size = new System.Drawing.Size(225, 395);
            this.wavesGroupBox.TabIndex = 29;
            this.wavesGroupBox.TabStop = false;
            this.wavesGroupBox.Text = Localization.StringTable.GetString60();
            //
            // removeWaveButton
            //
            this.removeWaveButton.Image = ImageResources.GetRemoveBitmap();
            this.removeWaveButton.Location = new System.Drawing.Point(195, 365);
            this.removeWaveButton.Name = Localization.StringTable.GetString61();
            this.removeWaveButton.Size = new System.Drawing.Size(24, 24);
            this.removeWaveButton.TabIndex = 38;
            this.removeWaveButton.Click += new System.EventHandler(this.RemoveWaveButton_Click);
            //
            // wavesListBox
            //
            this.wavesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wavesListBox.FormattingEnabled = true;
            this.wavesListBox.Location = new System.Drawing.Point(6, 19);
            this.wavesListBox.SetDragThreshold(10);
            this.wavesListBox.Name = Localization.StringTable.GetString62();
            this.wavesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.wavesListBox.Size = new System.Drawing.Size(213, 340);
            this.wavesListBox.TabIndex = 21;
            this.wavesListBox.AddItemDropped(new DropListBox.ItemDroppedEventHandler(this.ListBoxDragDrop));
            this.wavesListBox.SelectedIndexChanged += new System.EventHandler(this.RefreshSaveButton);
            this.wavesListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListBoxKeyDown);
            this.wavesListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBoxMouseDoubleClick);
            //
            // addWaveButton
            //
            this.addWaveButton.Image = ImageResources.GetAddBitmap();
            this.addWaveButton.Location = new System.Drawing.Point(165, 365);
            this.addWaveButton.Name = Localization.StringTable.GetString63();
            this.addWaveButton.Size = new System.Drawing.Size(24, 24);
            this.addWaveButton.TabIndex = 37;
            this.addWaveButton.Click += new System.EventHandler(this.AddWaveButton_Click);
            //
            // uploadProgressBar
            //
            this.uploadProgressBar.Location = new System.Drawing.Point(6, 75);
            this.uploadProgressBar.Name = Localization.StringTable.GetString64();
            this.uploadProgressBar.Size = new System.Drawing.Size(444, 23);
            this.uploadProgressBar.TabIndex = 31;
            //
            // deviceGroupBox
            //
            this.deviceGroupBox.Controls.Add(this.uploadStatusLabel);
            this.deviceGroupBox.Controls.Add(this.patchLabel);
            this.deviceGroupBox.Controls.Add(this.patchComboBox);
            this.deviceGroupBox.Controls.Add(this.uploadProgressBar);
            this.deviceGroupBox.Controls.Add(this.uploadButton);
            this.deviceGroupBox.Location = new System.Drawing.Point(12, 513);
            this.deviceGroupBox.Name = Localization.StringTable.GetString65();
            this.deviceGroupBox.Size = new System.Drawing.Size(456, 104);
            this.deviceGroupBox.TabIndex = 32;
            this.deviceGroupBox.TabStop = false;
            this.deviceGroupBox.Text = Localization.StringTable.GetString66();
            //
            // uploadStatusLabel
            //
            this.uploadStatusLabel.AutoSize = true;
            this.uploadStatusLabel.Location = new System.Drawing.Point(6, 48);
            this.uploadStatusLabel.Name = Localization.StringTable.GetString67();
            this.uploadStatusLabel.Size = new System.Drawing.Size(81, 13);
            this.uploadStatusLabel.TabIndex = 35;
            this.uploadStatusLabel.Text = Localization.StringTable.GetString67();
            //
            // patchLabel
            //
            this.patchLabel.AutoSize = true;
            this.patchLabel.Location = new System.Drawing.Point(6, 22);
            this.patchLabel.Name = Localization.StringTable.GetString68();
            this.patchLabel.Size = new System.Drawing.Size(44, 13);
            this.patchLabel.TabIndex = 34;
            this.patchLabel.Text = Localization.StringTable.GetString69();
            //
            // patchComboBox
            //
            this.patchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.patchComboBox.FormattingEnabled = true;
            this.patchComboBox.Location = new System.Drawing.Point(56, 19);
            this.patchComboBox.Name = Localization.StringTable.GetString70();
            this.patchComboBox.Size = new System.Drawing.Size(281, 21);
            this.patchComboBox.TabIndex = 32;
            this.patchComboBox.SelectedIndexChanged += new System.EventHandler(this.PatchComboBox_SelectedIndexChanged);
            //
            // totalsGroupBox
            //
            this.totalsGroupBox.Controls.Add(this.sampleBytesValue);
            this.totalsGroupBox.Controls.Add(this.sampleBytesLabel);
            this.totalsGroupBox.Controls.Add(this.sampleCountValue);
            this.totalsGroupBox.Controls.Add(this.sampleCountLabel);
            this.totalsGroupBox.Location = new System.Drawing.Point(12, 451);
            this.totalsGroupBox.Name = Localization.StringTable.GetString71();
            this.totalsGroupBox.Size = new System.Drawing.Size(456, 56);
            this.totalsGroupBox.TabIndex = 33;
            this.totalsGroupBox.TabStop = false;
            this.totalsGroupBox.Text = Localization.StringTable.GetString72();
            //
            // newButton
            //
            this.newButton.Location = new System.Drawing.Point(12, 12);
            this.newButton.Name = Localization.StringTable.GetString73();
            this.newButton.Size = new System.Drawing.Size(96, 32);
            this.newButton.TabIndex = 34;
            this.newButton.Text = Localization.StringTable.GetString74();
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.NewButton_Click);
            //
            // logoPictureBox
            //
            this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoPictureBox.Image = ImageResources.GetBadgeBitmap();
            this.logoPictureBox.Location = new System.Drawing.Point(318, 12);
            this.logoPictureBox.Name = Localization.StringTable.GetString75();
            this.logoPictureBox.Size = new System.Drawing.Size(150, 39);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPictureBox.TabIndex = 35;
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.Click += new System.EventHandler(this.LogoPictureBox_Click);
            //
            // reloadTimer
            //
            this.reloadTimer.Enabled = true;
            this.reloadTimer.Interval = 250;
            this.reloadTimer.Tick += new System.EventHandler(this.ReloadTimer_Tick);
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(480, 629);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.newButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.totalsGroupBox);
            this.Controls.Add(this.deviceGroupBox);
            this.Controls.Add(this.wavesGroupBox);
            this.Controls.Add(this.presetsGroupBox);
            this.Controls.Add(this.openButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = Localization.StringTable.GetString76();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Localization.StringTable.GetString77();
            this.presetsGroupBox.ResumeLayout(false);
            this.wavesGroupBox.ResumeLayout(false);
            this.deviceGroupBox.ResumeLayout(false);
            this.deviceGroupBox.PerformLayout();
            this.totalsGroupBox.ResumeLayout(false);
            this.totalsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
