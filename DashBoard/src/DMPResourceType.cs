/*
 * Wraps a resource type (material, work or cost) and converts it both ways: to and from the sheet
 * text "Cost", "Material" and "Work" through ToString and the string constructor, and to and from
 * a packed integer string through PackString and UnpackString. Text that matches no name becomes
 * WORK, which is also the default. Equals and GetHashCode use only the enum value. The two
 * CompareTo overloads differ: the typed one only reports a match, while the object one orders by
 * display text.
 */
using Logging = ObraRo.Logging;
using System;
using System.ComponentModel;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
	[Serializable]
	[TypeConverter(typeof(DMPResourceTypeTypeConverter))]
	public class DMPResourceType : IServerPackUnpack, IComparable
	{
		/// <summary>
		/// These numbers are what PackString writes and UnpackString reads back, so renumbering
		/// changes the meaning of packed data.
		/// </summary>
		public enum RESOURCETYPE
		{
			MATERIAL = 0,
			WORK = 1,
			COST = 2

		}

		public const string Cost = "Cost";
		public const string Material = "Material";
		public const string Work = "Work";
		
		//Convert the Resource Type into the string that gets used in the
		//Resource Sheet.
		private string ConvertResourceTypeToString(RESOURCETYPE ResourceType)
		{
			switch (ResourceType)
			{
				case RESOURCETYPE.COST:
					{
						return Cost;
					}
				case RESOURCETYPE.MATERIAL:
					{
						return Material;
					}
				case RESOURCETYPE.WORK:
					{
						return Work;
					}
				default:
					{
						// Reached only for an integer outside the three members, for example after
						// UnpackString parses "7".
						return "Unknown Resource Type";
					}
			}
		}

		//Convert the string from the Resource Sheet to a resource type.
		private RESOURCETYPE ConvertStringToResourceType(string ResourceType)
		{
			// Matching is exact and case-sensitive, so "cost", an empty string or null all fall
			// through to WORK.
			switch (ResourceType)
			{
				case Cost:
					{
						return RESOURCETYPE.COST;
					}
				case Material:
					{
						return RESOURCETYPE.MATERIAL;
					}
				case Work:
					{
						return RESOURCETYPE.WORK;
					}
			}
			return RESOURCETYPE.WORK;
		}

		public static DMPResourceType[] Values = { new DMPResourceType(RESOURCETYPE.COST), new DMPResourceType(RESOURCETYPE.WORK), new DMPResourceType(RESOURCETYPE.MATERIAL),};

		public static string[] ResourceTypeStrings = { "Cost", "Material", "Work",};

		/// <summary>
		/// The parameterless constructor leaves this default, so a new instance reads as Work.
		/// </summary>
		private RESOURCETYPE RType = RESOURCETYPE.WORK;
		public RESOURCETYPE ResourceType
		{
			get
			{
				return RType;
			}
			set
			{
				RType = value;
			}

		}

		public DMPResourceType()
		{
		}

		public DMPResourceType(string resourcetype)
		{
			this.ResourceType = ConvertStringToResourceType(resourcetype);
		}

		public DMPResourceType(RESOURCETYPE rtype)
		{
			this.ResourceType = rtype;
		}

		public DMPResourceType(DMPResourceType resourceType)
		{
			this.ResourceType = resourceType.ResourceType;
		}

		public override string ToString()
		{
			return ConvertResourceTypeToString(this.ResourceType);
		}



		#region IComparable Members

		/// <summary>
		/// Returns 0 when the types match and 1 otherwise, including for null, and never a negative
		/// value.
		/// </summary>
		public int CompareTo(DMPResourceType other)
		{
			if (other == null)
				return 1;

			if (other != null && this.ResourceType == other.ResourceType)
				return 0;

			return 1;
		}

		public override bool Equals(object obj)
		{
			// Requires the exact type, so an instance of a derived class is never equal to one of
			// this class.
			if (obj == null || typeof(DMPResourceType) != obj.GetType())
			{
				return false;
			}
			else
			{
				if (this.ResourceType == ((DMPResourceType) obj).ResourceType)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public override int GetHashCode()
		{
			return this.ResourceType.GetHashCode();
		}
		#endregion

		#region IServerPackUnpack Members

		/// <summary>
		/// Writes the enum's integer, so COST packs as "2".
		/// </summary>
		public string PackString()
		{
			return ((int) this.ResourceType).ToString();
		}

		public void UnpackString(string source, object OptionalSource)
		{
			try
			{
				// Non-numeric text throws, gets logged, and leaves the current type unchanged.
				this.ResourceType = (RESOURCETYPE) Int32.Parse(source);
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}
		}

		#endregion

		/// <summary>
		/// Orders by display text, giving Cost before Material before Work, and returns 0 for any
		/// object of another type.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;

			if (obj is DMPResourceType)
			{
				return ToString().CompareTo(obj.ToString());
			}
			return 0;
		}
	}
}
