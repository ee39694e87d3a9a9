/*
 * Creates one Admx device object and one Spectrum object when this class is first used, and hands
 * the same instance to every caller through two static accessors.
 */
using Measurement;
using Admx1001;

namespace Admx1001GUI
{
    public class Admx1001Model
    {
        // ADMX1001 Control, configuration, and data acquisition
        private static readonly Admx1001.Admx admxObject = new Admx1001.Admx();
        /// <summary>
        /// Each call returns the same object, so settings made through one caller are seen by all
        /// others.
        /// </summary>
        public static Admx1001.Admx AdmxModel()
        {
            return admxObject;
        }

        // Spectrum DSP processing and analysis
        private static readonly Measurement.Spectrum spectrumObject = new Measurement.Spectrum();
        public static Measurement.Spectrum SpectrumModel()
        {
            return spectrumObject;
        }
    }  
}
