/*
 * Holds an editable set of one user's profile fields, license type and rights for a property grid.
 * Setting OriginalUser builds the working user with new LPSUser(...) from the given one and loads
 * its values into the private fields. The property setters change only those fields and silently
 * keep the old value when input fails their checks. ApplyChanges then writes the fields into the
 * working user, which User exposes. OriginalUser must be set first, or user is null and
 * ApplyChanges throws a NullReferenceException. The change flag is raised only by callers through
 * SomethingChanged.
 */
using System;
using System.ComponentModel;

using ObraRo;

namespace DashBoard
{
	/// <summary>
	/// Editable copy of a user's data and rights, shown in a property grid.
	/// </summary>
	[TypeConverter(typeof(PropertySorter))]
	internal class UserManagementObj
	{
		/// <summary>
		/// This is a const because attribute arguments such as the Description on UserLicenseType
		/// must be compile-time constants.
		/// </summary>
		private const string LicenseTypeDescription = "Team - user can view and share files on the server. User cannot make suggestions to projects.\nCollaboration - full license. User can view, share and collaborate on files on the server.";

		/// <summary>
		/// The values 1 and 2 match the numeric license_type codes that OriginalUser and
		/// ApplyChanges translate to and from.
		/// </summary>
		public enum USER_LICENSE_TYPE
		{
			[Description("Team")]
			TEAM = 1,
			[Description("Collaboration")]
			COLLABORATION = 2
		}

		private bool isChanged;
		private LPSUser originalUser;
		private LPSUser user;

		private string email;
		private string firstname;
		private string lastname;
		private string middleinitial;
		private net.liveprojectserver.USER_TYPES userstatus;
		private USER_LICENSE_TYPE userlicensetype;

		private bool inviteusers;
		private bool editusers;
		private bool deleteusers;
		private bool editownemail;
		private bool administrator;

		public UserManagementObj()
		{}

		/// <summary>
		/// Writes the edited values back into the working copy of the user.
		/// </summary>
		public void ApplyChanges()
		{
			this.user.user_data.email = this.email;
			this.user.user_data.first_name = this.firstname;
			this.user.user_data.last_name = this.lastname;
			this.user.user_data.middle_initial = this.middleinitial;

			// If the enum holds neither member, license_type is left as it was. This happens with
			// the default 0 after a stored code other than 1 or 2 was loaded.
			if (this.userlicensetype == USER_LICENSE_TYPE.COLLABORATION)
				this.user.user_data.license_type = 2;
			else if (this.userlicensetype == USER_LICENSE_TYPE.TEAM)
				this.user.user_data.license_type = 1;

			this.user.user_data.can_invite_users = this.inviteusers;
			this.user.user_data.can_edit_users = this.editusers;
			this.user.user_data.can_delete_users = this.deleteusers;
			this.user.user_data.can_change_own_email = this.editownemail;
		}

		/// <summary>
		/// Nothing in this class calls this, so IsChanged stays false until the owner of the object
		/// reports an edit.
		/// </summary>
		public void SomethingChanged()
		{
			this.isChanged = true;
		}

		/// <summary>
		/// Browsable(false) keeps these members out of the property grid while code can still read
		/// them.
		/// </summary>
		[Browsable(false)]
		public bool IsChanged
		{
			get { return this.isChanged; }
		}

		[Browsable(false)]
		public LPSUser OriginalUser
		{
			get { return this.originalUser; }
			set
			{
				this.originalUser = value;
				this.user = new LPSUser(this.originalUser);

				this.email = this.user.user_data.email;
				this.firstname = this.user.user_data.first_name;
				this.lastname = this.user.user_data.last_name;
				this.middleinitial = this.user.user_data.middle_initial;
				this.userstatus = this.user.user_data.user_type;

				// Codes other than 1 or 2 leave userlicensetype unchanged. On a new object that
				// value is 0, which matches neither enum member.
				switch (this.user.user_data.license_type)
				{
					case 2:
						this.userlicensetype = USER_LICENSE_TYPE.COLLABORATION;
						break;
					case 1:
						this.userlicensetype = USER_LICENSE_TYPE.TEAM;
						break;
				}

				this.inviteusers = this.user.user_data.can_invite_users;
				this.editusers = this.user.user_data.can_edit_users;
				this.deleteusers = this.user.user_data.can_delete_users;
				this.editownemail = this.user.user_data.can_change_own_email;
			}
		}

		[Browsable(false)]
		public LPSUser User
		{
			get { return this.user; }
		}

		/// <summary>
		/// The leading tabs make the grid's alphabetical category sort place "User information"
		/// (two tabs) before "Rights" (one tab). PropertyOrder then orders the entries inside each
		/// category.
		/// </summary>
		[Category("\t\tUser information")]
		[DisplayName("Email address")]
		[Description("Email address of the user.")]
		[PropertyOrder(1)]
		public string Email
		{
			get { return this.email; }
			set
			{
				// An address that fails the check is dropped without an error, so the grid goes on
				// showing the previous email.
				if (CommonFunctions.IsEmail(value))
					this.email = value;
			}
		}

		[Category("\t\tUser information")]
		[DisplayName("First name")]
		[Description("First name of the user.")]
		[PropertyOrder(2)]
		public string FirstName
		{
			get { return this.firstname; }
			set
			{
				// Null, empty or whitespace-only names are rejected, so a name loaded as non-empty
				// cannot be blanked through the grid.
				if (NotEmptyString(value))
					this.firstname = value;
			}
		}

		[Category("\t\tUser information")]
		[DisplayName("Last name")]
		[Description("Last name of the user.")]
		[PropertyOrder(3)]
		public string LastName
		{
			get { return this.lastname; }
			set
			{
				if (NotEmptyString(value))
					this.lastname = value;
			}
		}

		[Category("\t\tUser information")]
		[DisplayName("Middle initial")]
		[Description("Middle initial of the user.")]
		[PropertyOrder(4)]
		public string MiddleInitial
		{
			get { return this.middleinitial; }
			set
			{
				// The length is checked after trimming, but the value is stored untrimmed. For
				// example, " J " trims to "J" (length 1) and is stored as " J ". An empty string
				// passes and clears the initial; null is rejected.
				if (value != null && value.Trim().Length <= 1)
					this.middleinitial = value;
			}
		}

		[Category("\t\tUser information")]
		[DisplayName("User status")]
		[Description("Status of the user.")]
		[PropertyOrder(5)]
		[ReadOnly(true)]
		[DefaultValue(true)]
		public net.liveprojectserver.USER_TYPES UserStatus
		{
			get { return this.userstatus; }
			set { this.userstatus = value; }
		}

		[Category("\t\tUser information")]
		[DisplayName("License Type")]
		[Description(LicenseTypeDescription)]
		[PropertyOrder(6)]
		[ReadOnly(false)]
		[DefaultValue(false)]
		public USER_LICENSE_TYPE UserLicenseType
		{
			get { return this.userlicensetype; }
			set { this.userlicensetype = value; }
		}

		[Category("\tRights")]
		[DisplayName("Invite other users")]
		[Description("User can invite new users.")]
		[PropertyOrder(1)]
		[DefaultValue(false)]
		[TypeConverter(typeof(YesNoTypeConverter))]
		public bool InviteUsers
		{
			get { return this.inviteusers; }
			set { this.inviteusers = value; }
		}

		[Category("\tRights")]
		[DisplayName("Edit other users")]
		[Description("User can edit other users.")]
		[PropertyOrder(2)]
		[DefaultValue(false)]
		[TypeConverter(typeof(YesNoTypeConverter))]
		public bool EditUsers
		{
			get { return this.editusers; }
			set { this.editusers = value; }
		}

		[Category("\tRights")]
		[DisplayName("Delete other users")]
		[Description("User can delete other users.")]
		[PropertyOrder(3)]
		[DefaultValue(false)]
		[TypeConverter(typeof(YesNoTypeConverter))]
		public bool DeleteUsers
		{
			get { return this.deleteusers; }
			set { this.deleteusers = value; }
		}

		[Category("\tRights")]
		[DisplayName("Edit own Email")]
		[Description("User can edit his/her own Email.")]
		[PropertyOrder(4)]
		[DefaultValue(false)]
		[TypeConverter(typeof(YesNoTypeConverter))]
		public bool EditOwnEmail
		{
			get { return this.editownemail; }
			set { this.editownemail = value; }
		}

		[Category("\tRights")]
		[DisplayName("Administrator")]
		[Description("User is an administrator. This gives users extended rights within LiveProject. Only other administrators can set this.")]
		[PropertyOrder(5)]
		[DefaultValue(false)]
		[TypeConverter(typeof(YesNoTypeConverter))]
		public bool Administrator
		{
			get { return this.administrator; }
			set { this.administrator = value; }
		}

		private bool NotEmptyString(string value)
		{
			// Returns true only when the value has at least one non-whitespace character.
			if (value != null && value.Trim() != string.Empty)
				return true;

			return false;
		}
	}
}
