// Stand-in for the measurement board's library: the enums that the program uses.
namespace Admx1001
{
    public enum MagnitudeUnit
    {
        Vrms,
        Vpk,
        Vpp,
        dBV
    }

    public enum Filter
    {
        Wideband,
        Sinc3,
        Sinc5
    }

    /// <summary>
    /// Each member's value is its rate in kSPS.
    /// </summary>
    public enum WideBandDataRate
    {
        Rate32 = 32,
        Rate64 = 64,
        Rate128 = 128,
        Rate256 = 256
    }

    public enum Sinc3DataRate
    {
        Rate16 = 16,
        Rate64 = 64,
        Rate256 = 256
    }

    public enum Sinc5DataRate
    {
        Rate8 = 8,
        Rate32 = 32,
        Rate256 = 256
    }

    public enum WaveformType
    {
        SingleTone,
        DualTone,
        DCTone,
        UltraLowDistortionTone,
        Pulse,
        Ramp,
        Triangle,
        Awg
    }

    public enum MessageType
    {
        boardStatusMessageType,
        acquisitionCommandMessageType,
        sourceCommandMessageType,
        errorMessageType,
        statusMessageType
    }
}
