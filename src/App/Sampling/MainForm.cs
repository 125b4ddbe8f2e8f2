using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Localization;

namespace App.Sampling {
    public partial class MainForm : Form {
        bool splashClosed;
        readonly SampleBank bank;
        readonly UploadController uploader;
        readonly PlaybackEngine playback;
        DateTime uploadStart;
        public MainForm() {
            Splash splash = new Splash();
            splash.FormClosed += new FormClosedEventHandler(this.SplashClosed);
            splash.Show();
            this.InitializeComponent();
            Icon = ImageResources.GetAppIcon();
            this.Text = Application.ProductName + StringTable.GetString25() + Application.ProductVersion;
            uploader = new UploadController();
            patchComboBox.DataSource = uploader.GetPatches();
            uploader.AddProgressChanged(new ProgressChangedEventHandler(this.UploadProgressChanged));
            uploader.AddWorkerCompleted(new RunWorkerCompletedEventHandler(this.UploadCompleted));
            uploadStatusLabel.Text = string.Empty;
            bank = new SampleBank();
            presetsListBox.DataSource = bank.GetPresets();
            wavesListBox.DataSource = bank.GetWaves();
            playback = new PlaybackEngine();
        }
        void SplashClosed(object sender, FormClosedEventArgs e) {
            splashClosed = true;
            Show();
        }
        protected override void SetVisibleCore(bool value) {
            base.SetVisibleCore(splashClosed ? value : false);
        }
        #region Events
        void PatchComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            UploadController.Patch patch = patchComboBox.SelectedItem as UploadController.Patch;
            if(patch != null && patch.Info.IsProtected) {
                MessageBox.Show(StringTable.GetString26(), StringTable.GetString27(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                patch = null;
            }
            uploader.Select(patch);
            uploadButton.Enabled = patch != null;
        }
        void ReloadTimer_Tick(object sender, EventArgs e) {
            UploadController.Patch patch = patchComboBox.SelectedItem as UploadController.Patch;
            uploader.Reload();
            if(patch != (patchComboBox.SelectedItem as UploadController.Patch)) {
                this.PatchComboBox_SelectedIndexChanged(patchComboBox, new EventArgs());
            }
        }
        void UploadProgressChanged(object sender, ProgressChangedEventArgs e) {
            uploadProgressBar.Value = e.ProgressPercentage;
        }
        void UploadCompleted(object sender, RunWorkerCompletedEventArgs e) {
            uploadButton.Enabled = true;
            patchComboBox.Enabled = true;
            if((bool)e.Result) {
                TimeSpan elapsed = DateTime.Now - uploadStart;
                uploadStatusLabel.Text = StringTable.GetString28() + elapsed.TotalSeconds.ToString(StringTable.GetString29()) + StringTable.GetString30();
            } else {
                uploadStatusLabel.Text = StringTable.GetString31();
            }
        }
        void NewButton_Click(object sender, EventArgs e) {
            if(!this.ConfirmDiscard()) {
                return;
            }
            bank.Clear();
            this.RefreshTotals();
        }
        void UploadButton_Click(object sender, EventArgs e) {
            UploadController.Patch patch = patchComboBox.SelectedItem as UploadController.Patch;
            if(patch != null) {
                uploadButton.Enabled = false;
                patchComboBox.Enabled = false;
                uploadStatusLabel.Text = string.Empty;
                try {
                    bank.SetMaxDataSize((int)patch.Info.MemorySize);
                    MemoryStream stream = new MemoryStream(bank.GetMaxDataSize());
                    bank.Save(stream, true);
                    uploader.Upload(stream.ToArray());
                    uploadStart = DateTime.Now;
                } catch(SizeMismatchException mismatch) {
                    uploadButton.Enabled = true;
                    patchComboBox.Enabled = true;
                    uploadStatusLabel.Text = string.Empty;
                    StringBuilder message = new StringBuilder();
                    message.AppendLine(StringTable.GetString32());
                    message.AppendFormat(StringTable.GetString33(), mismatch.GetActualLength(), mismatch.GetExpectedLength());
                    MessageBox.Show(message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } catch(Exception) {
                    uploadButton.Enabled = true;
                    patchComboBox.Enabled = true;
                    uploadStatusLabel.Text = StringTable.GetString31();
                }
            }
        }
        void SaveButton_Click(object sender, EventArgs e) {
            using(SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Filter = StringTable.GetString34();
                if(dialog.ShowDialog() == DialogResult.OK) {
                    try {
                        using(FileStream file = File.Open(dialog.FileName, FileMode.Create)) {
                            BankFileStream stream = new BankFileStream(file);
                            bank.Save(stream, false);
                            bank.SetModified(false);
                        }
                    } catch(Exception ex) {
                        File.Delete(dialog.FileName);
                        MessageBox.Show(StringTable.GetString35() + ex.Message, StringTable.GetString36(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } finally {
                        this.RefreshTotals();
                    }
                }
            }
        }
        void OpenButton_Click(object sender, EventArgs e) {
            if(!this.ConfirmDiscard()) {
                return;
            }
            using(OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.Filter = StringTable.GetString34();
                if(dialog.ShowDialog() == DialogResult.OK) {
                    try {
                        using(FileStream file = File.OpenRead(dialog.FileName)) {
                            BankFileStream stream = new BankFileStream(file);
                            bank.Load(stream);
                        }
                    } catch(Exception ex) {
                        bank.Clear();
                        MessageBox.Show(StringTable.GetString37() + ex.Message, StringTable.GetString38(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } finally {
                        this.RefreshTotals();
                    }
                }
            }
        }
        void ListBoxKeyDown(object sender, KeyEventArgs e) {
            ListBox list = sender as ListBox;
            if(list != null) {
                SampleBank2 entry = list.SelectedItem as SampleBank2;
                if(entry != null) {
                    IList items = list.DataSource as IList;
                    if(items != null) {
                        try {
                            if(e.KeyCode == Keys.Down && e.Control && list.SelectedIndex < list.Items.Count - 1) {
                                int index = list.SelectedIndex + 1;
                                items.Remove(entry);
                                items.Insert(index, entry);
                                bank.SetModified(true);
                            } else if(e.KeyCode == Keys.Up && e.Control && list.SelectedIndex > 0) {
                                int index = list.SelectedIndex - 1;
                                items.Remove(entry);
                                items.Insert(index, entry);
                                bank.SetModified(true);
                            } else if(e.KeyCode == Keys.Delete) {
                                this.ListBoxDelete(list, items);
                                bank.SetModified(true);
                            } else if(e.KeyCode == Keys.Return) {
                                this.EditListItem(entry);
                            }
                            this.RefreshTotals();
                        } catch(ArgumentOutOfRangeException) {
                        }
                    }
                }
            }
        }
        void ListBoxMouseDoubleClick(object sender, MouseEventArgs e) {
            ListBox list = sender as ListBox;
            if(list != null) {
                list.SelectedIndex = list.IndexFromPoint(e.X, e.Y);
                SampleBank2 entry = list.SelectedItem as SampleBank2;
                if(entry != null) {
                    this.EditListItem(entry);
                }
            }
        }
        void ListBoxDragDrop(object sender, DropListBox.ItemDroppedEventArgs e) {
            if(!e.IsValid()) {
                return;
            }
            ListBox list = sender as ListBox;
            if(list != null) {
                BindingList<SampleBank2> entries = list.DataSource as BindingList<SampleBank2>;
                if(entries != null && entries.Count > e.GetTargetIndex()) {
                    entries[e.GetTargetIndex()].CopyFrom(e.GetSourceItem());
                    bank.SetModified(true);
                    this.RefreshTotals();
                    list.Focus();
                }
            }
        }
        void RefreshSaveButton(object sender, EventArgs e) {
            saveButton.Enabled = bank.IsModified();
        }
        void LogoPictureBox_Click(object sender, EventArgs e) {
            if(Environment.OSVersion.Platform == PlatformID.Unix) {
                Process.Start("xdg-open", StringTable.GetString39());
            } else {
                Process.Start(StringTable.GetString39());
            }
        }
        void AddPresetButton_Click(object sender, EventArgs e) {
            bank.AddEntry(Availability.Disabled);
            this.RefreshTotals();
            presetsListBox.ClearSelected();
            presetsListBox.SelectedIndex = bank.GetPresets().Count - 1;
            presetsListBox.Focus();
        }
        void RemovePresetButton_Click(object sender, EventArgs e) {
            this.ListBoxDelete(presetsListBox, presetsListBox.DataSource as IList);
            bank.SetModified(true);
            this.RefreshTotals();
            presetsListBox.Focus();
        }
        void AddWaveButton_Click(object sender, EventArgs e) {
            bank.AddEntry(Availability.Enabled);
            this.RefreshTotals();
            wavesListBox.ClearSelected();
            wavesListBox.SelectedIndex = bank.GetWaves().Count - 1;
            wavesListBox.Focus();
        }
        void RemoveWaveButton_Click(object sender, EventArgs e) {
            this.ListBoxDelete(wavesListBox, wavesListBox.DataSource as IList);
            bank.SetModified(true);
            this.RefreshTotals();
            wavesListBox.Focus();
        }
        #endregion
        void RefreshTotals() {
            saveButton.Enabled = bank.IsModified();
            bank.RecalculateTotals();
            sampleCountValue.Text = bank.GetTotalSampleCount().ToString();
            sampleBytesValue.Text = bank.GetTotalSampleBytes().ToString();
        }
        void ListBoxDelete(ListBox list, IList items) {
            int[] indices = new int[list.SelectedIndices.Count];
            list.SelectedIndices.CopyTo(indices, 0);
            Array.Reverse(indices);
            foreach(int index in indices) {
                items.RemoveAt(index);
            }
        }
        void EditListItem(SampleBank2 entry) {
            using(SampleEditorForm editor = new SampleEditorForm(entry, playback)) {
                if(editor.ShowDialog(this) == DialogResult.OK) {
                    entry.CopyFrom(editor.GetProject());
                    bank.SetModified(true);
                }
                this.RefreshTotals();
            }
        }
        bool ConfirmDiscard() {
            if(!bank.IsModified()) {
                return true;
            }
            return MessageBox.Show(StringTable.GetString40(), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
