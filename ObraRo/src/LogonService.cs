/*
 * Declares a sequential, 2-byte-packed record of three time-zone biases and two SystemTime
 * transition dates, plus an enum naming zone states 0, 1, 2 and -1.
 */
namespace ObraRo
{
  #region TZI
  [System.Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
  internal struct TZI
  {
    public int Bias;
    public int StandardBias;
    public int DaylightBias;
    public SystemTime StandardDate;
    public SystemTime DaylightDate;
  }

  // Indicates if current Time Zone is Standard or DayLight
  internal enum TimeZoneID : int
  {
    Unknown = 0,
    Standard,
    Daylight,
    Invalid = -1
  }
  #endregion
}
