/*
 * Adds admin-controlled lists of visible task and resource column names to a secure file; setters
 * require the admin password, and both setters and getters copy the lists so callers never share
 * the stored instance.
 */
using System;
using System.Collections.Generic;

namespace ObraRo
{
	[Serializable]
	public class SecureProjectFile : SecureFile
	{
		protected List<string> VisibleTaskColumns = new List<string>();
		protected List<string> VisibleResourceColumns = new List<string>();

		public bool SetVisibleTaskColumns(string adminPassword, List<string> columns)
		{
			if (ValidateAdminPassword(adminPassword))
			{
				VisibleTaskColumns = new List<string>(columns);
				return true;
			}

			return false;
		}

		public bool SetVisibleResourceColumns(string adminPassword, List<string> columns)
		{
			if (ValidateAdminPassword(adminPassword))
			{
				VisibleResourceColumns = new List<string>(columns);
				return true;
			}

			return false;
		}

		public List<string> GetVisibleTaskColumns()
		{
			// Deserialization skips field initializers, so an instance stored without this field
			// reads it as null.
			if (VisibleTaskColumns == null)
			{
				// backwards compatibility
				VisibleTaskColumns = new List<string>();
			}
			return new List<string>(VisibleTaskColumns);
		}

		public List<string> GetVisibleResourceColumns()
		{
			if (VisibleResourceColumns == null)
			{
				// backwards compatibility
				VisibleResourceColumns = new List<string>();
			}
			return new List<string>(VisibleResourceColumns);
		}
	}
}
