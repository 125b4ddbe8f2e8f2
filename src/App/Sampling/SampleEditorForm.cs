/*
 * Edits a copy of a sample bank in a dialog. The list is bound to the bank's samples, and
 * selecting one fills the loop, tuning, flag and slot controls through RefreshControls and draws
 * its waveform. Control handlers write changes straight back into the selected SampleSlot. The
 * shared controlsReady flag keeps code-driven control updates from being written back, and
 * updatingList does the same for the list during batch adds and deletes. Samples come in through
 * the file dialog or drag-drop via AddPath and go out by Delete key, drag-out to a temp file or
 * folder export. Playback goes through the injected PlaybackEngine, and the bank's Mode decides
 * which controls are usable.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Windows.Forms.DataVisualization.Charting;

using NAudio.Wave;
using Localization;

namespace App.Sampling {
    public class SampleEditorForm: Form {
        /// <summary>
        /// Set while several samples are added or removed in one batch;
        /// samplesList_SelectedIndexChanged then only clears the chart and returns, and the batch
        /// code calls it once at the end.
        /// </summary>
        private bool updatingList;
        /// <summary>
        /// Makes only the first click into a text box select all its text; textBox_LostFocus clears
        /// it, so the next visit selects all again.
        /// </summary>
        private bool textSelected;
        /// <summary>
        /// Gate shared by every value handler: while false, handlers ignore events. Code clears it
        /// around programmatic control updates so that filling a control does not write the value
        /// back into the slot or start a tuning pass. It starts false so events raised during
        /// construction are ignored.
        /// </summary>
        private bool controlsReady;
        /// <summary>
        /// Shared player passed in by the caller. This form loads, plays and stops it but does not
        /// create it.
        /// </summary>
        private readonly PlaybackEngine engine;
        /// <summary>
        /// Stream currently loaded into the engine. It is disposed before a new one is built and
        /// again when the form closes.
        /// </summary>
        private WaveStream source;

        private readonly SampleBank2 bank;
        /// <summary>
        /// Accepted file extensions, compared by substring against the lowercased extension in
        /// samplesList_DragEnter. The first entry is also the extension given to drag-out temp
        /// files and exported files.
        /// </summary>
        private static readonly string[] SupportedExtensions = { StringTable.GetString86(), StringTable.GetString212(), StringTable.GetString213(), StringTable.GetString214() };

        /// <summary>
        /// Returns the edited copy made in the constructor, not the project object that was passed
        /// in.
        /// </summary>
        public SampleBank2 GetProject() {
            return bank;
        }

        /// <summary>
        /// Mouse-down position in list coordinates. samplesList_MouseMove measures drag distance
        /// from it and picks the dragged item with it.
        /// </summary>
        private Point dragStart = new Point(0, 0);
        /// <summary>
        /// Pixels the pointer must move, as truncated straight-line distance, before a drag-out
        /// starts.
        /// </summary>
        private const int DragThreshold = 10;

        /// <summary>
        /// Control values are set here while controlsReady is still false, so handlers fired by
        /// these assignments do nothing. At the end the flag is raised and RefreshControls fills
        /// the controls for the current selection.
        /// </summary>
        public SampleEditorForm(SampleBank2 project, PlaybackEngine playbackEngine) {
            this.InitializeComponent();
            Icon = ImageResources.GetAppIcon();

            convertButton.Visible = false;
            analyzeButton.Visible = false;
            frequencyLabel.Visible = false;
            noteLabel.Visible = false;
            centsLabel.Visible = false;
            idTextBox.Visible = false;

            // All edits go to this clone. okButton_Click only copies the name into it, and
            // GetProject exposes it.
            bank = project.Clone();
            engine = playbackEngine;

            // Slot button tags hold slot indices 0 to 7, which slotButton_Click reads back.
            slot1Button.Tag = 0;
            slot2Button.Tag = 1;
            slot3Button.Tag = 2;
            slot4Button.Tag = 3;
            slot5Button.Tag = 4;
            slot6Button.Tag = 5;
            slot7Button.Tag = 6;
            slot8Button.Tag = 7;

            // Each flag check box carries the Permissions value it toggles; flagCheckBox_Click
            // reads it from Tag.
            countInCheckBox.Tag = Permissions.Read;
            metronomeCheckBox.Tag = Permissions.Write;
            lightCheckBox.Tag = Permissions.Execute;
            scrollCheckBox.Tag = Permissions.Delete;

            nameTextBox.Text = bank.Name;

            // Disabled mode allows many samples, flag editing and the shared or separate choice;
            // Settings picks which radio starts checked.
            if (bank.Mode == Availability.Disabled) {
                Text = StringTable.GetString78();
                typeLabel.Text = StringTable.GetString79();

                lightCheckBox.Enabled = true;
                metronomeCheckBox.Enabled = true;
                scrollCheckBox.Enabled = true;
                countInCheckBox.Enabled = true;
                buildOctavesButton.Enabled = samplesList.Items.Count == 1;

                if (bank.Settings == Status.Active) {
                    sharedRadio.Checked = true;
                }
                else {
                    separateRadio.Checked = true;
                }
            }
            else if (bank.Mode == Availability.Enabled) {
                Text = StringTable.GetString80();
                typeLabel.Text = StringTable.GetString81();

                separateRadio.Checked = true;
                sharedRadio.Enabled = false;
                separateRadio.Enabled = false;

                lightCheckBox.Enabled = false;
                countInCheckBox.Enabled = false;
                metronomeCheckBox.Enabled = false;
                scrollCheckBox.Enabled = false;

                buildOctavesButton.Enabled = false;
                invertedCheckBox.Enabled = false;
                rootNoteComboBox.Enabled = false;
                highNoteComboBox.Enabled = false;

                fineTuneUpDown.Enabled = false;
                levelUpDown.Enabled = false;
                panUpDown.Enabled = false;
                widthUpDown.Enabled = false;

                if (bank.Samples.Count > 0) {
                    addButton.Enabled = false;
                }
            }

            // Binding happens after the mode setup. The note combo boxes each get their own clone
            // of the note list, so selecting in one does not move the other.
            samplesList.DataSource = bank.Samples;
            rootNoteComboBox.DataSource = NoteTable.GetAll().Clone();
            highNoteComboBox.DataSource = NoteTable.GetAll().Clone();

            controlsReady = true;
            RefreshControls();
        }

        /// <summary>
        /// Stops playback and releases the current stream so nothing keeps playing after the dialog
        /// closes.
        /// </summary>
        private void SampleEditorForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (engine != null) {
                engine.Stop();
            }

            if (source != null) {
                source.Dispose();
                source = null;
            }
        }

        private void okButton_Click(object sender, EventArgs e) {
            // The name is the only value copied on OK; other edits were already written into the
            // clone as they happened.
            bank.Name = nameTextBox.Text;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Clicking the chart toggles playback of the selected sample. If the engine is not
        /// stopped, the click only stops it and re-enables the filter box. Otherwise the sample's
        /// raw bytes are wrapped as a 31250 Hz, 16-bit, mono stream and played.
        /// </summary>
        private void waveformChart_Click(object sender, EventArgs e) {
            int index = samplesList.SelectedIndex;
            if (index > -1) {
                // Impede que forma de ondas seja gerada enquanto estiver tocando
                if (engine.GetState() != PlaybackState.Stopped) {
                    filterCheckBox.Enabled = true;
                    engine.Stop();
                    return;
                }

                // The previous stream is released before a new one replaces it.
                if (source != null) {
                    source.Dispose();
                    source = null;
                }

                SampleSlot slot = bank.Samples[index];
                if (slot.Data == null)
                    return;

                // The bytes are read as raw PCM with no header, so Data must already hold 16-bit
                // mono samples at this rate.
                source = new RawSourceWaveStream(new MemoryStream(slot.Data), new WaveFormat(31250, 16, 1));

                if (source != null && filterCheckBox.Checked) {
                    // With the filter on, the stream is wrapped in ProcessingStream for this slot.
                    // The box stays disabled until the next click stops playback, so the choice
                    // cannot change mid-play.
                    filterCheckBox.Enabled = false;
                    source = new ProcessingStream(source, slot);
                }

                if (source != null) {
                    engine.Load(source);
                    engine.Play();
                }
            }
        }

        /// <summary>
        /// Runs on real selection changes and is also called directly after batch edits. The chart
        /// is cleared and its title reset before the early returns, so a stale waveform is never
        /// left on screen.
        /// </summary>
        private void samplesList_SelectedIndexChanged(object sender, EventArgs e) {
            // Building octaves needs Disabled mode and exactly one sample in the list.
            buildOctavesButton.Enabled = bank.Mode == Availability.Disabled && samplesList.Items.Count == 1;

            int index = samplesList.SelectedIndex;
            // Fitting the high note reads the next sample's root note, so the button is off when
            // the last item is selected.
            if (index > -1 && index >= bank.Samples.Count - 1) {
                fitHighNoteButton.Enabled = false;
            }
            else {
                fitHighNoteButton.Enabled = true;
            }
            
            waveformChart.Series[0].Points.Clear();
            waveformGroup.Text = StringTable.GetString82();

            if (updatingList)
                return;

            if (index < 0)
                return;

            this.RefreshControls();
            DrawWaveform(((SampleSlot) samplesList.Items[index]));
        }

        /// <summary>
        /// Delete removes every selected sample. Indices are reversed so that later positions are
        /// removed first, which keeps the earlier indices valid. For example, selection {1, 3}
        /// removes 3 and then 1.
        /// </summary>
        private void samplesList_KeyDown(object sender, KeyEventArgs e) {
            ListBox list = sender as ListBox;
            if (list != null) {
                if (e.KeyCode == Keys.Delete) {
                    updatingList = true;
                    list.BeginUpdate();

                    int[] indices = new int[list.SelectedIndices.Count];
                    list.SelectedIndices.CopyTo(indices, 0);
                    Array.Reverse(indices);

                    foreach (int index in indices) {
                        bank.Samples.RemoveAt(index);
                        // Emptying the bank re-enables Add, which Enabled mode turns off while a
                        // sample exists.
                        if (bank.Samples.Count == 0) {
                            addButton.Enabled = true;
                        }
                    }

                    // List events are suppressed during removal, so the controls are refreshed and
                    // the selection handler is run once by hand afterwards.
                    RefreshControls();

                    updatingList = false;
                    list.EndUpdate();
                    samplesList_SelectedIndexChanged(list, EventArgs.Empty);
                }
            }
        }

        private void textBox_Click(object sender, EventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                if (!textSelected) {
                    textBox.SelectAll();
                    textSelected = true;
                }
            }
        }

        /// <summary>
        /// Besides clearing textSelected, this repairs a sample end that lies before the loop end
        /// or loop start. It resets the end to Data.Length / 2, the count of two-byte samples. For
        /// example, with 2048 bytes, End 1500 and Length 1000, Length becomes 1024. The box is then
        /// rewritten with controlsReady off so the text change is not parsed back in.
        /// </summary>
        private void textBox_LostFocus(object sender, EventArgs e) {
            textSelected = false;

            SampleSlot slot = samplesList.SelectedItem as SampleSlot;
            if (slot != null) {
                if (slot.Loop.Length < slot.Loop.End || slot.Loop.Length < slot.Loop.Start) {
                    slot.Loop.Length = slot.Data.Length / 2;

                    controlsReady = false;
                    sampleEndTextBox.Text = slot.Loop.Length.ToString();
                    controlsReady = true;
                }
            }
        }

        /// <summary>
        /// Shared by the loop start, loop end, sample end and id boxes; the sender decides which
        /// Loop field receives the parsed value.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e) {
            if (controlsReady) {
                SampleSlot slot = samplesList.SelectedItem as SampleSlot;
                if (slot != null) {
                    TextBox textBox = sender as TextBox;
                    if (textBox != null) {
                        try {
                            // Text that is not a whole number, or is out of int range, is dropped
                            // by the catches below and leaves the slot unchanged.
                            int value = Convert.ToInt32(textBox.Text);

                            if (sender == loopStartTextBox) {
                                slot.Loop.Start = value;
                            }
                            else if (sender == loopEndTextBox) {
                                slot.Loop.End = value;
                            }
                            else if (sender == sampleEndTextBox) {
                                slot.Loop.Length = value;
                            }
                            else if (sender == idTextBox) {
                                slot.Loop.Id = value;
                            }

                            bool inTune;
                            // Any loop change recomputes tuning. When ComputeTuning reports a
                            // change, the new fine tune is shown with controlsReady off so
                            // upDown_ValueChanged does not store it a second time.
                            if (slot.ComputeTuning(out inTune)) {
                                controlsReady = false;
                                fineTuneUpDown.Value = slot.Tone.FineTune;
                                controlsReady = true;
                            }

                            // The fine tune value turns dark red when the computation reports the
                            // sample as not in tune.
                            fineTuneUpDown.ForeColor = inTune ? DefaultForeColor : Color.DarkRed;
                        }
                        catch (FormatException) {
                        }
                        catch (OverflowException) {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both radios raise CheckedChanged on each switch; only the one becoming checked acts.
        /// Shared maps to Status.Active and separate to Status.Inactive, and only in Disabled mode.
        /// </summary>
        private void modeRadio_CheckedChanged(object sender, EventArgs e) {
            if (controlsReady) {
                RadioButton radio = sender as RadioButton;
                if (radio != null) {
                    if (!radio.Checked)
                        return;

                    if (bank.Mode == Availability.Disabled) {
                        if (sender == sharedRadio) {
                            bank.Settings = Status.Active;
                        }
                        else {
                            bank.Settings = Status.Inactive;
                        }
                    }

                    RefreshControls();
                }
            }
        }

        /// <summary>
        /// Only Disabled mode stores notes. A new root note triggers a tuning pass like a loop
        /// change. The high note is stored only when the sample is not inverted, because inverted
        /// samples show their root note in that box.
        /// </summary>
        private void noteComboBox_SelectedValueChanged(object sender, EventArgs e) {
            if (controlsReady) {
                SampleSlot slot = samplesList.SelectedItem as SampleSlot;
                if (slot != null) {
                    ComboBox comboBox = sender as ComboBox;
                    if (comboBox != null) {
                        if (bank.Mode == Availability.Disabled) {
                            if (sender == rootNoteComboBox) {
                                slot.Tone.RootNote = (byte)comboBox.SelectedIndex;

                                bool inTune;
                                if (slot.ComputeTuning(out inTune)) {
                                    controlsReady = false;
                                    fineTuneUpDown.Value = slot.Tone.FineTune;
                                    controlsReady = true;
                                }

                                fineTuneUpDown.ForeColor = inTune ? DefaultForeColor : Color.DarkRed;
                            }
                            else if (sender == highNoteComboBox) {
                                if (!slot.Inverted) {
                                    slot.Tone.HighNote = (byte)comboBox.SelectedIndex;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spinner values go into the selected slot's Tone as sbyte. The designer ranges (fine tune
        /// -120..120, level -99..0, pan and width -50..50) all fit that type.
        /// </summary>
        private void upDown_ValueChanged(object sender, EventArgs e) {
            if (controlsReady) {
                NumericUpDown upDown = sender as NumericUpDown;
                if (upDown != null) {
                    if (bank.Mode == Availability.Disabled) {
                        int index = samplesList.SelectedIndex;
                        try {
                            if (sender == fineTuneUpDown) {
                                bank.Samples[index].Tone.FineTune = (sbyte)upDown.Value;
                            }
                            else if (sender == levelUpDown) {
                                bank.Samples[index].Tone.Level = (sbyte)upDown.Value;
                            }
                            else if (sender == panUpDown) {
                                bank.Samples[index].Tone.Pan = (sbyte)upDown.Value;
                            }
                            else if (sender == widthUpDown) {
                                bank.Samples[index].Tone.Width = (sbyte)upDown.Value;
                            }
                        }
                        catch {
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Toggles the flag in the check box Tag on the selected slot. When UpdateFlags reports a
        /// change, all four boxes are redrawn from the slot's resulting flags.
        /// </summary>
        private void flagCheckBox_Click(object sender, EventArgs e) {
            if (controlsReady) {
                CheckBox checkBox = sender as CheckBox;
                if (checkBox != null) {
                    object tag = checkBox.Tag;
                    if (tag is Permissions) {
                        Permissions flag = (Permissions)tag;
                        
                        SampleSlot slot = samplesList.SelectedItem as SampleSlot;
                        if (slot != null) {
                            if (slot.UpdateFlags(checkBox.Checked, flag)) {
                                ShowFlags(slot.Flags);
                            }

                            // With shared settings (Status.Active) the selected slot's whole flag
                            // set is copied to every other sample.
                            if (bank.Settings == Status.Active) {
                                foreach (SampleSlot other in bank.Samples) {
                                    if (other != slot) {
                                        other.Flags = slot.Flags;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In Disabled mode this stores Inverted and shows the root note in the high-note box while
        /// inverted. Because controlsReady is true, that selection fires
        /// noteComboBox_SelectedValueChanged. It stores nothing while inverted, and when unchecked
        /// it stores HighNote back unchanged.
        /// </summary>
        private void invertedCheckBox_CheckedChanged(object sender, EventArgs e) {
            if (controlsReady) {
                if (bank.Mode == Availability.Disabled) {
                    int index = samplesList.SelectedIndex;
                    if (index < 0)
                        return;

                    bank.Samples[index].Inverted = invertedCheckBox.Checked;

                    highNoteComboBox.SelectedIndex = invertedCheckBox.Checked ? bank.Samples[index].Tone.RootNote : bank.Samples[index].Tone.HighNote;
                    highNoteComboBox.Enabled = !invertedCheckBox.Checked;
                }
                else {
                    // Outside Disabled mode the box is forced back to unchecked.
                    invertedCheckBox.Checked = false;
                }
            }
        }

        private void addButton_Click(object sender, EventArgs e) {
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                // Multi-select is allowed only in Disabled mode, because Enabled mode holds a
                // single sample.
                dialog.Multiselect = bank.Mode == Availability.Disabled;
                dialog.Filter = StringTable.GetString83();

                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                // Adds are batched: list events are suppressed and repainting is paused, then the
                // selection handler runs once at the end.
                updatingList = true;
                samplesList.BeginUpdate();

                foreach (string fileName in dialog.FileNames) {
                    AddPath(fileName);
                }

                updatingList = false;
                samplesList.EndUpdate();
                samplesList_SelectedIndexChanged(samplesList, new EventArgs());
            }
        }

        private void detectRootButton_Click(object sender, EventArgs e) {
            if (samplesList.SelectedIndex < 0)
                return;

            // Setting the combo's index below fires noteComboBox_SelectedValueChanged, which
            // stores the root note and retunes. Nothing changes if no note is found in the name.
            MatchResult match = NoteTable.FindInName(bank.Samples[samplesList.SelectedIndex].Name);
            if (match.Success) {
                rootNoteComboBox.SelectedIndex = match.Note;
            }
        }

        /// <summary>
        /// One handler for the six nudge buttons. The sender picks the field (loop start, loop end
        /// or sample end) and the direction, and the zero-crossing box is passed along. When the
        /// slot reports a move, writing the text box runs textBox_TextChanged, which parses the
        /// same value back and retunes.
        /// </summary>
        private void adjustButton_Click(object sender, EventArgs e) {
            SampleSlot slot = samplesList.SelectedItem as SampleSlot;
            if (slot != null) {
                bool zeroCrossing = zeroCrossingCheckBox.Checked;

                if (sender == loopStartBackButton || sender == loopStartForwardButton) {
                    bool forward = sender == loopStartForwardButton;

                    if (slot.AdjustLoopStart(zeroCrossing, forward)) {
                        loopStartTextBox.Text = slot.Loop.Start.ToString();
                    }
                }

                if (sender == loopEndBackButton || sender == loopEndForwardButton) {
                    bool forward = sender == loopEndForwardButton;

                    if (slot.AdjustLoopEnd(zeroCrossing, forward)) {
                        loopEndTextBox.Text = slot.Loop.End.ToString();
                    }
                }

                if (sender == sampleEndBackButton || sender == sampleEndForwardButton) {
                    bool forward = sender == sampleEndForwardButton;

                    if (slot.AdjustSampleEnd(zeroCrossing, forward)) {
                        sampleEndTextBox.Text = slot.Loop.Length.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Offers Copy if any dropped path's lowercased extension contains one of the supported
        /// extensions; otherwise the drop is refused.
        /// </summary>
        private void samplesList_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.None;

            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (paths != null) {
                foreach (string path in paths) {
                    string extension = Path.GetExtension(path).ToLower();
                    for (int i = 0; i < SupportedExtensions.Length; i++) {
                        if (extension.Contains(SupportedExtensions[i])) {
                            e.Effect = DragDropEffects.Copy;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds every dropped path, with folders walked by AddPath, using the same batch pattern as
        /// addButton_Click.
        /// </summary>
        private void samplesList_DragDrop(object sender, DragEventArgs e) {
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (paths != null) {
                updatingList = true;
                samplesList.BeginUpdate();

                foreach (string path in paths) {
                    AddPath(path);
                }

                updatingList = false;
                samplesList.EndUpdate();
                samplesList_SelectedIndexChanged(samplesList, new EventArgs());
            }
        }

        private void samplesList_MouseDown(object sender, MouseEventArgs e) {
            dragStart = new Point(e.X, e.Y);
        }

        /// <summary>
        /// A left-button move starts a drag-out once the straight-line distance from the mouse-down
        /// point, truncated to int, exceeds DragThreshold. For example, dx 6 and dy 8 give 10, so
        /// no drag starts; dx 8 and dy 8 give 11.3, truncated to 11, so a drag starts.
        /// </summary>
        private void samplesList_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                int dx = Math.Abs(e.X - dragStart.X);
                int dy = Math.Abs(e.Y - dragStart.Y);

                if ((int)Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2)) > DragThreshold) {
                    if (samplesList.Items.Count == 0)
                        return;

                    // The item under the original press is dragged, not the item under the current
                    // pointer.
                    int index = samplesList.IndexFromPoint(dragStart);
                    if (index < 0)
                        return;

                    SampleSlot slot = (SampleSlot)samplesList.Items[index];

                    // The slot is written to the temp folder under its name, after a regex
                    // substitution, with the first supported extension. If the save fails, no drag
                    // starts.
                    string tempFile = Path.ChangeExtension(Path.Combine(Path.GetTempPath(), Regex.Replace(slot.Name, StringTable.GetString84(), StringTable.GetString85(), RegexOptions.None)), StringTable.GetString86());
                    if (!slot.Save(tempFile))
                        return;

                    // Dropping is turned off on the list so the dragged file cannot be dropped
                    // back onto it and re-added. DoDragDrop blocks until the drag ends, after
                    // which the temp file is deleted and dropping is allowed again.
                    samplesList.AllowDrop = false;

                    string[] files = new string[] { tempFile };
                    DataObject data = new DataObject(DataFormats.FileDrop, files);
                    DoDragDrop(data, DragDropEffects.Copy);

                    File.Delete(tempFile);
                    samplesList.AllowDrop = true;
                }
            }
        }

        /// <summary>
        /// The button Tag gives the slot index. An empty slot saves the current loop into it and
        /// turns the button dark. A filled slot loads on a plain click, or is cleared when Alt
        /// alone is held.
        /// </summary>
        private void slotButton_Click(object sender, EventArgs e) {
            Button button = sender as Button;
            if (button != null) {
                object tag = button.Tag;
                if (tag is int) {
                    int slotIndex = (int)tag;

                    SampleSlot slot = samplesList.SelectedItem as SampleSlot;
                    if (slot != null) {
                        if (slot.IsSlotSet(slotIndex)) {
                            if (Control.ModifierKeys == Keys.Alt) {
                                slot.ClearSlot(slotIndex);
                                button.BackColor = DefaultBackColor;
                            }
                            else {
                                if (slot.LoadSlot(slotIndex)) {
                                    // The loaded values are written into the boxes with
                                    // controlsReady off, so they are not parsed back and no tuning
                                    // pass runs.
                                    controlsReady = false;

                                    loopStartTextBox.Text = slot.Loop.Start.ToString();
                                    loopEndTextBox.Text = slot.Loop.End.ToString();
                                    sampleEndTextBox.Text = slot.Loop.Length.ToString();

                                    controlsReady = true;
                                }
                            }
                        }
                        else {
                            slot.SaveSlot(slotIndex);
                            button.BackColor = SystemColors.ControlDark;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each assignment fires textBox_TextChanged with controlsReady on. The first makes Start
        /// equal to the old end, and the second makes End equal to the old start, so tuning is
        /// computed twice.
        /// </summary>
        private void swapButton_Click(object sender, EventArgs e) {
            string start = loopStartTextBox.Text;
            loopStartTextBox.Text = loopEndTextBox.Text;
            loopEndTextBox.Text = start;
        }

        /// <summary>
        /// Writes every sample in the list into the chosen folder as name plus the first supported
        /// extension. The first exception stops the loop and is reported, and files already written
        /// stay.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e) {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
                if (dialog.ShowDialog() == DialogResult.OK) {
                    try {
                        foreach (SampleSlot slot in samplesList.Items) {
                            string fileName = dialog.SelectedPath + StringTable.GetString87() + slot.Name + StringTable.GetString86();
                            slot.Save(fileName);
                        }
                    }
                    catch (Exception ex) {
                        MessageBox.Show(StringTable.GetString88() + ex.Message, StringTable.GetString89(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        // Converte Conjunto para Performance
        private void convertButton_Click(object sender, EventArgs e) {
            // Checking this radio fires modeRadio_CheckedChanged, which in Disabled mode also sets
            // Settings to Active.
            sharedRadio.Checked = true;

            foreach (SampleSlot slot in bank.Samples) {
                // When the selected sample's setup changes, the selection handler is rerun so the
                // controls show the new values.
                if (slot.UpdateSampleSetup() && slot == samplesList.SelectedItem) {
                    samplesList_SelectedIndexChanged(this, e);
                }
            }

            bank.Settings = Status.Active;
            // The bank takes the base name of the first sample.
            nameTextBox.Text = bank.Samples[0].GetBaseName();
        }

        /// <summary>
        /// Sets the selected sample's high note to one below the next sample's root note. For
        /// example, a next root of 60 gives 59. A next root of 0 would give -1, so the current
        /// selection is kept. The combo change then stores the value through
        /// noteComboBox_SelectedValueChanged.
        /// </summary>
        private void fitHighNoteButton_Click(object sender, EventArgs e) {
            int index = samplesList.SelectedIndex;

            if (index < bank.Samples.Count - 1) {
                int highNote = bank.Samples[index + 1].Tone.RootNote - 1;
                highNoteComboBox.SelectedIndex = highNote > -1 ? highNote : highNoteComboBox.SelectedIndex;
            }
        }

        /// <summary>
        /// Starting from a single sample, this builds an eight-sample chain. The seed is first
        /// resampled by its byte length / 1024 when not 1024 bytes long; for example, 4096 bytes
        /// gives a ratio of 4.0.
        /// </summary>
        private void buildOctavesButton_Click(object sender, EventArgs e) {
            if (samplesList.Items.Count == 1) {
                SampleSlot slot = bank.Samples[0];

                if (slot.Data.Length != 1024) {
                    slot.Resample(slot.Data.Length / 1024d);
                }

                slot.NormalizeName();
                slot.ResetName();
                slot.UpdateSampleSetup();

                // Each pass clones the sample added by the previous pass, since index i is always
                // the newest entry, and resamples by 2. Seven passes plus the seed give eight
                // samples.
                for (int i = 0; i < 7; i++) {
                    slot = bank.Samples[i].Clone();
                    slot.Resample(2d);
                    slot.NormalizeName();
                    slot.ResetName();
                    slot.UpdateSampleSetup();

                    bank.Samples.Add(slot);
                }

                samplesList_SelectedIndexChanged(this, e);
            }
        }

        /// <summary>
        /// Estimates pitch on a resampled copy, so the stored sample is left as it is. Results with
        /// frequency 0 are skipped. The rest are averaged: frequency as a double, note and cents
        /// with integer division.
        /// </summary>
        private void analyzeButton_Click(object sender, EventArgs e) {
            SampleSlot slot = samplesList.SelectedItem as SampleSlot;
            if (slot != null) {
                double frequencySum = 0;
                int noteSum = 0, centsSum = 0, count = 0;

                SampleSlot copy = slot.Clone();
                copy.Resample(0.5);

                float[] samples = new float[copy.Data.Length / 2];
                for (int i = 0; i + 1 < copy.Data.Length; i += 2) {
                    // Bytes are read as little-endian signed 16-bit values (low byte first) and
                    // scaled by 1/32768 into the range [-1, 1).
                    short value = (short)((copy.Data[i + 1] << 8) | (copy.Data[i]));
                    samples[i / 2] = (float)value / 32768;
                }

                // Short samples are tiled to give the analyzer more material. For example, 1000
                // samples give 8192 / 1000 / 2 = 4 repeats, so 4000 values. Inputs of 2049 or more
                // samples are used once. An empty input gives an empty buffer.
                int repeat = samples.Length >= 4096 ? 1 : 8192 / Math.Max(1, samples.Length) / 2;

                float[] buffer = new float[samples.Length * repeat];
                for (int i = 0; i < repeat; i++) {
                    Array.Copy(samples, 0, buffer, i * samples.Length, samples.Length);
                }


                PitchAnalyzer analyzer = new PitchAnalyzer(20, 4500);
                analyzer.SetDetailed(true);
                analyzer.SetStartOffset(0);
                // The analysis rate is the same 31250 Hz used for playback.
                analyzer.SetSampleRate(31250);
                analyzer.SetThreshold(0.01f);
                analyzer.Analyze(buffer, 0);

                foreach (var result in analyzer.GetResults()) {
                    if (result.GetFrequency() != 0) {
                        frequencySum += result.GetFrequency();
                        noteSum += result.GetNote();
                        centsSum += result.GetCents();
                        ++count;
                    }
                }

                // A positive sum means at least one result was counted, so count is at least 1 for
                // the divisions. Otherwise the labels keep their previous text.
                if (frequencySum > 0) {
                    frequencyLabel.Text = (frequencySum / count).ToString();
                    noteLabel.Text = NoteTable.GetByNote((int)(noteSum / count)).Name;
                    centsLabel.Text = (centsSum / count).ToString();
                }
            }
        }

        /// <summary>
        /// Shows a flag set in the four boxes. Three use HasFlag, while lightCheckBox is checked
        /// only when Execute is the only flag present.
        /// </summary>
        private void ShowFlags(Permissions flags) {
            countInCheckBox.Checked = flags.HasFlag(Permissions.Read);
            metronomeCheckBox.Checked = flags.HasFlag(Permissions.Write);
            lightCheckBox.Checked = flags == Permissions.Execute;
            scrollCheckBox.Checked = flags.HasFlag(Permissions.Delete);
        }

        /// <summary>
        /// Copies the selected slot into every editor control, or blanks them when nothing is
        /// selected. It does nothing while controlsReady is already false, and it clears the flag
        /// while working so the handlers fired by these assignments do not write back. TryResetLoop
        /// runs first so the boxes show the loop after any reset for the current mode.
        /// </summary>
        private void RefreshControls() {
            if (!controlsReady)
                return;

            controlsReady = false;
            SampleSlot slot = samplesList.SelectedItem as SampleSlot;

            if (slot != null) {
                slot.TryResetLoop(bank.Mode);

                loopStartTextBox.Text = slot.Loop.Start.ToString();
                loopEndTextBox.Text = slot.Loop.End.ToString();
                sampleEndTextBox.Text = slot.Loop.Length.ToString();
                idTextBox.Text = slot.Loop.Id.ToString();

                // Stored notes above 127 are shown as index 127. An inverted slot shows its root
                // note in the high-note box.
                rootNoteComboBox.SelectedIndex = Math.Min(slot.Tone.RootNote, (byte)127);
                highNoteComboBox.SelectedIndex = Math.Min(slot.Inverted ? slot.Tone.RootNote : slot.Tone.HighNote, (byte)127);
                highNoteComboBox.Enabled = bank.Mode == Availability.Disabled && !slot.Inverted;

                fineTuneUpDown.Value = slot.Tone.FineTune;
                levelUpDown.Value = slot.Tone.Level;
                panUpDown.Value = slot.Tone.Pan;
                widthUpDown.Value = slot.Tone.Width;

                invertedCheckBox.Checked = slot.Inverted;

                ShowFlags(slot.Flags);

                // A dark button marks a slot index that holds saved values.
                slot1Button.BackColor = slot.IsSlotSet(0) ? SystemColors.ControlDark : DefaultBackColor;
                slot2Button.BackColor = slot.IsSlotSet(1) ? SystemColors.ControlDark : DefaultBackColor;
                slot3Button.BackColor = slot.IsSlotSet(2) ? SystemColors.ControlDark : DefaultBackColor;
                slot4Button.BackColor = slot.IsSlotSet(3) ? SystemColors.ControlDark : DefaultBackColor;

                slot5Button.BackColor = slot.IsSlotSet(4) ? SystemColors.ControlDark : DefaultBackColor;
                slot6Button.BackColor = slot.IsSlotSet(5) ? SystemColors.ControlDark : DefaultBackColor;
                slot7Button.BackColor = slot.IsSlotSet(6) ? SystemColors.ControlDark : DefaultBackColor;
                slot8Button.BackColor = slot.IsSlotSet(7) ? SystemColors.ControlDark : DefaultBackColor;
            }
            else {
                lightCheckBox.Checked = false;
                countInCheckBox.Checked = false;
                metronomeCheckBox.Checked = false;
                scrollCheckBox.Checked = false;

                slot1Button.BackColor = DefaultBackColor;
                slot2Button.BackColor = DefaultBackColor;
                slot3Button.BackColor = DefaultBackColor;
                slot4Button.BackColor = DefaultBackColor;

                slot5Button.BackColor = DefaultBackColor;
                slot6Button.BackColor = DefaultBackColor;
                slot7Button.BackColor = DefaultBackColor;
                slot8Button.BackColor = DefaultBackColor;

                loopStartTextBox.Clear();
                loopEndTextBox.Clear();
                sampleEndTextBox.Clear();
                idTextBox.Clear();

                invertedCheckBox.Checked = false;
                rootNoteComboBox.SelectedIndex = -1;
                highNoteComboBox.SelectedIndex = -1;

                widthUpDown.Value = 0;
                levelUpDown.Value = 0;
                fineTuneUpDown.Value = 0;
                panUpDown.Value = 0;
            }

            controlsReady = true;
        }

        /// <summary>
        /// Folders are walked recursively, files first and then subfolders. Each file goes to
        /// bank.LoadSample. Paths that vanish are skipped silently; other exceptions propagate to
        /// the caller.
        /// </summary>
        private void AddPath(string path) {
            try {
                FileAttributes attributes = File.GetAttributes(path);
                if (attributes.HasFlag(FileAttributes.Directory)) {
                    foreach (string file in Directory.GetFiles(path)) {
                        AddPath(file);
                    }

                    foreach (string directory in Directory.GetDirectories(path)) {
                        AddPath(directory);
                    }
                }
                else {
                    bank.LoadSample(path);
                    // In Enabled mode the Add button is turned off once the bank holds a sample.
                    if (bank.Mode == Availability.Enabled && bank.Samples.Count > 0) {
                        addButton.Enabled = false;
                    }
                }
            }
            catch (FileNotFoundException) {
            }
            catch (DirectoryNotFoundException) {
            }
        }

        /// <summary>
        /// Plots the slot's two-byte samples, read with BitConverter.ToInt16. Point updates are
        /// suspended during filling so the chart redraws once.
        /// </summary>
        private void DrawWaveform(SampleSlot slot) {
            var series = waveformChart.Series[0];
            series.Points.SuspendUpdates();

            var sampleCount = slot.Data.Length / 2;
            var width = waveformChart.Width;

            // Desenha a forma de ondas sem empilhar muitas colunas no eixo X
            if (width * 2 >= sampleCount) {
                for (int i = 0; i < sampleCount; i++) {
                    short value = System.BitConverter.ToInt16(slot.Data, i * 2);

                    series.Points.AddXY(i, value);
                }
            }
            else {
                // Here sampleCount exceeds twice the width, so step is at least 2. For example,
                // 5460 samples over 546 pixels give step 10. A min/max pair is emitted whenever i
                // is a multiple of step, with the range reset after each pair. The first pair, at
                // i = 0, covers only sample 0, and each later pair covers the step samples before
                // it.
                int step = sampleCount / width;

                int column = 0;
                int min = int.MaxValue;
                int max = int.MinValue;

                for (int i = 0; i < sampleCount; i++) {
                    short value = System.BitConverter.ToInt16(slot.Data, i * 2);

                    if (value < min) {
                        min = value;
                    }

                    if (value > max) {
                        max = value;
                    }

                    if (i % step == 0) {
                        series.Points.AddXY(column, min);
                        series.Points.AddXY(column, max);

                        min = int.MaxValue;
                        max = int.MinValue;
                        ++column;
                    }
                }
            }

            waveformGroup.Text = StringTable.GetString90();

            series.Points.ResumeUpdates();
        }

        /// <summary>
        /// Disposes the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-held controls; their layout, numeric ranges and event wiring are set in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox samplesGroup;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox nameGroup;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.GroupBox parametersGroup;
        private System.Windows.Forms.GroupBox typeGroup;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.GroupBox headerGroup;
        private System.Windows.Forms.GroupBox samplesSection;
        private System.Windows.Forms.ComboBox highNoteComboBox;
        private System.Windows.Forms.ComboBox rootNoteComboBox;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.Label panLabel;
        private System.Windows.Forms.Label levelLabel;
        private System.Windows.Forms.Label fineTuneLabel;
        private System.Windows.Forms.Label highNoteLabel;
        private System.Windows.Forms.Label rootNoteLabel;
        private System.Windows.Forms.GroupBox modeGroup;
        private System.Windows.Forms.RadioButton separateRadio;
        private System.Windows.Forms.RadioButton sharedRadio;
        private System.Windows.Forms.GroupBox loopGroup;
        private System.Windows.Forms.Label sampleEndLabel;
        private System.Windows.Forms.Label loopEndLabel;
        private System.Windows.Forms.Label loopStartLabel;
        private System.Windows.Forms.TextBox sampleEndTextBox;
        private System.Windows.Forms.TextBox loopStartTextBox;
        private System.Windows.Forms.TextBox loopEndTextBox;
        private System.Windows.Forms.GroupBox waveformGroup;
        private System.Windows.Forms.CheckBox filterCheckBox;
        private System.Windows.Forms.DataVisualization.Charting.Chart waveformChart;
        private System.Windows.Forms.NumericUpDown fineTuneUpDown;
        private System.Windows.Forms.NumericUpDown widthUpDown;
        private System.Windows.Forms.NumericUpDown panUpDown;
        private System.Windows.Forms.NumericUpDown levelUpDown;
        private System.Windows.Forms.CheckBox lightCheckBox;
        private System.Windows.Forms.CheckBox invertedCheckBox;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.ListBox samplesList;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button detectRootButton;
        private System.Windows.Forms.Button loopEndForwardButton;
        private System.Windows.Forms.Button loopStartForwardButton;
        private System.Windows.Forms.Button loopStartBackButton;
        private System.Windows.Forms.Button loopEndBackButton;
        private System.Windows.Forms.Button sampleEndBackButton;
        private System.Windows.Forms.Button sampleEndForwardButton;
        private System.Windows.Forms.Button slot1Button;
        private System.Windows.Forms.Button slot2Button;
        private System.Windows.Forms.Button slot3Button;
        private System.Windows.Forms.Button slot4Button;
        private System.Windows.Forms.Button slot5Button;
        private System.Windows.Forms.Button slot6Button;
        private System.Windows.Forms.Button slot7Button;
        private System.Windows.Forms.Button slot8Button;
        private System.Windows.Forms.Label slotsLabel;
        private System.Windows.Forms.CheckBox zeroCrossingCheckBox;
        private System.Windows.Forms.Button swapButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button convertButton;
        private System.Windows.Forms.Button fitHighNoteButton;
        private System.Windows.Forms.Button buildOctavesButton;
        private System.Windows.Forms.CheckBox metronomeCheckBox;
        private System.Windows.Forms.CheckBox countInCheckBox;
        private System.Windows.Forms.CheckBox scrollCheckBox;
        private System.Windows.Forms.Button analyzeButton;
        private System.Windows.Forms.Label centsLabel;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.Label frequencyLabel;
        private System.Windows.Forms.TextBox idTextBox;

        /// <summary>
        /// Builds and positions the controls and wires every handler used above. It sets the
        /// spinner ranges that upDown_ValueChanged relies on (fine tune -120..120, level -99..0,
        /// pan and width -50..50) and a 10-character limit on the name box. The constructor calls
        /// it before any model values are applied.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.samplesGroup = new System.Windows.Forms.GroupBox();
            this.samplesList = new System.Windows.Forms.ListBox();
            this.buildOctavesButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.nameGroup = new System.Windows.Forms.GroupBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.parametersGroup = new System.Windows.Forms.GroupBox();
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.fitHighNoteButton = new System.Windows.Forms.Button();
            this.invertedCheckBox = new System.Windows.Forms.CheckBox();
            this.detectRootButton = new System.Windows.Forms.Button();
            this.widthUpDown = new System.Windows.Forms.NumericUpDown();
            this.panUpDown = new System.Windows.Forms.NumericUpDown();
            this.levelUpDown = new System.Windows.Forms.NumericUpDown();
            this.fineTuneUpDown = new System.Windows.Forms.NumericUpDown();
            this.highNoteComboBox = new System.Windows.Forms.ComboBox();
            this.rootNoteComboBox = new System.Windows.Forms.ComboBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.panLabel = new System.Windows.Forms.Label();
            this.levelLabel = new System.Windows.Forms.Label();
            this.fineTuneLabel = new System.Windows.Forms.Label();
            this.highNoteLabel = new System.Windows.Forms.Label();
            this.rootNoteLabel = new System.Windows.Forms.Label();
            this.typeGroup = new System.Windows.Forms.GroupBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.headerGroup = new System.Windows.Forms.GroupBox();
            this.modeGroup = new System.Windows.Forms.GroupBox();
            this.separateRadio = new System.Windows.Forms.RadioButton();
            this.sharedRadio = new System.Windows.Forms.RadioButton();
            this.samplesSection = new System.Windows.Forms.GroupBox();
            this.slotsLabel = new System.Windows.Forms.Label();
            this.slot8Button = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.slot7Button = new System.Windows.Forms.Button();
            this.loopGroup = new System.Windows.Forms.GroupBox();
            this.scrollCheckBox = new System.Windows.Forms.CheckBox();
            this.metronomeCheckBox = new System.Windows.Forms.CheckBox();
            this.countInCheckBox = new System.Windows.Forms.CheckBox();
            this.swapButton = new System.Windows.Forms.Button();
            this.zeroCrossingCheckBox = new System.Windows.Forms.CheckBox();
            this.sampleEndForwardButton = new System.Windows.Forms.Button();
            this.sampleEndBackButton = new System.Windows.Forms.Button();
            this.loopEndBackButton = new System.Windows.Forms.Button();
            this.loopStartBackButton = new System.Windows.Forms.Button();
            this.loopEndForwardButton = new System.Windows.Forms.Button();
            this.lightCheckBox = new System.Windows.Forms.CheckBox();
            this.loopStartForwardButton = new System.Windows.Forms.Button();
            this.sampleEndLabel = new System.Windows.Forms.Label();
            this.loopEndLabel = new System.Windows.Forms.Label();
            this.loopStartLabel = new System.Windows.Forms.Label();
            this.sampleEndTextBox = new System.Windows.Forms.TextBox();
            this.loopStartTextBox = new System.Windows.Forms.TextBox();
            this.loopEndTextBox = new System.Windows.Forms.TextBox();
            this.slot6Button = new System.Windows.Forms.Button();
            this.slot5Button = new System.Windows.Forms.Button();
            this.slot4Button = new System.Windows.Forms.Button();
            this.slot1Button = new System.Windows.Forms.Button();
            this.slot3Button = new System.Windows.Forms.Button();
            this.slot2Button = new System.Windows.Forms.Button();
            this.centsLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.frequencyLabel = new System.Windows.Forms.Label();
            this.waveformGroup = new System.Windows.Forms.GroupBox();
            this.filterCheckBox = new System.Windows.Forms.CheckBox();
            this.waveformChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.cancelButton = new System.Windows.Forms.Button();
            this.convertButton = new System.Windows.Forms.Button();
            this.analyzeButton = new System.Windows.Forms.Button();
            this.samplesGroup.SuspendLayout();
            this.nameGroup.SuspendLayout();
            this.parametersGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fineTuneUpDown)).BeginInit();
            this.typeGroup.SuspendLayout();
            this.headerGroup.SuspendLayout();
            this.modeGroup.SuspendLayout();
            this.samplesSection.SuspendLayout();
            this.loopGroup.SuspendLayout();
            this.waveformGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveformChart)).BeginInit();
            this.SuspendLayout();
            // 
            // samplesList
            // 
            this.samplesList.AllowDrop = true;
            this.samplesList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.samplesList.FormattingEnabled = true;
            this.samplesList.Location = new System.Drawing.Point(6, 19);
            this.samplesList.Name = StringTable.GetString91();
            this.samplesList.Size = new System.Drawing.Size(188, 273);
            this.samplesList.TabIndex = 4;
            this.samplesList.SelectedIndexChanged += new System.EventHandler(this.samplesList_SelectedIndexChanged);
            this.samplesList.DragDrop += new System.Windows.Forms.DragEventHandler(this.samplesList_DragDrop);
            this.samplesList.DragEnter += new System.Windows.Forms.DragEventHandler(samplesList_DragEnter);
            this.samplesList.KeyDown += new System.Windows.Forms.KeyEventHandler(samplesList_KeyDown);
            this.samplesList.MouseDown += new System.Windows.Forms.MouseEventHandler(samplesList_MouseDown);
            this.samplesList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.samplesList_MouseMove);
            // 
            // samplesGroup
            // 
            this.samplesGroup.Controls.Add(this.buildOctavesButton);
            this.samplesGroup.Controls.Add(this.exportButton);
            this.samplesGroup.Controls.Add(this.samplesList);
            this.samplesGroup.Location = new System.Drawing.Point(6, 48);
            this.samplesGroup.Name = StringTable.GetString92();
            this.samplesGroup.Size = new System.Drawing.Size(200, 329);
            this.samplesGroup.TabIndex = 0;
            this.samplesGroup.TabStop = false;
            this.samplesGroup.Text = StringTable.GetString93();
            // 
            // buildOctavesButton
            // 
            this.buildOctavesButton.Location = new System.Drawing.Point(6, 300);
            this.buildOctavesButton.Name = StringTable.GetString94();
            this.buildOctavesButton.Size = new System.Drawing.Size(85, 23);
            this.buildOctavesButton.TabIndex = 18;
            this.buildOctavesButton.Text = StringTable.GetString95();
            this.buildOctavesButton.Click += new System.EventHandler(this.buildOctavesButton_Click);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(97, 300);
            this.exportButton.Name = StringTable.GetString96();
            this.exportButton.Size = new System.Drawing.Size(97, 23);
            this.exportButton.TabIndex = 31;
            this.exportButton.Text = StringTable.GetString97();
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(402, 625);
            this.okButton.Name = StringTable.GetString98();
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 14;
            this.okButton.Text = StringTable.GetString99();
            this.okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // nameGroup
            // 
            this.nameGroup.Controls.Add(this.nameTextBox);
            this.nameGroup.Location = new System.Drawing.Point(12, 19);
            this.nameGroup.Name = StringTable.GetString100();
            this.nameGroup.Size = new System.Drawing.Size(178, 56);
            this.nameGroup.TabIndex = 0;
            this.nameGroup.TabStop = false;
            this.nameGroup.Text = StringTable.GetString101();
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(19, 25);
            this.nameTextBox.MaxLength = 10;
            this.nameTextBox.Name = StringTable.GetString102();
            this.nameTextBox.Size = new System.Drawing.Size(144, 20);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.Click += new System.EventHandler(this.textBox_Click);
            this.nameTextBox.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            // 
            // parametersGroup
            // 
            this.parametersGroup.Controls.Add(this.idTextBox);
            this.parametersGroup.Controls.Add(this.fitHighNoteButton);
            this.parametersGroup.Controls.Add(this.invertedCheckBox);
            this.parametersGroup.Controls.Add(this.detectRootButton);
            this.parametersGroup.Controls.Add(this.widthUpDown);
            this.parametersGroup.Controls.Add(this.panUpDown);
            this.parametersGroup.Controls.Add(this.levelUpDown);
            this.parametersGroup.Controls.Add(this.fineTuneUpDown);
            this.parametersGroup.Controls.Add(this.highNoteComboBox);
            this.parametersGroup.Controls.Add(this.rootNoteComboBox);
            this.parametersGroup.Controls.Add(this.widthLabel);
            this.parametersGroup.Controls.Add(this.panLabel);
            this.parametersGroup.Controls.Add(this.levelLabel);
            this.parametersGroup.Controls.Add(this.fineTuneLabel);
            this.parametersGroup.Controls.Add(this.highNoteLabel);
            this.parametersGroup.Controls.Add(this.rootNoteLabel);
            this.parametersGroup.Location = new System.Drawing.Point(212, 235);
            this.parametersGroup.Name = StringTable.GetString103();
            this.parametersGroup.Size = new System.Drawing.Size(328, 143);
            this.parametersGroup.TabIndex = 0;
            this.parametersGroup.TabStop = false;
            this.parametersGroup.Text = StringTable.GetString104();
            // 
            // idTextBox
            // 
            this.idTextBox.Location = new System.Drawing.Point(244, 0);
            this.idTextBox.Name = StringTable.GetString105();
            this.idTextBox.Size = new System.Drawing.Size(61, 20);
            this.idTextBox.TabIndex = 35;
            this.idTextBox.TextChanged += new System.EventHandler(textBox_TextChanged);
            // 
            // fitHighNoteButton
            // 
            this.fitHighNoteButton.Location = new System.Drawing.Point(186, 56);
            this.fitHighNoteButton.Name = StringTable.GetString106();
            this.fitHighNoteButton.Size = new System.Drawing.Size(121, 23);
            this.fitHighNoteButton.TabIndex = 17;
            this.fitHighNoteButton.Text = StringTable.GetString107();
            this.fitHighNoteButton.Click += new System.EventHandler(this.fitHighNoteButton_Click);
            // 
            // invertedCheckBox
            // 
            this.invertedCheckBox.AutoSize = true;
            this.invertedCheckBox.Location = new System.Drawing.Point(87, 0);
            this.invertedCheckBox.Name = StringTable.GetString108();
            this.invertedCheckBox.Size = new System.Drawing.Size(75, 17);
            this.invertedCheckBox.TabIndex = 9;
            this.invertedCheckBox.Text = StringTable.GetString109();
            this.invertedCheckBox.CheckedChanged += new System.EventHandler(this.invertedCheckBox_CheckedChanged);
            // 
            // detectRootButton
            // 
            this.detectRootButton.Location = new System.Drawing.Point(29, 56);
            this.detectRootButton.Name = StringTable.GetString110();
            this.detectRootButton.Size = new System.Drawing.Size(121, 23);
            this.detectRootButton.TabIndex = 16;
            this.detectRootButton.Text = StringTable.GetString111();
            this.detectRootButton.Click += new System.EventHandler(this.detectRootButton_Click);
            // 
            // widthUpDown
            // 
            this.widthUpDown.Location = new System.Drawing.Point(244, 111);
            this.widthUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.widthUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.widthUpDown.Name = StringTable.GetString112();
            this.widthUpDown.Size = new System.Drawing.Size(63, 20);
            this.widthUpDown.TabIndex = 13;
            this.widthUpDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // panUpDown
            // 
            this.panUpDown.Location = new System.Drawing.Point(87, 111);
            this.panUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.panUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.panUpDown.Name = StringTable.GetString113();
            this.panUpDown.Size = new System.Drawing.Size(63, 20);
            this.panUpDown.TabIndex = 12;
            this.panUpDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // levelUpDown
            // 
            this.levelUpDown.Location = new System.Drawing.Point(244, 85);
            this.levelUpDown.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.levelUpDown.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.levelUpDown.Name = StringTable.GetString114();
            this.levelUpDown.Size = new System.Drawing.Size(63, 20);
            this.levelUpDown.TabIndex = 11;
            this.levelUpDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // fineTuneUpDown
            // 
            this.fineTuneUpDown.Location = new System.Drawing.Point(87, 85);
            this.fineTuneUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.fineTuneUpDown.Minimum = new decimal(new int[] {
            120,
            0,
            0,
            -2147483648});
            this.fineTuneUpDown.Name = StringTable.GetString115();
            this.fineTuneUpDown.Size = new System.Drawing.Size(63, 20);
            this.fineTuneUpDown.TabIndex = 10;
            this.fineTuneUpDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // highNoteComboBox
            // 
            this.highNoteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.highNoteComboBox.Location = new System.Drawing.Point(244, 29);
            this.highNoteComboBox.MaxDropDownItems = 20;
            this.highNoteComboBox.Name = StringTable.GetString116();
            this.highNoteComboBox.Size = new System.Drawing.Size(63, 21);
            this.highNoteComboBox.TabIndex = 9;
            this.highNoteComboBox.SelectedValueChanged += new System.EventHandler(this.noteComboBox_SelectedValueChanged);
            // 
            // rootNoteComboBox
            // 
            this.rootNoteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rootNoteComboBox.Location = new System.Drawing.Point(87, 29);
            this.rootNoteComboBox.MaxDropDownItems = 20;
            this.rootNoteComboBox.Name = StringTable.GetString117();
            this.rootNoteComboBox.Size = new System.Drawing.Size(63, 21);
            this.rootNoteComboBox.TabIndex = 8;
            this.rootNoteComboBox.SelectedValueChanged += new System.EventHandler(this.noteComboBox_SelectedValueChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(174, 113);
            this.widthLabel.Name = StringTable.GetString118();
            this.widthLabel.Size = new System.Drawing.Size(67, 13);
            this.widthLabel.TabIndex = 0;
            this.widthLabel.Text = StringTable.GetString119();
            // 
            // panLabel
            // 
            this.panLabel.AutoSize = true;
            this.panLabel.Location = new System.Drawing.Point(17, 113);
            this.panLabel.Name = StringTable.GetString120();
            this.panLabel.Size = new System.Drawing.Size(59, 13);
            this.panLabel.TabIndex = 0;
            this.panLabel.Text = StringTable.GetString121();
            // 
            // levelLabel
            // 
            this.levelLabel.AutoSize = true;
            this.levelLabel.Location = new System.Drawing.Point(174, 87);
            this.levelLabel.Name = StringTable.GetString122();
            this.levelLabel.Size = new System.Drawing.Size(33, 13);
            this.levelLabel.TabIndex = 0;
            this.levelLabel.Text = StringTable.GetString123();
            // 
            // fineTuneLabel
            // 
            this.fineTuneLabel.AutoSize = true;
            this.fineTuneLabel.Location = new System.Drawing.Point(17, 87);
            this.fineTuneLabel.Name = StringTable.GetString124();
            this.fineTuneLabel.Size = new System.Drawing.Size(57, 13);
            this.fineTuneLabel.TabIndex = 0;
            this.fineTuneLabel.Text = StringTable.GetString125();
            // 
            // highNoteLabel
            // 
            this.highNoteLabel.AutoSize = true;
            this.highNoteLabel.Location = new System.Drawing.Point(174, 32);
            this.highNoteLabel.Name = StringTable.GetString126();
            this.highNoteLabel.Size = new System.Drawing.Size(47, 13);
            this.highNoteLabel.TabIndex = 0;
            this.highNoteLabel.Text = StringTable.GetString127();
            // 
            // rootNoteLabel
            // 
            this.rootNoteLabel.AutoSize = true;
            this.rootNoteLabel.Location = new System.Drawing.Point(17, 32);
            this.rootNoteLabel.Name = StringTable.GetString128();
            this.rootNoteLabel.Size = new System.Drawing.Size(56, 13);
            this.rootNoteLabel.TabIndex = 6;
            this.rootNoteLabel.Text = StringTable.GetString129();
            // 
            // typeGroup
            // 
            this.typeGroup.Controls.Add(this.typeLabel);
            this.typeGroup.Location = new System.Drawing.Point(196, 19);
            this.typeGroup.Name = StringTable.GetString130();
            this.typeGroup.Size = new System.Drawing.Size(160, 56);
            this.typeGroup.TabIndex = 0;
            this.typeGroup.TabStop = false;
            this.typeGroup.Text = StringTable.GetString131();
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Font = new System.Drawing.Font(StringTable.GetString132(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.typeLabel.Location = new System.Drawing.Point(13, 28);
            this.typeLabel.Name = StringTable.GetString133();
            this.typeLabel.Size = new System.Drawing.Size(80, 13);
            this.typeLabel.TabIndex = 0;
            this.typeLabel.Text = StringTable.GetString133();
            // 
            // headerGroup
            // 
            this.headerGroup.Controls.Add(this.modeGroup);
            this.headerGroup.Controls.Add(this.nameGroup);
            this.headerGroup.Controls.Add(this.typeGroup);
            this.headerGroup.Location = new System.Drawing.Point(12, 12);
            this.headerGroup.Name = StringTable.GetString134();
            this.headerGroup.Size = new System.Drawing.Size(546, 81);
            this.headerGroup.TabIndex = 0;
            this.headerGroup.TabStop = false;
            this.headerGroup.Text = StringTable.GetString135();
            // 
            // modeGroup
            // 
            this.modeGroup.Controls.Add(this.separateRadio);
            this.modeGroup.Controls.Add(this.sharedRadio);
            this.modeGroup.Location = new System.Drawing.Point(362, 19);
            this.modeGroup.Name = StringTable.GetString136();
            this.modeGroup.Size = new System.Drawing.Size(178, 56);
            this.modeGroup.TabIndex = 0;
            this.modeGroup.TabStop = false;
            this.modeGroup.Text = StringTable.GetString137();
            // 
            // separateRadio
            // 
            this.separateRadio.AutoSize = true;
            this.separateRadio.Location = new System.Drawing.Point(18, 28);
            this.separateRadio.Name = StringTable.GetString138();
            this.separateRadio.Size = new System.Drawing.Size(48, 17);
            this.separateRadio.TabIndex = 2;
            this.separateRadio.TabStop = true;
            this.separateRadio.Text = StringTable.GetString139();
            this.separateRadio.CheckedChanged += new System.EventHandler(this.modeRadio_CheckedChanged);
            // 
            // sharedRadio
            // 
            this.sharedRadio.AutoSize = true;
            this.sharedRadio.Location = new System.Drawing.Point(75, 28);
            this.sharedRadio.Name = StringTable.GetString140();
            this.sharedRadio.Size = new System.Drawing.Size(59, 17);
            this.sharedRadio.TabIndex = 3;
            this.sharedRadio.TabStop = true;
            this.sharedRadio.Text = StringTable.GetString141();
            this.sharedRadio.CheckedChanged += new System.EventHandler(this.modeRadio_CheckedChanged);
            // 
            // samplesSection
            // 
            this.samplesSection.Controls.Add(this.slotsLabel);
            this.samplesSection.Controls.Add(this.slot8Button);
            this.samplesSection.Controls.Add(this.addButton);
            this.samplesSection.Controls.Add(this.slot7Button);
            this.samplesSection.Controls.Add(this.loopGroup);
            this.samplesSection.Controls.Add(this.slot6Button);
            this.samplesSection.Controls.Add(this.samplesGroup);
            this.samplesSection.Controls.Add(this.slot5Button);
            this.samplesSection.Controls.Add(this.parametersGroup);
            this.samplesSection.Controls.Add(this.slot4Button);
            this.samplesSection.Controls.Add(this.slot1Button);
            this.samplesSection.Controls.Add(this.slot3Button);
            this.samplesSection.Controls.Add(this.slot2Button);
            this.samplesSection.Location = new System.Drawing.Point(12, 236);
            this.samplesSection.Name = StringTable.GetString142();
            this.samplesSection.Size = new System.Drawing.Size(546, 383);
            this.samplesSection.TabIndex = 0;
            this.samplesSection.TabStop = false;
            this.samplesSection.Text = StringTable.GetString143();
            // 
            // slotsLabel
            // 
            this.slotsLabel.AutoSize = true;
            this.slotsLabel.Location = new System.Drawing.Point(189, 24);
            this.slotsLabel.Name = StringTable.GetString144();
            this.slotsLabel.Size = new System.Drawing.Size(98, 13);
            this.slotsLabel.TabIndex = 30;
            this.slotsLabel.Text = StringTable.GetString145();
            // 
            // slot8Button
            // 
            this.slot8Button.Location = new System.Drawing.Point(509, 19);
            this.slot8Button.Name = StringTable.GetString146();
            this.slot8Button.Size = new System.Drawing.Size(24, 23);
            this.slot8Button.TabIndex = 29;
            this.slot8Button.Text = StringTable.GetString147();
            this.slot8Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(12, 19);
            this.addButton.Name = StringTable.GetString148();
            this.addButton.Size = new System.Drawing.Size(97, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = StringTable.GetString149();
            this.addButton.Click += new System.EventHandler(addButton_Click);
            // 
            // slot7Button
            // 
            this.slot7Button.Location = new System.Drawing.Point(479, 19);
            this.slot7Button.Name = StringTable.GetString150();
            this.slot7Button.Size = new System.Drawing.Size(24, 23);
            this.slot7Button.TabIndex = 28;
            this.slot7Button.Text = StringTable.GetString151();
            this.slot7Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // loopGroup
            // 
            this.loopGroup.Controls.Add(this.scrollCheckBox);
            this.loopGroup.Controls.Add(this.metronomeCheckBox);
            this.loopGroup.Controls.Add(this.countInCheckBox);
            this.loopGroup.Controls.Add(this.swapButton);
            this.loopGroup.Controls.Add(this.zeroCrossingCheckBox);
            this.loopGroup.Controls.Add(this.sampleEndForwardButton);
            this.loopGroup.Controls.Add(this.sampleEndBackButton);
            this.loopGroup.Controls.Add(this.loopEndBackButton);
            this.loopGroup.Controls.Add(this.loopStartBackButton);
            this.loopGroup.Controls.Add(this.loopEndForwardButton);
            this.loopGroup.Controls.Add(this.lightCheckBox);
            this.loopGroup.Controls.Add(this.loopStartForwardButton);
            this.loopGroup.Controls.Add(this.sampleEndLabel);
            this.loopGroup.Controls.Add(this.loopEndLabel);
            this.loopGroup.Controls.Add(this.loopStartLabel);
            this.loopGroup.Controls.Add(this.sampleEndTextBox);
            this.loopGroup.Controls.Add(this.loopStartTextBox);
            this.loopGroup.Controls.Add(this.loopEndTextBox);
            this.loopGroup.Location = new System.Drawing.Point(212, 48);
            this.loopGroup.Name = StringTable.GetString152();
            this.loopGroup.Size = new System.Drawing.Size(328, 181);
            this.loopGroup.TabIndex = 0;
            this.loopGroup.TabStop = false;
            this.loopGroup.Text = StringTable.GetString153();
            // 
            // scrollCheckBox
            // 
            this.scrollCheckBox.AutoSize = true;
            this.scrollCheckBox.Location = new System.Drawing.Point(29, 50);
            this.scrollCheckBox.Name = StringTable.GetString154();
            this.scrollCheckBox.Size = new System.Drawing.Size(98, 17);
            this.scrollCheckBox.TabIndex = 34;
            this.scrollCheckBox.Text = StringTable.GetString155();
            this.scrollCheckBox.Click += new System.EventHandler(flagCheckBox_Click);
            // 
            // metronomeCheckBox
            // 
            this.metronomeCheckBox.AutoSize = true;
            this.metronomeCheckBox.Location = new System.Drawing.Point(147, 50);
            this.metronomeCheckBox.Name = StringTable.GetString156();
            this.metronomeCheckBox.Size = new System.Drawing.Size(113, 17);
            this.metronomeCheckBox.TabIndex = 33;
            this.metronomeCheckBox.Text = StringTable.GetString157();
            this.metronomeCheckBox.Click += new System.EventHandler(flagCheckBox_Click);
            // 
            // countInCheckBox
            // 
            this.countInCheckBox.AutoSize = true;
            this.countInCheckBox.Location = new System.Drawing.Point(147, 27);
            this.countInCheckBox.Name = StringTable.GetString158();
            this.countInCheckBox.Size = new System.Drawing.Size(123, 17);
            this.countInCheckBox.TabIndex = 32;
            this.countInCheckBox.Text = StringTable.GetString159();
            this.countInCheckBox.Click += new System.EventHandler(flagCheckBox_Click);
            // 
            // swapButton
            // 
            this.swapButton.Location = new System.Drawing.Point(29, 147);
            this.swapButton.Name = StringTable.GetString160();
            this.swapButton.Size = new System.Drawing.Size(121, 23);
            this.swapButton.TabIndex = 31;
            this.swapButton.Text = StringTable.GetString161();
            this.swapButton.Click += new System.EventHandler(this.swapButton_Click);
            // 
            // zeroCrossingCheckBox
            // 
            this.zeroCrossingCheckBox.AutoSize = true;
            this.zeroCrossingCheckBox.Location = new System.Drawing.Point(191, 151);
            this.zeroCrossingCheckBox.Name = StringTable.GetString162();
            this.zeroCrossingCheckBox.Size = new System.Drawing.Size(91, 17);
            this.zeroCrossingCheckBox.TabIndex = 22;
            this.zeroCrossingCheckBox.Text = StringTable.GetString163();
            // 
            // sampleEndForwardButton
            // 
            this.sampleEndForwardButton.Location = new System.Drawing.Point(297, 118);
            this.sampleEndForwardButton.Name = StringTable.GetString164();
            this.sampleEndForwardButton.Size = new System.Drawing.Size(25, 23);
            this.sampleEndForwardButton.TabIndex = 21;
            this.sampleEndForwardButton.Text = StringTable.GetString165();
            this.sampleEndForwardButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // sampleEndBackButton
            // 
            this.sampleEndBackButton.Location = new System.Drawing.Point(259, 118);
            this.sampleEndBackButton.Name = StringTable.GetString166();
            this.sampleEndBackButton.Size = new System.Drawing.Size(26, 23);
            this.sampleEndBackButton.TabIndex = 20;
            this.sampleEndBackButton.Text = StringTable.GetString167();
            this.sampleEndBackButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // loopEndBackButton
            // 
            this.loopEndBackButton.Location = new System.Drawing.Point(155, 118);
            this.loopEndBackButton.Name = StringTable.GetString168();
            this.loopEndBackButton.Size = new System.Drawing.Size(24, 23);
            this.loopEndBackButton.TabIndex = 19;
            this.loopEndBackButton.Text = StringTable.GetString167();
            this.loopEndBackButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // loopStartBackButton
            // 
            this.loopStartBackButton.Location = new System.Drawing.Point(51, 118);
            this.loopStartBackButton.Name = StringTable.GetString169();
            this.loopStartBackButton.Size = new System.Drawing.Size(23, 23);
            this.loopStartBackButton.TabIndex = 18;
            this.loopStartBackButton.Text = StringTable.GetString167();
            this.loopStartBackButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // loopEndForwardButton
            // 
            this.loopEndForwardButton.Location = new System.Drawing.Point(191, 118);
            this.loopEndForwardButton.Name = StringTable.GetString170();
            this.loopEndForwardButton.Size = new System.Drawing.Size(25, 23);
            this.loopEndForwardButton.TabIndex = 10;
            this.loopEndForwardButton.Text = StringTable.GetString165();
            this.loopEndForwardButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // lightCheckBox
            // 
            this.lightCheckBox.AutoSize = true;
            this.lightCheckBox.Location = new System.Drawing.Point(29, 27);
            this.lightCheckBox.Name = StringTable.GetString171();
            this.lightCheckBox.Size = new System.Drawing.Size(64, 17);
            this.lightCheckBox.TabIndex = 8;
            this.lightCheckBox.Text = StringTable.GetString172();
            this.lightCheckBox.Click += new System.EventHandler(flagCheckBox_Click);
            // 
            // loopStartForwardButton
            // 
            this.loopStartForwardButton.Location = new System.Drawing.Point(87, 118);
            this.loopStartForwardButton.Name = StringTable.GetString173();
            this.loopStartForwardButton.Size = new System.Drawing.Size(25, 23);
            this.loopStartForwardButton.TabIndex = 9;
            this.loopStartForwardButton.Text = StringTable.GetString165();
            this.loopStartForwardButton.Click += new System.EventHandler(this.adjustButton_Click);
            // 
            // sampleEndLabel
            // 
            this.sampleEndLabel.AutoSize = true;
            this.sampleEndLabel.Location = new System.Drawing.Point(228, 95);
            this.sampleEndLabel.Name = StringTable.GetString174();
            this.sampleEndLabel.Size = new System.Drawing.Size(26, 13);
            this.sampleEndLabel.TabIndex = 0;
            this.sampleEndLabel.Text = StringTable.GetString175();
            // 
            // loopEndLabel
            // 
            this.loopEndLabel.AutoSize = true;
            this.loopEndLabel.Location = new System.Drawing.Point(119, 95);
            this.loopEndLabel.Name = StringTable.GetString176();
            this.loopEndLabel.Size = new System.Drawing.Size(31, 13);
            this.loopEndLabel.TabIndex = 0;
            this.loopEndLabel.Text = StringTable.GetString177();
            // 
            // loopStartLabel
            // 
            this.loopStartLabel.AutoSize = true;
            this.loopStartLabel.Location = new System.Drawing.Point(16, 95);
            this.loopStartLabel.Name = StringTable.GetString178();
            this.loopStartLabel.Size = new System.Drawing.Size(29, 13);
            this.loopStartLabel.TabIndex = 0;
            this.loopStartLabel.Text = StringTable.GetString179();
            // 
            // sampleEndTextBox
            // 
            this.sampleEndTextBox.Location = new System.Drawing.Point(260, 92);
            this.sampleEndTextBox.Name = StringTable.GetString180();
            this.sampleEndTextBox.Size = new System.Drawing.Size(61, 20);
            this.sampleEndTextBox.TabIndex = 7;
            this.sampleEndTextBox.Click += new System.EventHandler(this.textBox_Click);
            this.sampleEndTextBox.TextChanged += new System.EventHandler(textBox_TextChanged);
            this.sampleEndTextBox.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            // 
            // loopStartTextBox
            // 
            this.loopStartTextBox.Location = new System.Drawing.Point(51, 92);
            this.loopStartTextBox.Name = StringTable.GetString181();
            this.loopStartTextBox.Size = new System.Drawing.Size(61, 20);
            this.loopStartTextBox.TabIndex = 5;
            this.loopStartTextBox.Click += new System.EventHandler(this.textBox_Click);
            this.loopStartTextBox.TextChanged += new System.EventHandler(textBox_TextChanged);
            this.loopStartTextBox.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            // 
            // loopEndTextBox
            // 
            this.loopEndTextBox.Location = new System.Drawing.Point(155, 92);
            this.loopEndTextBox.Name = StringTable.GetString182();
            this.loopEndTextBox.Size = new System.Drawing.Size(61, 20);
            this.loopEndTextBox.TabIndex = 6;
            this.loopEndTextBox.Click += new System.EventHandler(this.textBox_Click);
            this.loopEndTextBox.TextChanged += new System.EventHandler(textBox_TextChanged);
            this.loopEndTextBox.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            // 
            // slot6Button
            // 
            this.slot6Button.Location = new System.Drawing.Point(449, 19);
            this.slot6Button.Name = StringTable.GetString183();
            this.slot6Button.Size = new System.Drawing.Size(24, 23);
            this.slot6Button.TabIndex = 27;
            this.slot6Button.Text = StringTable.GetString184();
            this.slot6Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // slot5Button
            // 
            this.slot5Button.Location = new System.Drawing.Point(419, 19);
            this.slot5Button.Name = StringTable.GetString185();
            this.slot5Button.Size = new System.Drawing.Size(24, 23);
            this.slot5Button.TabIndex = 26;
            this.slot5Button.Text = StringTable.GetString186();
            this.slot5Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // slot4Button
            // 
            this.slot4Button.Location = new System.Drawing.Point(389, 19);
            this.slot4Button.Name = StringTable.GetString187();
            this.slot4Button.Size = new System.Drawing.Size(24, 23);
            this.slot4Button.TabIndex = 25;
            this.slot4Button.Text = StringTable.GetString188();
            this.slot4Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // slot1Button
            // 
            this.slot1Button.Location = new System.Drawing.Point(299, 19);
            this.slot1Button.Name = StringTable.GetString189();
            this.slot1Button.Size = new System.Drawing.Size(24, 23);
            this.slot1Button.TabIndex = 22;
            this.slot1Button.Text = StringTable.GetString190();
            this.slot1Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // slot3Button
            // 
            this.slot3Button.Location = new System.Drawing.Point(359, 19);
            this.slot3Button.Name = StringTable.GetString191();
            this.slot3Button.Size = new System.Drawing.Size(24, 23);
            this.slot3Button.TabIndex = 24;
            this.slot3Button.Text = StringTable.GetString192();
            this.slot3Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // slot2Button
            // 
            this.slot2Button.Location = new System.Drawing.Point(329, 19);
            this.slot2Button.Name = StringTable.GetString193();
            this.slot2Button.Size = new System.Drawing.Size(24, 23);
            this.slot2Button.TabIndex = 23;
            this.slot2Button.Text = StringTable.GetString194();
            this.slot2Button.Click += new System.EventHandler(this.slotButton_Click);
            // 
            // centsLabel
            // 
            this.centsLabel.AutoSize = true;
            this.centsLabel.Location = new System.Drawing.Point(558, 356);
            this.centsLabel.Name = StringTable.GetString195();
            this.centsLabel.Size = new System.Drawing.Size(44, 13);
            this.centsLabel.TabIndex = 37;
            this.centsLabel.Text = StringTable.GetString195();
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.noteLabel.Location = new System.Drawing.Point(558, 334);
            this.noteLabel.Name = StringTable.GetString196();
            this.noteLabel.Size = new System.Drawing.Size(68, 13);
            this.noteLabel.TabIndex = 36;
            this.noteLabel.Text = StringTable.GetString196();
            // 
            // frequencyLabel
            // 
            this.frequencyLabel.AutoSize = true;
            this.frequencyLabel.Location = new System.Drawing.Point(558, 311);
            this.frequencyLabel.Name = StringTable.GetString197();
            this.frequencyLabel.Size = new System.Drawing.Size(41, 13);
            this.frequencyLabel.TabIndex = 35;
            this.frequencyLabel.Text = StringTable.GetString197();
            // 
            // waveformGroup
            // 
            this.waveformGroup.Controls.Add(this.filterCheckBox);
            this.waveformGroup.Controls.Add(this.waveformChart);
            this.waveformGroup.Location = new System.Drawing.Point(12, 99);
            this.waveformGroup.Name = StringTable.GetString198();
            this.waveformGroup.Size = new System.Drawing.Size(546, 131);
            this.waveformGroup.TabIndex = 0;
            this.waveformGroup.TabStop = false;
            this.waveformGroup.Text = StringTable.GetString199();
            // 
            // filterCheckBox
            // 
            this.filterCheckBox.AutoSize = true;
            this.filterCheckBox.Location = new System.Drawing.Point(471, 108);
            this.filterCheckBox.Name = StringTable.GetString200();
            this.filterCheckBox.Size = new System.Drawing.Size(68, 17);
            this.filterCheckBox.TabIndex = 0;
            this.filterCheckBox.Text = StringTable.GetString201();
            // 
            // waveformChart
            // 
            this.waveformChart.BackColor = System.Drawing.Color.Transparent;
            this.waveformChart.BorderSkin.BorderColor = System.Drawing.Color.Gray;
            chartArea1.Area3DStyle.Inclination = 0;
            chartArea1.Area3DStyle.IsRightAngleAxes = false;
            chartArea1.Area3DStyle.Rotation = 20;
            chartArea1.Area3DStyle.WallWidth = 1;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.LightGray;
            chartArea1.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.Name = StringTable.GetString202();
            this.waveformChart.ChartAreas.Add(chartArea1);
            this.waveformChart.Location = new System.Drawing.Point(0, 19);
            this.waveformChart.Name = StringTable.GetString203();
            series3.BorderWidth = 2;
            series3.ChartArea = StringTable.GetString202();
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.SplineArea;
            series3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(25)))), ((int)(((byte)(130)))));
            series3.Name = StringTable.GetString204();
            this.waveformChart.Series.Add(series3);
            this.waveformChart.Size = new System.Drawing.Size(546, 106);
            this.waveformChart.TabIndex = 0;
            this.waveformChart.Click += new System.EventHandler(this.waveformChart_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(483, 625);
            this.cancelButton.Name = StringTable.GetString205();
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = StringTable.GetString206();
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // convertButton
            // 
            this.convertButton.Location = new System.Drawing.Point(293, 625);
            this.convertButton.Name = StringTable.GetString207();
            this.convertButton.Size = new System.Drawing.Size(103, 23);
            this.convertButton.TabIndex = 17;
            this.convertButton.Text = StringTable.GetString208();
            this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
            // 
            // analyzeButton
            // 
            this.analyzeButton.Location = new System.Drawing.Point(212, 625);
            this.analyzeButton.Name = StringTable.GetString209();
            this.analyzeButton.Size = new System.Drawing.Size(75, 23);
            this.analyzeButton.TabIndex = 18;
            this.analyzeButton.Text = StringTable.GetString210();
            this.analyzeButton.Click += new System.EventHandler(this.analyzeButton_Click);
            // 
            // SampleEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 655);
            this.Controls.Add(this.centsLabel);
            this.Controls.Add(this.analyzeButton);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.frequencyLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.waveformGroup);
            this.Controls.Add(this.headerGroup);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.samplesSection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = StringTable.GetString211();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString211();
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(SampleEditorForm_FormClosing);
            this.samplesGroup.ResumeLayout(false);
            this.nameGroup.ResumeLayout(false);
            this.nameGroup.PerformLayout();
            this.parametersGroup.ResumeLayout(false);
            this.parametersGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fineTuneUpDown)).EndInit();
            this.typeGroup.ResumeLayout(false);
            this.typeGroup.PerformLayout();
            this.headerGroup.ResumeLayout(false);
            this.modeGroup.ResumeLayout(false);
            this.modeGroup.PerformLayout();
            this.samplesSection.ResumeLayout(false);
            this.samplesSection.PerformLayout();
            this.loopGroup.ResumeLayout(false);
            this.loopGroup.PerformLayout();
            this.waveformGroup.ResumeLayout(false);
            this.waveformGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveformChart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
