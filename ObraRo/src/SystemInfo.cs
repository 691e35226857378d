/*
 * Reports whether the OS version is 5.1 or higher; because && binds tighter than ||, version 6.0
 * returns true and 5.0 false.
 */
using System;

namespace ObraRo
{
  /// <summary>
  /// Provides methods for determining various system-related information.
  /// </summary>
  public static class SystemInfo
  {
    /// <summary>
    /// Indicates whether the operating system is Windows XP or a newer version.
    /// </summary>
    public static bool IsWindowsXPOrNewer()
    {
      if (Environment.OSVersion.Version.Major == 5 &&
          Environment.OSVersion.Version.Minor >= 1 ||
          Environment.OSVersion.Version.Major > 5)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
  }
}
