/*
 * Declares the data the service's SOAP messages carry: enums that name statuses and kinds, and
 * classes made only of public fields, which XmlSerializer writes element by element under the
 * field names. A reply pairs a ReturnStatus with these objects. A ServerTransaction holds arrays
 * of ServerTransactionDetail and ServerTransactionNote, and most classes offer a shallow Clone.
 * The empty subclasses at the end reuse the base members under their own XML type names. No type
 * holds shared state or needs its calls made in any order.
 */
#pragma warning disable 1591

namespace DashBoard.net.liveprojectserver {
    using System;
    using System.Xml.Serialization;

    // The data types of the LiveProject service contract, shared by the proxy and the server.
    // Every type and every message element lives in the one namespace "http://liveprojectserver.net/".
    // The types are serializable so that the server data cache and offline suggestions can be
    // kept on disk.

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum STATUS_TYPES {
        /// <summary>
        /// SUCCESS is the first member, so it has value 0 and is what a new ReturnStatus holds
        /// before anything sets it. XmlSerializer writes enum members by name, but binary
        /// serialization stores the number, so inserting or reordering members changes how data
        /// already written to disk reads back.
        /// </summary>
        SUCCESS,
        GENERAL_ERROR,
        LOGIN_ERROR,
        RECORD_ALREADY_EXISTS,
        RESOURCE_ALREADY_EXISTS,
        RECORD_NOT_FOUND,
        ACCESS_DENIED,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ReturnStatus {
        /// <summary>
        /// No constructor is declared, so every field starts at its type default: status SUCCESS,
        /// UserError null and InformUser false.
        /// </summary>
        public STATUS_TYPES status;
        public string UserError;
        public bool InformUser;
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum ACCOUNT_TYPES {
        STANDARD,
        PROFESSIONAL,
        PROFESSIONAL_TRIAL,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerAccount {
        /// <summary>
        /// Ids are uint, so 0 is the value of an unset id and no negative value can be sent.
        /// </summary>
        public uint account_id;
        public string account_name;
        /// <summary>
        /// The license totals are separate uint counts; nothing here checks that total_licenses
        /// agrees with the sum of the other three.
        /// </summary>
        public uint total_licenses;
        public uint total_team_licenses;
        public uint total_collaboration_licenses;
        public uint total_viewer_licenses;
        public bool allow_write_access_by_default;
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerLicense {
        public uint license_id;
        public uint account_id;
        /// <summary>
        /// An unset expiration_date is DateTime.MinValue, the struct default, and never null,
        /// because DateTime is a value type.
        /// </summary>
        public DateTime expiration_date;
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum USER_TYPES {
        ACTIVE,
        PENDING,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerUser {
        public uint user_id;
        public string email;
        public string password;
        public string first_name;
        public string middle_initial;
        public string last_name;
        /// <summary>1 team, 2 collaboration (LPConstants.USER_LICENSE_TYPE).</summary>
        public uint license_type;
        public USER_TYPES user_type;
        public bool can_edit_users;
        public bool can_delete_users;
        public bool can_invite_users;
        public bool can_change_own_email;
        public bool newsletter;

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Every field here is a value type or an immutable
        /// string, so changing a field on the copy never shows on the original.
        /// </summary>
        public ServerUser Clone() {
            return (ServerUser)this.MemberwiseClone();
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum RESOURCE_TYPES {
        FILE,
        FOLDER,
        WORKAREA,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum SECURITY_LEVELS {
        NORMAL,
        PRIVATE,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerResource {
        public uint resource_id;
        public string resource_name;
        public RESOURCE_TYPES resource_type;
        public uint parent_resource;
        /// <summary>Where the file was added from on the publisher's machine.</summary>
        public string original_file_location;
        /// <summary>The path on the server, e.g. "Projects/Plan.xml".</summary>
        public string file_location;
        public SECURITY_LEVELS security_level;
        public bool is_shared;
        public bool is_encrypted;
        /// <summary>
        /// file_size and revision are long, unlike the uint ids, so values above uint.MaxValue
        /// (about 4.29 billion) fit.
        /// </summary>
        public long file_size;
        public long revision;
        public DateTime modified;

        /// <summary>
        /// The copy is shallow, and it is independent of the original for the same reason as
        /// ServerUser.Clone.
        /// </summary>
        public ServerResource Clone() {
            return (ServerResource)this.MemberwiseClone();
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum ACCESS_RIGHTS {
        READ,
        WRITE,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerParticipant {
        public uint resource_id;
        public uint user_id;
        public bool is_manager;
        public ACCESS_RIGHTS access_rights;

        /// <summary>
        /// The class has no id field of its own, only resource_id and user_id, and the copy shares
        /// no mutable state with the original.
        /// </summary>
        public ServerParticipant Clone() {
            return (ServerParticipant)this.MemberwiseClone();
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum TRANSACTION_TYPES {
        PROJECT_CHANGE,
        PROJECT_NEW_TASK,
        PROJECT_UPDATE_TASK,
        PROJECT_DELETE_TASK,
        PROJECT_CHANGE_RESOURCE,
        PROJECT_NEW_RESOURCE,
        PROJECT_DELETE_RESOURCE,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum TD_STATUS {
        PENDING,
        ACCEPTED,
        REJECTED,
        ERROR,
        ORPHAN,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerTransaction {
        public uint transaction_id;
        public uint resource_id;
        public TRANSACTION_TYPES transaction_type;
        public ServerTransactionDetail[] details;
        public ServerTransactionNote[] notes;
        public uint sender_id;
        public uint modifier_id;
        public string comment;
        public DateTime creation_time;
        public DateTime modified;
        public bool complete;

        /// <summary>
        /// MemberwiseClone copies the references to the details and notes arrays, not the arrays
        /// themselves. The copy and the original share them, so replacing an element in
        /// copy.details also changes the original's. Assigning a new array to the copy's field
        /// leaves the original untouched.
        /// </summary>
        public ServerTransaction Clone() {
            return (ServerTransaction)this.MemberwiseClone();
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerTransactionDetail {
        public uint transaction_project_detail_id;
        public uint transaction_id;
        public uint unique_task_id;
        public string property;
        public string value_before;
        public string value_after;
        public TD_STATUS status;
        public string error_text;
        public DateTime modified;
        public DateTime approval_time;
        public bool sender_ack;
        /// <summary>Who last changed the detail's status.</summary>
        public uint modifier_id;
        /// <summary>Who accepted or rejected it.</summary>
        public uint approver_id;
        /// <summary>Free for the client's use; not sent.</summary>
        [XmlIgnore]
        [NonSerialized]
        public object tag;

        /// <summary>
        /// The shallow copy also shares tag, so both details point at one client object. Because
        /// tag is NonSerialized and XmlIgnore, a detail read back from disk or from the service has
        /// tag null.
        /// </summary>
        public ServerTransactionDetail Clone() {
            return (ServerTransactionDetail)this.MemberwiseClone();
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerTransactionNote {
        public uint transaction_note_id;
        public uint transaction_id;
        public uint resource_id;
        public uint unique_task_id;
        public uint sender_id;
        public string comment;
        public DateTime sent_time;

        public ServerTransactionNote Clone() {
            return (ServerTransactionNote)this.MemberwiseClone();
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class LogEntry {
        /// <summary>
        /// revision is long, the same type as ServerResource.revision, so the two compare without a
        /// cast.
        /// </summary>
        public long revision;
        public uint user_id;
        public string message;
        public DateTime time;
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public enum SETTINGS_TYPES {
        /// <summary>
        /// PROJECT is the only member and has value 0, so every ServerSettings.type defaults to
        /// PROJECT.
        /// </summary>
        PROJECT,
    }

    [Serializable]
    [XmlType(Namespace = "http://liveprojectserver.net/")]
    public class ServerSettings {
        public uint resource_id;
        public SETTINGS_TYPES type;
        /// <summary>
        /// value is a free string, and this type puts no format on it.
        /// </summary>
        public string value;
    }

    // The short twins used by the "2" operations carry the same members.
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class SRST : ReturnStatus { }
    /// <summary>
    /// XmlType sets no TypeName, so each twin goes on the wire under its own class name while its
    /// elements match the base type's fields.
    /// </summary>
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class SAT : ServerAccount { }
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class SLT : ServerLicense { }
    /// <summary>
    /// SUT inherits ServerUser.Clone, and MemberwiseClone keeps the runtime type. Cloning a SUT
    /// therefore yields a SUT typed as ServerUser, which casts back to SUT.
    /// </summary>
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class SUT : ServerUser { }
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class SPT : ServerParticipant { }
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class SRT : ServerResource { }
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class STT : ServerTransaction { }
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class STNT : ServerTransactionNote { }
    [Serializable] [XmlType(Namespace = "http://liveprojectserver.net/")] public class SST : ServerSettings { }
}

#pragma warning restore 1591
