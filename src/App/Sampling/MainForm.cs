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
            Splash s = new Splash();
            s.FormClosed += new FormClosedEventHandler(this.SplashClosed);
            s.Show();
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
        void SplashClosed(object o, FormClosedEventArgs p) {
            splashClosed = true;
            Show();
        }
        protected override void SetVisibleCore(bool o) {
            base.SetVisibleCore(splashClosed ? o : false);
        }
        #region Events
        void PatchComboBox_SelectedIndexChanged(object o, EventArgs p) {
            UploadController.Patch q = patchComboBox.SelectedItem as UploadController.Patch;
            if(q != null && q.Info.IsProtected) {
                MessageBox.Show(StringTable.GetString26(), StringTable.GetString27(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                q = null;
            }
            uploader.Select(q);
            uploadButton.Enabled = q != null;
        }
        void ReloadTimer_Tick(object o, EventArgs p) {
            UploadController.Patch q = patchComboBox.SelectedItem as UploadController.Patch;
            uploader.Reload();
            if(q != (patchComboBox.SelectedItem as UploadController.Patch)) {
                this.PatchComboBox_SelectedIndexChanged(patchComboBox, new EventArgs());
            }
        }
        void UploadProgressChanged(object o, ProgressChangedEventArgs p) {
            uploadProgressBar.Value = p.ProgressPercentage;
        }
        void UploadCompleted(object o, RunWorkerCompletedEventArgs p) {
            uploadButton.Enabled = true;
            patchComboBox.Enabled = true;
            if((bool)p.Result) {
                TimeSpan q = DateTime.Now - uploadStart;
                uploadStatusLabel.Text = StringTable.GetString28() + q.TotalSeconds.ToString(StringTable.GetString29()) + StringTable.GetString30();
            } else {
                uploadStatusLabel.Text = StringTable.GetString31();
            }
        }
        void NewButton_Click(object o, EventArgs p) {
            if(!this.ConfirmDiscard()) {
                return;
            }
            bank.Clear2();
            this.RefreshTotals();
        }
        void UploadButton_Click(object o, EventArgs p) {
            UploadController.Patch q = patchComboBox.SelectedItem as UploadController.Patch;
            if(q != null) {
                uploadButton.Enabled = false;
                patchComboBox.Enabled = false;
                uploadStatusLabel.Text = string.Empty;
                try {
                    bank.SetMaxDataSize((int)q.Info.MemorySize);
                    MemoryStream r = new MemoryStream(bank.GetMaxDataSize());
                    bank.Save(r, true);
                    uploader.Upload(r.ToArray());
                    uploadStart = DateTime.Now;
                } catch(SizeMismatchException s) {
                    uploadButton.Enabled = true;
                    patchComboBox.Enabled = true;
                    uploadStatusLabel.Text = string.Empty;
                    StringBuilder v = new StringBuilder();
                    v.AppendLine(StringTable.GetString32());
                    v.AppendFormat(StringTable.GetString33(), s.GetActualLength(), s.GetExpectedLength());
                    MessageBox.Show(v.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } catch(Exception) {
                    uploadButton.Enabled = true;
                    patchComboBox.Enabled = true;
                    uploadStatusLabel.Text = StringTable.GetString31();
                }
            }
        }
        void SaveButton_Click(object o, EventArgs p) {
            using(SaveFileDialog q = new SaveFileDialog()) {
                q.Filter = StringTable.GetString34();
                if(q.ShowDialog() == DialogResult.OK) {
                    try {
                        using(FileStream r = File.Open(q.FileName, FileMode.Create)) {
                            BankFileStream s = new BankFileStream(r);
                            bank.Save(s, false);
                            bank.SetModified(false);
                        }
                    } catch(Exception u) {
                        File.Delete(q.FileName);
                        MessageBox.Show(StringTable.GetString35() + u.Message, StringTable.GetString36(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } finally {
                        this.RefreshTotals();
                    }
                }
            }
        }
        void OpenButton_Click(object o, EventArgs p) {
            if(!this.ConfirmDiscard()) {
                return;
            }
            using(OpenFileDialog q = new OpenFileDialog()) {
                q.Filter = StringTable.GetString34();
                if(q.ShowDialog() == DialogResult.OK) {
                    try {
                        using(FileStream r = File.OpenRead(q.FileName)) {
                            BankFileStream s = new BankFileStream(r);
                            bank.Load(s);
                        }
                    } catch(Exception u) {
                        bank.Clear2();
                        MessageBox.Show(StringTable.GetString37() + u.Message, StringTable.GetString38(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } finally {
                        this.RefreshTotals();
                    }
                }
            }
        }
        void ListBoxKeyDown(object o, KeyEventArgs p) {
            ListBox q = o as ListBox;
            if(q != null) {
                SampleBank2 r = q.SelectedItem as SampleBank2;
                if(r != null) {
                    IList s = q.DataSource as IList;
                    if(s != null) {
                        try {
                            if(p.KeyCode == Keys.Down && p.Control && q.SelectedIndex < q.Items.Count - 1) {
                                int u = q.SelectedIndex + 1;
                                s.Remove(r);
                                s.Insert(u, r);
                                bank.SetModified(true);
                            } else if(p.KeyCode == Keys.Up && p.Control && q.SelectedIndex > 0) {
                                int u = q.SelectedIndex - 1;
                                s.Remove(r);
                                s.Insert(u, r);
                                bank.SetModified(true);
                            } else if(p.KeyCode == Keys.Delete) {
                                this.ListBoxDelete(q, s);
                                bank.SetModified(true);
                            } else if(p.KeyCode == Keys.Return) {
                                this.EditListItem(r);
                            }
                            this.RefreshTotals();
                        } catch(ArgumentOutOfRangeException) {
                        }
                    }
                }
            }
        }
        void ListBoxMouseDoubleClick(object o, MouseEventArgs p) {
            ListBox q = o as ListBox;
            if(q != null) {
                q.SelectedIndex = q.IndexFromPoint(p.X, p.Y);
                SampleBank2 r = q.SelectedItem as SampleBank2;
                if(r != null) {
                    this.EditListItem(r);
                }
            }
        }
        void ListBoxDragDrop(object o, DropListBox.ItemDroppedEventArgs p) {
            if(!p.IsValid()) {
                return;
            }
            ListBox q = o as ListBox;
            if(q != null) {
                BindingList<SampleBank2> r = q.DataSource as BindingList<SampleBank2>;
                if(r != null && r.Count > p.GetTargetIndex()) {
                    r[p.GetTargetIndex()].CopyFrom(p.GetSourceItem());
                    bank.SetModified(true);
                    this.RefreshTotals();
                    q.Focus();
                }
            }
        }
        void RefreshSaveButton(object o, EventArgs p) {
            saveButton.Enabled = bank.IsModified();
        }
        void LogoPictureBox_Click(object o, EventArgs p) {
            if(Environment.OSVersion.Platform == PlatformID.Unix) {
                Process.Start("xdg-open", StringTable.GetString39());
            } else {
                Process.Start(StringTable.GetString39());
            }
        }
        void AddPresetButton_Click(object o, EventArgs p) {
            bank.AddEntry(Availability.Disabled);
            this.RefreshTotals();
            presetsListBox.ClearSelected();
            presetsListBox.SelectedIndex = bank.GetPresets().Count - 1;
            presetsListBox.Focus();
        }
        void RemovePresetButton_Click(object o, EventArgs p) {
            this.ListBoxDelete(presetsListBox, presetsListBox.DataSource as IList);
            bank.SetModified(true);
            this.RefreshTotals();
            presetsListBox.Focus();
        }
        void AddWaveButton_Click(object o, EventArgs p) {
            bank.AddEntry(Availability.Enabled);
            this.RefreshTotals();
            wavesListBox.ClearSelected();
            wavesListBox.SelectedIndex = bank.GetWaves().Count - 1;
            wavesListBox.Focus();
        }
        void RemoveWaveButton_Click(object o, EventArgs p) {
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
        void ListBoxDelete(ListBox o, IList p) {
            int[] q = new int[o.SelectedIndices.Count];
            o.SelectedIndices.CopyTo(q, 0);
            Array.Reverse(q);
            foreach(int u in q) {
                p.RemoveAt(u);
            }
        }
        void EditListItem(SampleBank2 o) {
            using(SampleEditorForm r = new SampleEditorForm(o, playback)) {
                if(r.ShowDialog(this) == DialogResult.OK) {
                    o.CopyFrom(r.GetProject());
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
