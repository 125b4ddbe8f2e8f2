/*
 * Defines two-state enums, combinable permission flags, and a struct pairing an integer key with
 * an on/off mode.
 */
using System;

namespace App.Sampling {
    public enum Availability {
        Disabled, Enabled
    }
    public enum Status {
        Inactive, Active
    }
    [Flags] public enum Permissions {
        None = 0, Read = 1,
        Write = 2, Execute = 4,
        /// <summary>
        /// Default is 8 + 2 + 1 = 11, leaving out Execute.
        /// </summary>
        Delete = 8, Default = Delete | Write | Read
    }
    public struct ModeSlot {
        public int Key;
        public Mode CurrentMode;

        public enum Mode {
            Off, On
        }
    }
}
