/*
 * Builds a fixed table of the 128 MIDI note numbers, each with its name and equal-tempered
 * frequency, and looks notes up by number, by exact name, by a name found inside text, or by a
 * period length in samples. Lookups return an entry of the shared table or the shared None, whose
 * Success is false.
 */
using System;
using Localization;

namespace App.Sampling {
	public class MatchResult {
		public bool Success { get; private set; }

		public byte Note { get; private set; }

		public string Name { get; private set; }

		public double Frequency { get; private set; }

		public static readonly MatchResult None = new MatchResult();

		public MatchResult(byte note) {
			Success = true;
			Note = note;
			// The pitch class is passed to GetNoteName shifted into 48 to 59, and the octave is
			// note / 12 - 1, so note 60 falls in octave 4 and note 0 in octave -1.
			Name = PitchTracker.GetNoteName(48 + note % 12, true, false) + StringTable.GetString20() + (note / 12 - 1);
			// Note 69 is 440 Hz and each semitone is a factor of 2^(1/12), so note 81 gives 880 Hz
			// and note 60 about 261.63 Hz.
			Frequency = 440.0 * Math.Pow(2.0, (note - 69) / 12.0);
		}

		/// <summary>
		/// Used only for None, which keeps Note 0, a null Name and a Frequency of 0.
		/// </summary>
		private MatchResult() {
		}

		public override string ToString() {
			return Name;
		}
	}

	public static class NoteTable {
		private static readonly MatchResult[] notes = CreateNotes();

		private static MatchResult[] CreateNotes() {
			MatchResult[] result = new MatchResult[128];
			for (int i = 0; i < result.Length; i++) {
				result[i] = new MatchResult((byte)i);
			}
			return result;
		}

		public static MatchResult[] GetAll() {
			return notes;
		}

		public static MatchResult GetByNote(int note) {
			// No range check: a note outside 0 to 127 throws IndexOutOfRangeException.
			return notes[note];
		}

		public static MatchResult GetByName(string name) {
			foreach (MatchResult note in notes) {
				if (note.Name == name) {
					return note;
				}
			}
			return MatchResult.None;
		}

		public static MatchResult FindInName(string text) {
			MatchResult found = MatchResult.None;
			int foundEnd = -1;
			foreach (MatchResult note in notes) {
				int index = text.LastIndexOf(note.Name, StringComparison.Ordinal);
				// Keeps the note whose last occurrence ends furthest right in the text; on a tie
				// the lower note, found first, stays because the comparison is strict.
				if (index >= 0 && index + note.Name.Length > foundEnd) {
					found = note;
					foundEnd = index + note.Name.Length;
				}
			}
			return found;
		}

		public static MatchResult FromLength(int samples, int rate) {
			// The length is taken as one period, so the frequency is rate / samples: 44100 Hz over
			// 100 samples is 441 Hz, giving note 69.04, which rounds to 69. The result is clamped
			// to 0 to 127, so with a positive rate, zero samples give infinity and end at 127.
			double note = 69.0 + 12.0 * Math.Log((double)rate / samples / 440.0, 2.0);
			return notes[(int)Math.Max(0.0, Math.Min(127.0, Math.Round(note)))];
		}
	}
}
