/*
 * Plain data holder for one profile entry: an index, an Admx1001 waveform type, a cycle count kept
 * as text, and four text parameters, with no validation and no change notification.
 */
using System;

namespace Admx1001GUI
{
    public class DisplayProfiles
    {
        private UInt32 _profileIdx;
        private Admx1001.WaveformType _waveformType;
        private string _param1;
        private string _param2;
        private string _param3;
        private string _param4;
        private string _cycles;
        /// <summary>
        /// A public field, separate from the Cycles string; nothing in this class keeps the two in
        /// step, so they can hold different values.
        /// </summary>
        public uint CyclesInt;

        public DisplayProfiles()
        {

        }

        public UInt32 ProfileIdx
        {
            get { return _profileIdx; }
            set { _profileIdx = value; }
        }

        public Admx1001.WaveformType WaveformType
        {
            get { return _waveformType; }
            set { _waveformType = value; }
        }

        /// <summary>
        /// Stored as entered text; no parsing happens here.
        /// </summary>
        public string Cycles
        {
            get { return _cycles; }
            set { _cycles = value; }
        }

        public string Param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        public string Param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        public string Param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }

        public string Param4
        {
            get { return _param4; }
            set { _param4 = value; }
        }



    }
}
