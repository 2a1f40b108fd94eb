/*
 * A key/value note stamped with the local time at which Create builds it.
 */
using System;
using System.Diagnostics;

namespace Roboocyte2 {
    public class WellInfo {
        // Properties
        public DateTime Timestamp;
        public string Key { get; set; }
        public string Value { get; set; }

        public static WellInfo Create(string key, string value) {
            return new WellInfo {Key = key, Value = value, Timestamp = DateTime.Now};
        }


        /// <summary>
        /// Conditional makes calls to this compile away in builds without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public void DebugDump() {
        }
    }
}
