/*
 * Defines an internal exception type that carries only a message.
 */
namespace Dundas.Extensions.Support
{
	using System;

	internal class SettingsException : System.Exception
	{
		/// <summary>
		/// Passes the message straight to the base Exception.
		/// </summary>
		public SettingsException(string msg) : base(msg)
		{
		}
	}
}
