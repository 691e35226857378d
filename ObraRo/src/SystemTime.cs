using System;
using System.Runtime.InteropServices;

namespace ObraRo
{
	/// <summary>
	/// The Win32 SYSTEMTIME layout. In a time zone rule wYear 0 means every year, and wDay is the
	/// week of the month (5 = last) on wDayOfWeek.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct SystemTime
	{
		public short wYear;
		public short wMonth;
		public short wDayOfWeek;
		public short wDay;
		public short wHour;
		public short wMinute;
		public short wSecond;
		public short wMilliseconds;
	}
}
