/*
 * Holds the program's literal strings, each returned by its own parameterless method: messages and
 * dialog titles, note-name spellings, Windows Forms control names and captions, file-dialog
 * filters, file extensions and four-character chunk tags. Every method returns a constant except
 * GetString87, which depends on the platform. Texts repeat across methods, so changing one
 * method's string does not change another that returns the same words.
 */
namespace Localization {
	public static class StringTable {
		public static string GetString0() {
			return "length";
		}

		public static string GetString1() {
			return "The source array is too short.";
		}

		public static string GetString2() {
			return "The destination array is too short.";
		}

		public static string GetString3() {
			return "A";
		}

		/// <summary>
		/// Note names from A to G#: each of the five black keys appears twice, flat spelling first
		/// and sharp second, so the 12 pitch classes take 17 strings.
		/// </summary>
		public static string GetString4() {
			return "Bb";
		}

		public static string GetString5() {
			return "A#";
		}

		public static string GetString6() {
			return "B";
		}

		public static string GetString7() {
			return "C";
		}

		public static string GetString8() {
			return "Db";
		}

		public static string GetString9() {
			return "C#";
		}

		public static string GetString10() {
			return "D";
		}

		public static string GetString11() {
			return "Eb";
		}

		public static string GetString12() {
			return "D#";
		}

		public static string GetString13() {
			return "E";
		}

		public static string GetString14() {
			return "F";
		}

		public static string GetString15() {
			return "Gb";
		}

		public static string GetString16() {
			return "F#";
		}

		public static string GetString17() {
			return "G";
		}

		public static string GetString18() {
			return "Ab";
		}

		public static string GetString19() {
			return "G#";
		}

		/// <summary>
		/// MatchResult places this string between the note name and the octave number when it
		/// builds each Name, so changing it changes every name that NoteTable.GetByName and
		/// FindInName match against.
		/// </summary>
		public static string GetString20() {
			return "";
		}

		public static string GetString25() {
			return " ";
		}

		public static string GetString26() {
			return "This device is write-protected. Samples cannot be uploaded to it.";
		}

		public static string GetString27() {
			return "Protected device";
		}

		/// <summary>
		/// The trailing space keeps this text apart from whatever is appended after it.
		/// </summary>
		public static string GetString28() {
			return "Upload finished in ";
		}

		/// <summary>
		/// Read as a .NET numeric format string, F2 gives fixed-point with two decimals, so 3.14159
		/// becomes 3.14.
		/// </summary>
		public static string GetString29() {
			return "F2";
		}

		/// <summary>
		/// The leading space keeps the unit apart from a number placed before it.
		/// </summary>
		public static string GetString30() {
			return " s";
		}

		public static string GetString31() {
			return "Upload failed.";
		}

		public static string GetString32() {
			return "The bank does not fit in the device memory.";
		}

		/// <summary>
		/// A composite format string: string.Format must get at least two arguments, for {0} and
		/// {1}, or it throws FormatException.
		/// </summary>
		public static string GetString33() {
			return "Bank: {0} bytes. Device memory: {1} bytes.";
		}

		/// <summary>
		/// A Windows Forms file-dialog filter: the text before the bar is shown to the user, and
		/// the pattern after it selects the files.
		/// </summary>
		public static string GetString34() {
			return "WaveReX bank (*.wrx)|*.wrx";
		}

		/// <summary>
		/// Ends in a colon and a space so an appended message reads on after it; GetString37 has
		/// the same form.
		/// </summary>
		public static string GetString35() {
			return "The bank could not be saved: ";
		}

		public static string GetString36() {
			return "Save";
		}

		public static string GetString37() {
			return "The bank could not be opened: ";
		}

		public static string GetString38() {
			return "Open";
		}

		public static string GetString39() {
			return "https://example.com/";
		}

		public static string GetString40() {
			return "The bank has unsaved changes. Discard them?";
		}

		/// <summary>
		/// Many of the literals that follow are control names in lower camel case, often followed
		/// by that control's caption, as uploadButton is followed by Upload.
		/// </summary>
		public static string GetString41() {
			return "uploadButton";
		}

		public static string GetString42() {
			return "Upload";
		}

		public static string GetString43() {
			return "sampleCountLabel";
		}

		public static string GetString44() {
			return "Samples:";
		}

		public static string GetString45() {
			return "sampleCountValue";
		}

		public static string GetString46() {
			return "0";
		}

		public static string GetString47() {
			return "sampleBytesLabel";
		}

		public static string GetString48() {
			return "Bytes:";
		}

		public static string GetString49() {
			return "sampleBytesValue";
		}

		public static string GetString50() {
			return "saveButton";
		}

		/// <summary>
		/// Same text as GetString36 but a separate literal; GetString38 and GetString53 repeat Open
		/// in the same way.
		/// </summary>
		public static string GetString51() {
			return "Save";
		}

		public static string GetString52() {
			return "openButton";
		}

		public static string GetString53() {
			return "Open";
		}

		public static string GetString54() {
			return "presetsGroupBox";
		}

		public static string GetString55() {
			return "Presets";
		}

		public static string GetString56() {
			return "removePresetButton";
		}

		public static string GetString57() {
			return "presetsListBox";
		}

		public static string GetString58() {
			return "addPresetButton";
		}

		public static string GetString59() {
			return "wavesGroupBox";
		}

		public static string GetString60() {
			return "Waves";
		}

		public static string GetString61() {
			return "removeWaveButton";
		}

		public static string GetString62() {
			return "wavesListBox";
		}

		public static string GetString63() {
			return "addWaveButton";
		}

		public static string GetString64() {
			return "uploadProgressBar";
		}

		public static string GetString65() {
			return "deviceGroupBox";
		}

		public static string GetString66() {
			return "Device";
		}

		public static string GetString67() {
			return "uploadStatusLabel";
		}

		public static string GetString68() {
			return "patchLabel";
		}

		public static string GetString69() {
			return "Device:";
		}

		public static string GetString70() {
			return "patchComboBox";
		}

		public static string GetString71() {
			return "totalsGroupBox";
		}

		public static string GetString72() {
			return "Totals";
		}

		public static string GetString73() {
			return "newButton";
		}

		public static string GetString74() {
			return "New";
		}

		public static string GetString75() {
			return "logoPictureBox";
		}

		public static string GetString76() {
			return "MainForm";
		}

		public static string GetString77() {
			return "WaveReX";
		}

		public static string GetString78() {
			return "Preset";
		}

		/// <summary>
		/// Repeats GetString78; likewise GetString81 repeats GetString80.
		/// </summary>
		public static string GetString79() {
			return "Preset";
		}

		public static string GetString80() {
			return "Wave";
		}

		public static string GetString81() {
			return "Wave";
		}

		public static string GetString82() {
			return "Waveform";
		}

		/// <summary>
		/// One filter entry with four patterns separated by semicolons, so a single dialog choice
		/// shows .wav, .raw, .aif and .aiff files together.
		/// </summary>
		public static string GetString83() {
			return "Audio files (*.wav;*.raw;*.aif;*.aiff)|*.wav;*.raw;*.aif;*.aiff";
		}

		/// <summary>
		/// As a .NET regular expression this class matches any single character other than an ASCII
		/// letter, a digit, #, underscore or hyphen; replacing each match with the underscore from
		/// GetString85 would turn "Lead 2/B" into "Lead_2_B".
		/// </summary>
		public static string GetString84() {
			return "[^A-Za-z0-9#_-]";
		}

		public static string GetString85() {
			return "_";
		}

		public static string GetString86() {
			return ".wav";
		}

		/// <summary>
		/// Computed at run time from Path.DirectorySeparatorChar: a backslash on Windows and a
		/// slash on Unix-like systems.
		/// </summary>
		public static string GetString87() {
			return System.IO.Path.DirectorySeparatorChar.ToString();
		}

		public static string GetString88() {
			return "The samples could not be exported: ";
		}

		public static string GetString89() {
			return "Export";
		}

		public static string GetString90() {
			return "Waveform (click to play)";
		}

		public static string GetString91() {
			return "samplesList";
		}

		public static string GetString92() {
			return "samplesGroup";
		}

		public static string GetString93() {
			return "Samples";
		}

		public static string GetString94() {
			return "buildOctavesButton";
		}

		public static string GetString95() {
			return "Build octaves";
		}

		public static string GetString96() {
			return "exportButton";
		}

		public static string GetString97() {
			return "Export...";
		}

		public static string GetString98() {
			return "okButton";
		}

		public static string GetString99() {
			return "OK";
		}

		public static string GetString100() {
			return "nameGroup";
		}

		public static string GetString101() {
			return "Name";
		}

		public static string GetString102() {
			return "nameTextBox";
		}

		public static string GetString103() {
			return "parametersGroup";
		}

		public static string GetString104() {
			return "Parameters";
		}

		public static string GetString105() {
			return "idTextBox";
		}

		public static string GetString106() {
			return "fitHighNoteButton";
		}

		public static string GetString107() {
			return "Fit high note";
		}

		public static string GetString108() {
			return "invertedCheckBox";
		}

		public static string GetString109() {
			return "Inverted";
		}

		public static string GetString110() {
			return "detectRootButton";
		}

		public static string GetString111() {
			return "Detect root";
		}

		public static string GetString112() {
			return "widthUpDown";
		}

		public static string GetString113() {
			return "panUpDown";
		}

		public static string GetString114() {
			return "levelUpDown";
		}

		public static string GetString115() {
			return "fineTuneUpDown";
		}

		public static string GetString116() {
			return "highNoteComboBox";
		}

		public static string GetString117() {
			return "rootNoteComboBox";
		}

		public static string GetString118() {
			return "widthLabel";
		}

		public static string GetString119() {
			return "Width:";
		}

		public static string GetString120() {
			return "panLabel";
		}

		public static string GetString121() {
			return "Pan:";
		}

		public static string GetString122() {
			return "levelLabel";
		}

		public static string GetString123() {
			return "Level:";
		}

		public static string GetString124() {
			return "fineTuneLabel";
		}

		public static string GetString125() {
			return "Fine tune:";
		}

		public static string GetString126() {
			return "highNoteLabel";
		}

		public static string GetString127() {
			return "High note:";
		}

		public static string GetString128() {
			return "rootNoteLabel";
		}

		public static string GetString129() {
			return "Root note:";
		}

		public static string GetString130() {
			return "typeGroup";
		}

		public static string GetString131() {
			return "Type";
		}

		public static string GetString132() {
			return "Microsoft Sans Serif";
		}

		public static string GetString133() {
			return "typeLabel";
		}

		public static string GetString134() {
			return "headerGroup";
		}

		public static string GetString135() {
			return "";
		}

		public static string GetString136() {
			return "modeGroup";
		}

		public static string GetString137() {
			return "Mode";
		}

		public static string GetString138() {
			return "separateRadio";
		}

		public static string GetString139() {
			return "Separate";
		}

		public static string GetString140() {
			return "sharedRadio";
		}

		public static string GetString141() {
			return "Shared";
		}

		public static string GetString142() {
			return "samplesSection";
		}

		public static string GetString143() {
			return "Samples";
		}

		public static string GetString144() {
			return "slotsLabel";
		}

		public static string GetString145() {
			return "Memories:";
		}

		/// <summary>
		/// The slot buttons come out of order, slot8, slot7, slot6, slot5, slot4, slot1, slot3,
		/// slot2, each followed by its digit as caption.
		/// </summary>
		public static string GetString146() {
			return "slot8Button";
		}

		public static string GetString147() {
			return "8";
		}

		public static string GetString148() {
			return "addButton";
		}

		public static string GetString149() {
			return "Add...";
		}

		public static string GetString150() {
			return "slot7Button";
		}

		public static string GetString151() {
			return "7";
		}

		public static string GetString152() {
			return "loopGroup";
		}

		public static string GetString153() {
			return "Loop";
		}

		public static string GetString154() {
			return "scrollCheckBox";
		}

		public static string GetString155() {
			return "Option 3";
		}

		public static string GetString156() {
			return "metronomeCheckBox";
		}

		public static string GetString157() {
			return "Option 2";
		}

		public static string GetString158() {
			return "countInCheckBox";
		}

		public static string GetString159() {
			return "Option 1";
		}

		public static string GetString160() {
			return "swapButton";
		}

		public static string GetString161() {
			return "Swap";
		}

		public static string GetString162() {
			return "zeroCrossingCheckBox";
		}

		public static string GetString163() {
			return "Zero crossings";
		}

		public static string GetString164() {
			return "sampleEndForwardButton";
		}

		public static string GetString165() {
			return ">";
		}

		public static string GetString166() {
			return "sampleEndBackButton";
		}

		public static string GetString167() {
			return "<";
		}

		public static string GetString168() {
			return "loopEndBackButton";
		}

		public static string GetString169() {
			return "loopStartBackButton";
		}

		public static string GetString170() {
			return "loopEndForwardButton";
		}

		public static string GetString171() {
			return "lightCheckBox";
		}

		public static string GetString172() {
			return "Loop";
		}

		public static string GetString173() {
			return "loopStartForwardButton";
		}

		public static string GetString174() {
			return "sampleEndLabel";
		}

		public static string GetString175() {
			return "End:";
		}

		public static string GetString176() {
			return "loopEndLabel";
		}

		public static string GetString177() {
			return "Loop:";
		}

		public static string GetString178() {
			return "loopStartLabel";
		}

		public static string GetString179() {
			return "Start:";
		}

		public static string GetString180() {
			return "sampleEndTextBox";
		}

		public static string GetString181() {
			return "loopStartTextBox";
		}

		public static string GetString182() {
			return "loopEndTextBox";
		}

		public static string GetString183() {
			return "slot6Button";
		}

		public static string GetString184() {
			return "6";
		}

		public static string GetString185() {
			return "slot5Button";
		}

		public static string GetString186() {
			return "5";
		}

		public static string GetString187() {
			return "slot4Button";
		}

		public static string GetString188() {
			return "4";
		}

		public static string GetString189() {
			return "slot1Button";
		}

		public static string GetString190() {
			return "1";
		}

		public static string GetString191() {
			return "slot3Button";
		}

		public static string GetString192() {
			return "3";
		}

		public static string GetString193() {
			return "slot2Button";
		}

		public static string GetString194() {
			return "2";
		}

		public static string GetString195() {
			return "centsLabel";
		}

		public static string GetString196() {
			return "noteLabel";
		}

		public static string GetString197() {
			return "frequencyLabel";
		}

		public static string GetString198() {
			return "waveformGroup";
		}

		public static string GetString199() {
			return "Waveform";
		}

		public static string GetString200() {
			return "filterCheckBox";
		}

		public static string GetString201() {
			return "Loop";
		}

		public static string GetString202() {
			return "ChartArea1";
		}

		public static string GetString203() {
			return "waveformChart";
		}

		public static string GetString204() {
			return "Series1";
		}

		public static string GetString205() {
			return "cancelButton";
		}

		public static string GetString206() {
			return "Cancel";
		}

		public static string GetString207() {
			return "convertButton";
		}

		public static string GetString208() {
			return "Convert";
		}

		public static string GetString209() {
			return "analyzeButton";
		}

		public static string GetString210() {
			return "Analyze";
		}

		public static string GetString211() {
			return "SampleEditorForm";
		}

		/// <summary>
		/// The extensions keep the leading dot, the form Path.GetExtension returns, so they can be
		/// compared with its result directly; GetString86 gives .wav the same way.
		/// </summary>
		public static string GetString212() {
			return ".raw";
		}

		public static string GetString213() {
			return ".aif";
		}

		public static string GetString214() {
			return ".aiff";
		}

		public static string GetString215() {
			return "Add";
		}

		public static string GetString216() {
			return "Icon";
		}

		public static string GetString217() {
			return "Remove";
		}

		public static string GetString218() {
			return "Logo";
		}

		public static string GetString219() {
			return "Badge";
		}

		/// <summary>
		/// The trailing space leaves room for a number: appending 3 gives "Preset 3"; GetString221
		/// does the same for Wave.
		/// </summary>
		public static string GetString220() {
			return "Preset ";
		}

		public static string GetString221() {
			return "Wave ";
		}

		public static string GetString222() {
			return "WREX";
		}

		public static string GetString223() {
			return "This is not a WaveReX bank file.";
		}

		/// <summary>
		/// Two placeholders separated by a space; formatting "Wave" and 3 gives "Wave 3".
		/// </summary>
		public static string GetString224() {
			return "{0} {1}";
		}

		public static string GetString225() {
			return "G9";
		}

		public static string GetString226() {
			return "C4";
		}

		public static string GetString227() {
			return "B1";
		}

		public static string GetString228() {
			return "B2";
		}

		public static string GetString229() {
			return "F3";
		}

		public static string GetString230() {
			return "B3";
		}

		public static string GetString231() {
			return "F4";
		}

		public static string GetString232() {
			return "B4";
		}

		public static string GetString233() {
			return "F5";
		}

		public static string GetString234() {
			return "B5";
		}

		public static string GetString235() {
			return "F6";
		}

		public static string GetString236() {
			return "B6";
		}

		public static string GetString237() {
			return "F7";
		}

		public static string GetString238() {
			return "B7";
		}

		public static string GetString239() {
			return "F8";
		}

		public static string GetString240() {
			return "B8";
		}

		public static string GetString241() {
			return "F9";
		}

		public static string GetString242() {
			return "_";
		}

		/// <summary>
		/// smpl is the WAV chunk ID for sampler data such as loop points.
		/// </summary>
		public static string GetString243() {
			return "smpl";
		}

		/// <summary>
		/// RIFF and WAVE are the outer header tags of a WAV file, each written as four ASCII bytes.
		/// </summary>
		public static string GetString245() {
			return "RIFF";
		}

		public static string GetString246() {
			return "WAVE";
		}

		/// <summary>
		/// The trailing space belongs to the tag, because every RIFF chunk ID is exactly four
		/// characters.
		/// </summary>
		public static string GetString247() {
			return "fmt ";
		}

		/// <summary>
		/// The ID of the WAV chunk that holds the sample data.
		/// </summary>
		public static string GetString248() {
			return "data";
		}
	}
}
