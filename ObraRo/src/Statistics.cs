/*
 * Defines a numbered catalogue of usage counters and builds a comma-separated header row naming
 * every counter. It also keeps an in-memory count per counter. STATISTICS_FIELDS is the key all
 * parts share: ColumnHeaders reads its member names in numeric order, each member carries a
 * StatisticType attribute holding a STATISTICS_TYPE kind and a Description label, and Increment
 * uses the member as a dictionary key. Members run from 0 to 282 without gaps, so a counter's
 * number is also its zero-based column in the header. The counts are process-wide static state
 * guarded by one lock, and ColumnHeaders never reads them, so nothing here pairs a header with
 * values.
 */
namespace ObraRo {
  using System;
  using System.ComponentModel;
  using System.Text;

  /// <summary>
  /// Holds the fixed counter catalogue and the header row used when exporting collected usage
  /// figures.
  /// </summary>
  public static class Statistics {

    /// <summary>
    /// This is the only separator used for the header. Changing it also changes how every row built
    /// against this header must be split.
    /// </summary>
    public const string EXTERNAL_SEPARATOR = ",";

    /// <summary>
    /// The header is rebuilt on every read and always holds one entry per enum member. Obsolete
    /// members are kept, so their columns still appear.
    /// </summary>
    public static string ColumnHeaders {
      // Each read walks the enum afresh and allocates a new string, so repeated reads return equal
      // but separate strings. The foreach unboxes each member to int, which works because the enum
      // keeps the default int underlying type. Enum.GetName then maps that number back to its
      // identifier. Since the numbers are gapless from 0, the position of a name in the header
      // equals its value: X_CSV, numbered 7, is the eighth name, at index 7.
      get {
        // 1000 is only the starting capacity. The builder grows as needed, so adding members never
        // truncates the header.
        var b = new StringBuilder(1000);
        // Enum.GetValues returns the members sorted by their numeric value, not by declaration
        // order, so the column order follows the fixed numbers. Renumbering a member moves its
        // column and misaligns any data already exported under the old header.
        foreach (int enumValue in Enum.GetValues(typeof(STATISTICS_FIELDS)))
          b.Append(string.Format("{0}{1}",Enum.GetName(typeof(STATISTICS_FIELDS), enumValue),EXTERNAL_SEPARATOR));
        // Every name, including the last, is followed by the separator, so the text ends with
        // "showGanttTimescaleDialog,". Splitting it on EXTERNAL_SEPARATOR yields 284 pieces, the
        // last one empty, for 283 names.
        return b.ToString();
      }
    }

    /// <summary>
    /// Attached to each member of STATISTICS_FIELDS to record what kind of value the counter holds.
    /// Code that reads or writes a counter picks its handling from this kind.
    /// </summary>
    public class StatisticType : Attribute {
      /// <summary>
      /// Each field is tagged with exactly one kind at declaration. Nothing else here changes it.
      /// </summary>
      public StatisticType(STATISTICS_TYPE type) {
        // The constructor does no checks, so any STATISTICS_TYPE value is stored as given,
        // including one written as a cast from a number outside the five named kinds. Because no
        // AttributeUsage is declared, the attribute is allowed on any target and at most once per
        // target. That is why each member carries exactly one kind.
        this.stype = type;
      }

      /// <summary>
      /// The getter and setter go straight to the public field stype, so both names always read and
      /// write the same value.
      /// </summary>
      public STATISTICS_TYPE SType {
        // Reflection readers that fetch this attribute from an enum member get the kind back
        // through either SType or stype, and the two always agree because the property has no
        // storage of its own.
        get { return stype; }
        // A public setter lets an attribute usage also pass SType as a named argument. Named
        // arguments are applied after the constructor runs, so such a value would replace the one
        // given to the constructor.
        set { stype = value; }
      }
      /// <summary>
      /// This field is public and writable, so code holding an attribute instance can change its
      /// kind. GetCustomAttributes builds fresh instances on each call, so that change does not
      /// reach later lookups or the declaration itself.
      /// </summary>
      public STATISTICS_TYPE stype;
    }

    /// <summary>
    /// Value kinds a counter can hold. NUMBER is a count, FLAG is a yes/no state, STRING is free
    /// text, VERSION_STRING is a version text, and DATE is a point in time.
    /// </summary>
    public enum STATISTICS_TYPE {
      /// <summary>
      /// None of the kinds has an explicit number, so NUMBER is 0, FLAG 1, STRING 2, VERSION_STRING
      /// 3 and DATE 4. Inserting a kind before DATE would move DATE to 5, which matters to any code
      /// that stores or compares the numeric kind. NUMBER, as 0, is also the default value of this
      /// type.
      /// </summary>
      NUMBER,
      FLAG,
      STRING,
      VERSION_STRING,
      DATE
    }

    // Do'nt change numbers of non-obsoletes.
    public enum STATISTICS_FIELDS {
      /// <summary>
      /// GUID is the only STRING counter. Together with the two VERSION_STRING counters, the DATE
      /// counter and the FLAG counter, it is one of the few entries that are not counts, so it must
      /// not be incremented like the NUMBER fields.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.STRING)]
      [Description("User ID")]
      GUID = 0,
      /// <summary>
      /// FREE_START, TRIAL_START and PRO_START are plain counts. They fill columns 1 to 3 right
      /// after GUID, so the header begins "GUID,FREE_START,TRIAL_START,PRO_START,".
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Free Start")]
      FREE_START = 1,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Trial Start")]
      TRIAL_START = 2,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Pro Start")]
      PRO_START = 3,
      /// <summary>
      /// The label "Minuttes Active" is shown as written. The identifier ACTIVE_MIN, not the label,
      /// is what appears in the exported header.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Minuttes Active")]
      ACTIVE_MIN = 4,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Failsafe")]
      FAILSAFE = 5, 
      /// <summary>
      /// The four export counters X_MAIL to X_PPT hold numbers 6 to 9 and are separate keys.
      /// Increment(STATISTICS_FIELDS.X_CSV) raises only the X_CSV entry, and no member here holds a
      /// combined export total.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Export e-mail")]
      X_MAIL = 6,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Export CSV")]
      X_CSV = 7,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Export Excel")]
      X_XLS = 8,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Export PPT")]
      X_PPT = 9,
      /// <summary>
      /// LOCAL_VIEWER, SERVER_VIEWER and BGZ_VIEWER, numbered 10 to 12, count separately from the
      /// later LINK_LOCAL_PROJECT and LINK_SERVER_PROJECT at 112 and 113. Each identifier is its
      /// own column even where the labels read alike.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Open Local Project")]
      LOCAL_VIEWER = 10,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Open Server Project")]
      SERVER_VIEWER = 11,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Open Bugzilla view")]
      BGZ_VIEWER = 12,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Bugzilla launch")]
      BGZ_LAUNCH=13,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Bugzilla details")]
      BGZ_DETAILS=14,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Alarm edit")]
      AL_EDIT=15,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Alarm add")]
      AL_ADD=16,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Alarm triggered")]
      AL_TRIG=17,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Alarm deleted")]
      AL_DELETE=18,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Filter edit")]
      FI_EDIT=19,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Filter add")]
      FI_ADD=20,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Filter applied")]
      FI_APPLY=21,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Filter deleted")]
      FI_DELETE=22,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("project details")]
      PROJ_DETAILS=23,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer opened")]
      EXPL_OPEN=24,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Gantt timescale")]
      GA_TIMESCALE=25,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Gantt zoom")]
      GA_ZOOM=26,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Gantt layout")]
      GA_LAYOUT=27,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Buy Pro Warning")]
      BUY_PRO_WARNING=28,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Options")]
      OPTIONS=29,
      /// <summary>
      /// VERSION_UPGRADED at 30 and UPGRADED at 34 are both NUMBER counts with different
      /// identifiers, so they form two separate columns and two separate dictionary keys.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upgraded version")]
      VERSION_UPGRADED=30,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Submit bug")]
      SUBMITBUG=31,
      /// <summary>
      /// ORIGINAL_VERSION and CURRENT_VERSION hold version text rather than counts. Comparing the
      /// two is how the stored values can reflect an upgrade, which UPGRADED and VERSION_UPGRADED
      /// count separately.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.VERSION_STRING)]
      [Description("Original Version")]
      ORIGINAL_VERSION=32,
      [StatisticType(STATISTICS_TYPE.VERSION_STRING)]
      [Description("Version")]
      CURRENT_VERSION=33,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upgraded")]
      UPGRADED=34,
      /// <summary>
      /// LAST_START is the only DATE field. Its value is a point in time, not a count.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.DATE)]
      [Description("Last Started")]
      LAST_START=35,
      /// <summary>
      /// WAS_RESET_ON_UPDATE is the only FLAG field. It records whether the figures were reset at
      /// the last update, while RESET_ON_UPDATE is a NUMBER.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.FLAG)]
      [Description("Reset Stats last update")]
      WAS_RESET_ON_UPDATE=36,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Will reset on update")]
      RESET_ON_UPDATE=37,
      /// <summary>
      /// Marked obsolete only in its label. The member and its number 38 stay in place so the
      /// numbering of later members does not shift, and its column still appears in the header.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("OBSOLETE: Tell friends")]
      TELL_FRIENDS=38,
      /// <summary>
      /// PURCHASE keeps 39 because the obsolete TELL_FRIENDS still holds 38. Deleting that member
      /// would not renumber PURCHASE on its own, since every member here has an explicit value, but
      /// it would drop a column and shift every later header position left by one.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Purchase Pro")]
      PURCHASE=39,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Password Forgot")]
      PW_FORGOT=40,
      /// <summary>
      /// TASK_MOVE and TASK_NO_MOVE, at 41 and 42, are distinct from MOVE_TASK at 223 and
      /// CANT_MOVE_TASK at 180. Every identifier is its own key in Counters and its own header
      /// column, so incrementing one leaves the look-alike untouched.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Task Move")]
      TASK_MOVE=41,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Task No Move")]
      TASK_NO_MOVE=42,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Task Edit")]
      TASK_EDIT=43,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Task No edit")]
      TASK_NO_EDIT=44,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Task Comment")]
      TASK_COMMENT=45,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Custom field Add")]
      CUSFI_ADD=46,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Other field Add")]
      OTFI_ADD=47,
      /// <summary>
      /// The label text is kept as written. Only the identifier SUG_UNDO becomes the column title.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Suggstion Undo")]
      SUG_UNDO=48,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Certificate Query")]
      CERTIFICATE=49,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Tips: Explore server")]
      MSGCENGS_EX=50,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Tips: add users")]
      MSGCENGS_USER=51,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Tips: OK")]
      MSGCEN_OK=52,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Tips: Next")]
      MSGCEN_NEXT=53,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Tips: Prev")]
      MSGCEN_PREV=54,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Detach")]
      DETACH=55,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Attach")]
      ATTACH=56,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Help Shown")]
      HELP=57,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Toggle Task Tree")]
      TREE_TOGGLE=58,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Refresh")]
      REFRESH_CLICK=59,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("FM: Manager change")]
      FIL_MA_CHANGE=60,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("FM: Re-link")]
      FIL_RELINK=61,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("FM: Share")]
      FIL_SHARE_CLICK=62,
      /// <summary>
      /// FIL_SHARE_CLICK and FIL_RENAME carry the same label. Anything that looks a field up by its
      /// Description cannot tell these two apart, while lookups by name or number can.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("FM: Share")]
      FIL_RENAME=63,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("FM: Time-sync")]
      TIME_SYNC=64,
      /// <summary>
      /// ROTA_FREE_CLK and ROTA_TRIAL_CLK, at 65 and 66, are separate from ROTATOR_AD_CLICKED at
      /// 146 and from RotatingBarLogin and RotatingBarPremiumTrial at 256 and 257. Each keeps its
      /// own count.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Ad: Free click")]
      ROTA_FREE_CLK=65,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Ad: Trial click")]
      ROTA_TRIAL_CLK=66,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("PRJ: Update")]
      PRJ_UPD=67,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("PRJ: Update Fail")]
      PRJ_UPD_FAIL=68,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("TASK: Delete")]
      TASK_DEL=69,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("TASK: No Delete")]
      TASK_NO_DEL=70,
      /// <summary>
      /// LOGOUT here and Logout at 221 differ only in letter case. Enum.GetName keeps the case, so
      /// the header holds both as distinct columns. A reader that matches column names without
      /// regard to case would not be able to tell them apart.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("USER: Logout")]
      LOGOUT=71,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print")]
      PRINT=72,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print Preview")]
      PRINT_PREVIEW=73,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("PRJ: Close")]
      PRJ_CLOSE=74,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("PRJ: Reset sort")]
      RESET_SORT=75,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("UMan: Invite")]
      INVITE_USERS=76,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("ManCha: Reject all")]
      MAN_REJECT_ALL=77,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("ManCha: Accept all")]
      MAN_ACCEPT_ALL=78,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("ManCha: Clear all")]
      MAN_CLEAR_ALL=79,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Configure Project")]
      CONF_PVIEWER=80,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Configure Bugzilla")]
      CONF_BVIEWER=81,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Configure Resources")]
      CONF_RVIEWER=82,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Open Project")]
      OPEN_MSPROJ=83,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Toggle Tree Side")]
      TOGGLE_TREE=84,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Toggle Bar Top")]
      TOGGLE_BAR=85,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Forum")]
      FORUM=86,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Forum Articles")]
      FORUM_ARTICLES=87,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Forum Vote")]
      FORUM_VOTE=88,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print Resources")]
      PRINT_RESOURCES=89,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print Bugzilla")]
      PRINT_BUGZILLA=90,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print Page Setup")]
      PRINT_PAGE_SETUP=91,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Configure Sugg.Mgnt")]
      CONF_SMVIEWER=92,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Show suggested values")]
      SHOW_SUGGESTED=93,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Show current values")]
      SHOW_CURRENT=94,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Show suggested values, sugg.mgnt")]
      SHOW_SUGGESTED_SM=95,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Show current values, sugg.mgnt")]
      SHOW_CURRENT_SM=96,
      /// <summary>
      /// STORE_LAST_SUGGESTION_DATE is tagged NUMBER although its label mentions a date, so it is a
      /// count. LAST_START remains the only DATE-kind member.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Store last suggestion date")]
      STORE_LAST_SUGGESTION_DATE=97,
      /// <summary>
      /// The seven GS_WIZARD_ members occupy 98 to 104 in a row, with the four step counters first
      /// and the three exit counters after. They therefore appear as seven adjacent header columns
      /// in that order.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Getting started wizard add project")]
      GS_WIZARD_ADD_PROJECT=98,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Getting started wizard add test project")]
      GS_WIZARD_ADD_TEST_PROJECT=99,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Getting started wizard invite users")]
      GS_WIZARD_INVITE_USER=100,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Getting started wizard open project")]
      GS_WIZARD_OPEN_PROJECT=101,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Getting started wizard exit - add projects")]
      GS_WIZARD_EXIT_ADD_PROJECTS=102,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Getting started wizard exit - invite users")]
      GS_WIZARD_EXIT_INVITE_USERS=103,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Getting started wizard exit - open projects")]
      GS_WIZARD_EXIT_OPEN_PROJECTS=104,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Clean project file")]
      CLEAN_PROJECT_FILE=105,
      /// <summary>
      /// The six CA_WIZARD_ members fill 106 to 111, three step counters followed by three exit
      /// counters. CLEAN_PROJECT_FILE at 105 sits between them and the GS_WIZARD_ block.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Create account wizard email")]
      CA_WIZARD_EMAIL=106,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Create account wizard security")]
      CA_WIZARD_SECURITY=107,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Create account wizard user info")]
      CA_WIZARD_USER_INFO=108,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Create account wizard exit - email")]
      CA_WIZARD_EXIT_EMAIL=109,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Create account wizard exit - security info")]
      CA_WIZARD_EXIT_SECURITY=110,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Create account wizard exit - update user")]
      CA_WIZARD_EXIT_USER_INFO=111,
      /// <summary>
      /// The twelve LINK_ members take 112 to 123 consecutively, all NUMBER counts, and each is a
      /// separate key for Increment.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Local Project")]
      LINK_LOCAL_PROJECT=112,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Server Project")]
      LINK_SERVER_PROJECT=113,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Invite")]
      LINK_INVITE=114,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Add Project")]
      LINK_ADD_PROJECT=115,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Bugzilla")]
      LINK_BUGZILLA=116,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Login Explorer")]
      LINK_LOGIN_EXPLORER=117,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Login Suggestions")]
      LINK_LOGIN_SUGGESTIONS=118,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Trial Project Viewer")]
      LINK_TRIAL_PROJ_VIEWER=119,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Trial Explorer")]
      LINK_TRIAL_EXPLORER=120,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Trial Suggestions")]
      LINK_TRIAL_SUGGESTIONS=121,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Learn More Explorer")]
      LINK_LEARN_MORE_EXPLORER=122,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Link Learn More Suggestions")]
      LINK_LEARN_MORE_SUGGESTIONS=123,
      /// <summary>
      /// SD_CONTINUE, SD_LOGIN, SD_TRIAL and SD_PURCHASE fill 124 to 127. SD_PURCHASE is a
      /// different key from PURCHASE at 39 and from PROPOSAL_UPGRADE_PURCHASE at 251.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Subscribe Dialog Continue")]
      SD_CONTINUE=124,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Subscribe Dialog Login")]
      SD_LOGIN=125,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Subscribe Dialog Trial")]
      SD_TRIAL=126,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Subscribe Dialog Purchase")]
      SD_PURCHASE=127,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project local timezone")]
      PROJ_LOCAL_TZN=128,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Bugzilla local timezone")]
      BGZ_LOCAL_TZN=129,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Load project settings")]
      PROJ_LOAD_SETT=130,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Save project settings as default")]
      PROJ_SAVE_SETT=131,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project edit rule activated")]
      PROJ_RULE_ACTIV=132,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project edit rule created")]
      PROJ_RULE_CREATED=133,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project edit rule triggered")]
      PROJ_RULE_TRIGGERED=134,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("LiveProject registered")]
      LP_REGISTERED=135,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("DMP Switched to server file")]
      DMP_SWITCH_TO_SERVERFILE=136,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("DMP added server file")]
      DMP_ADD_SERVERFILE=137,      
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("DMP Signup for trial")]
      DMP_SIGNUP_TRIAL=138,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Show versioning log")]
      SHOW_LOG=139,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Download a revision")]
      DOWNLOAD_REVISION=140,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Secure a file")]
      SECURE_FILE=141,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Remove security")]
      REMOVE_SECURITY=142,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Save as mpx")]
      SAVE_AS_MPX=143,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Learn more clicked - new product dialog")]
      LEARN_MORE_NEW_PRODUCT=144,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Keep LP Free Opened")]
      KEEP_LPFREE_OPENED=145,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Rotator ad clicked")]
      ROTATOR_AD_CLICKED=146,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print ad clicked")]
      PRINT_AD_CLICKED=147,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Product search done")]
      PRODUCT_SEARCH=148,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar task list")]
      CALENDAR_TASK_LIST=149,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar Go to")]
      CALENDAR_GOTO=150,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar timescale")]
      CALENDAR_TIMESCALE=151,      
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar text styles")]
      CALENDAR_TEXT_STYLES=152,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar bar styles")]
      CALENDAR_BAR_STYLES=153,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar zoom")]
      CALENDAR_ZOOM=154,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar view shown")]
      CALENDAR_VIEW=155,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar print")]
      CALENDAR_PRINT=156,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Customize colors")]
      CUSTOMIZE_COLORS=157,
      /// <summary>
      /// CUSTOM_COLOR_RULE_ADD and CUSTOM_COLOR_RULE_EDIT share the same label. As above, only the
      /// name or the number tells them apart.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Custom color rule edit")]
      CUSTOM_COLOR_RULE_ADD=158,      
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Custom color rule edit")]
      CUSTOM_COLOR_RULE_EDIT=159,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Custom color rule delete")]
      CUSTOM_COLOR_RULE_DELETE=160,      
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Custom color rule enable")]
      CUSTOM_COLOR_RULE_ENABLE=161,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Custom color rule disable")]
      CUSTOM_COLOR_RULE_DISABLE=162,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Premium viewer start")]
      PREMIUM_VIEWER_START=163,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Premium viewer trial start")]
      PREMIUM_VIEWER_TRIAL_START=164,
      /// <summary>
      /// The five UPGRADE_TO_PREMIUM_ members at 165 to 169 are written with spaces around the
      /// equals sign, unlike most earlier members. That has no effect on their values or on the
      /// header text.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upgrade to premium continue personal")]
      UPGRADE_TO_PREMIUM_CONT_PERSONAL = 165,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upgrade to premium premium trial")]
      UPGRADE_TO_PREMIUM_TRIAL = 166,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upgrade to premium collaboration trial")]
      UPGRADE_TO_PREMIUM_COLLAB_TRIAL = 167,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upgrade to premium upgrade now")]
      UPGRADE_TO_PREMIUM_UPGRADE_NOW = 168,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upgrade to premium activate premium")]
      UPGRADE_TO_PREMIUM_ACTIVATE_PREMIUM = 169,
      /// <summary>
      /// New counters take the next unused number at the end (the ones below start at 171), so
      /// that no existing column changes position in exports.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("TurboProject activation")]
      TURBOPROJECTACTIVATION = 170,
      /// <summary>
      /// From here on, the identifiers mix upper case, PascalCase, camelCase and snake case. The
      /// header copies each identifier exactly, so changing only its casing changes the column
      /// title while its position, fixed by the number, stays the same.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Accept task changes")]
      ACCEPT_TASK_CHANGES = 171,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Add new custom field")]
      ADD_NEW_CUSTOM_FIELD = 172,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Add new other field")]
      ADD_NEW_OTHER_FIELD = 173,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Add project alarm entry")]
      ADD_PROJECT_ALARM_ENTRY = 174,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Alarms triggered")]
      ALARMS_TRIGGERED = 175,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Accept non conflict resources")]
      AcceptNonConflictResources = 176,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Bugzilla monitors added")]
      BUGZILLA_MONITORS_ADDED = 177,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Calendar timescale settings opened")]
      CALENDAR_TIMESCALE_SETTINGS_OPENED = 178,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Cant edit task")]
      CANT_EDIT_TASK = 179,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Cant move task")]
      CANT_MOVE_TASK = 180,
      /// <summary>
      /// The COUNTER_ members at 181 to 184 carry long identifiers, and the header prints them in
      /// full. No length limit applies because the StringBuilder grows as needed.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Counter live project print gantt count")]
      COUNTER_LIVE_PROJECT_PRINT_GANTT_COUNT = 181,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Counter live project print resource count")]
      COUNTER_LIVE_PROJECT_PRINT_RESOURCE_COUNT = 182,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Counter live project viewer configure columns count")]
      COUNTER_LIVE_PROJECT_VIEWER_CONFIGURE_COLUMNS_COUNT = 183,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Counter live project viewer configure columns task usage count")]
      COUNTER_LIVE_PROJECT_VIEWER_CONFIGURE_COLUMNS_TASK_USAGE_COUNT = 184,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Clear all resources")]
      ClearAllResources = 185,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Close live project")]
      CloseLiveProject = 186,
      /// <summary>
      /// The label of DASHBOARDGANTTLAYOUTOPENED is simply the identifier in lower case. As with
      /// every member, ColumnHeaders uses the identifier and never this label.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboardganttlayoutopened")]
      DASHBOARDGANTTLAYOUTOPENED = 187,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard customizecolors")]
      DASHBOARD_CUSTOMIZECOLORS = 188,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard custom color rules created")]
      DASHBOARD_CUSTOM_COLOR_RULES_CREATED = 189,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard custom color rules deleted")]
      DASHBOARD_CUSTOM_COLOR_RULES_DELETED = 190,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard custom color rules disabled")]
      DASHBOARD_CUSTOM_COLOR_RULES_DISABLED = 191,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard custom color rules enabled")]
      DASHBOARD_CUSTOM_COLOR_RULES_ENABLED = 192,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard custom color rule properties edited")]
      DASHBOARD_CUSTOM_COLOR_RULE_PROPERTIES_EDITED = 193,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard suggestion tabshow current")]
      DASHBOARD_SUGGESTION_TABSHOW_CURRENT = 194,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard suggestion tabshow suggested")]
      DASHBOARD_SUGGESTION_TABSHOW_SUGGESTED = 195,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Delete project alarm entry")]
      DELETE_PROJECT_ALARM_ENTRY = 196,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Delete resource cancel")]
      DeleteResourceCancel = 197,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Delete resource send")]
      DeleteResourceSend = 198,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Edit project alarm entry")]
      EDIT_PROJECT_ALARM_ENTRY = 199,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer file to server request")]
      EXPLORER_FILE_TO_SERVER_REQUEST = 200,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer invite users request")]
      EXPLORER_INVITE_USERS_REQUEST = 201,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer login request")]
      EXPLORER_LOGIN_REQUEST = 202,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer monitor from bugzilla request")]
      EXPLORER_MONITOR_FROM_BUGZILLA_REQUEST = 203,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer monitor from local file request")]
      EXPLORER_MONITOR_FROM_LOCAL_FILE_REQUEST = 204,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer monitor from server file request")]
      EXPLORER_MONITOR_FROM_SERVER_FILE_REQUEST = 205,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Explorer signup trial request")]
      EXPLORER_SIGNUP_TRIAL_REQUEST = 206,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Failed validation")]
      FAILED_VALIDATION = 207,
      /// <summary>
      /// FAILSAFE_DIALOG at 208 is a different counter from FAILSAFE at 5, so each appears in its
      /// own column and gets its own dictionary entry.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Failsafe dialog")]
      FAILSAFE_DIALOG = 208,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Feedback request")]
      FEEDBACK_REQUEST = 209,
      /// <summary>
      /// GanttZoomCount at 210 is separate from GA_ZOOM at 26 and from PICK_CALENDAR_ZOOM at 234.
      /// An increment on one does not touch the others.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Gantt zoom count")]
      GanttZoomCount = 210,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Help button press articles")]
      HelpButtonPressArticles = 211,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Help button press bug")]
      HelpButtonPressBug = 212,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Help button press home")]
      HelpButtonPressHome = 213,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Help button press vote")]
      HelpButtonPressVote = 214,
      /// <summary>
      /// The five LAUNCHED_ members fill 216 to 220, each its own count. Nothing here forces them
      /// to add up to any other counter, such as the start counters at 1 to 3.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Is not logged in transaction")]
      IS_NOT_LOGGED_IN_TRANSACTION = 215,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Launched demo user not logged in")]
      LAUNCHED_DEMO_USER_NOT_LOGGED_IN = 216,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Launched evaluation user logged in")]
      LAUNCHED_EVALUATION_USER_LOGGED_IN = 217,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Launched premium viewer evaluation user not logged in")]
      LAUNCHED_PREMIUM_VIEWER_EVALUATION_USER_NOT_LOGGED_IN = 218,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Launched registered user logged in")]
      LAUNCHED_REGISTERED_USER_LOGGED_IN = 219,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Launched registered user not logged in")]
      LAUNCHED_REGISTERED_USER_NOT_LOGGED_IN = 220,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Logout")]
      Logout = 221,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Monitor reset sort")]
      MONITOR_RESET_SORT = 222,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Move task")]
      MOVE_TASK = 223,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Name harvester")]
      NAME_HARVESTER = 224,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("New transaction comment")]
      NEW_TRANSACTION_COMMENT = 225,
      /// <summary>
      /// The NUMBER_OF_ members at 226 to 230 are plain NUMBER counts like the rest. The words in
      /// their identifiers do not change how Increment treats them.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Number of cancel listitem deletions")]
      NUMBER_OF_CANCEL_LISTITEM_DELETIONS = 226,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Number of change group dialog accept noconflicts")]
      NUMBER_OF_CHANGE_GROUP_DIALOG_ACCEPT_NOCONFLICTS = 227,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Number of change group dialog clears")]
      NUMBER_OF_CHANGE_GROUP_DIALOG_CLEARS = 228,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Number of change group dialog reject alls")]
      NUMBER_OF_CHANGE_GROUP_DIALOG_REJECT_ALLS = 229,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Number of listitem deletions")]
      NUMBER_OF_LISTITEM_DELETIONS = 230,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Num invite sent")]
      NUM_INVITE_SENT = 231,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Open live project")]
      OpenLiveProject = 232,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Page setup used")]
      PAGE_SETUP_USED = 233,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Pick calendar zoom")]
      PICK_CALENDAR_ZOOM = 234,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print options used")]
      PRINT_OPTIONS_USED = 235,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print preview project usage sheet")]
      PRINT_PREVIEW_PROJECT_USAGE_SHEET = 236,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print project usage sheet")]
      PRINT_PROJECT_USAGE_SHEET = 237,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Projectediting rules created")]
      PROJECTEDITING_RULES_CREATED = 238,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Projectediting rules enabled")]
      PROJECTEDITING_RULES_ENABLED = 239,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project filter created")]
      PROJECT_FILTER_CREATED = 240,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project filter deleted")]
      PROJECT_FILTER_DELETED = 241,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project filter edited")]
      PROJECT_FILTER_EDITED = 242,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project monitors added from local")]
      PROJECT_MONITORS_ADDED_FROM_LOCAL = 243,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project monitors added from server")]
      PROJECT_MONITORS_ADDED_FROM_SERVER = 244,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Projtransmgr showconfigurationdialog")]
      PROJTRANSMGR_SHOWCONFIGURATIONDIALOG = 245,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Projtransmgr showcurrentvaluesbutton")]
      PROJTRANSMGR_SHOWCURRENTVALUESBUTTON = 246,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Projtransmgr showsuggestedvaluesbutton")]
      PROJTRANSMGR_SHOWSUGGESTEDVALUESBUTTON = 247,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Proj filter changed")]
      PROJ_FILTER_CHANGED = 248,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Proposal continue personal use")]
      PROPOSAL_CONTINUE_PERSONAL_USE = 249,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Proposal premium viewer activate")]
      PROPOSAL_PREMIUM_VIEWER_ACTIVATE = 250,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Proposal upgrade purchase")]
      PROPOSAL_UPGRADE_PURCHASE = 251,
      /// <summary>
      /// Print_Calendar at 252 and CALENDAR_PRINT at 156 are separate members. So are Print_Setup
      /// at 253, PRINT_PAGE_SETUP at 91 and PAGE_SETUP_USED at 233.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print calendar")]
      Print_Calendar = 252,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Print setup")]
      Print_Setup = 253,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Questionaire import did not work")]
      Questionaire_Import_Did_Not_Work = 254,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Reject all resources")]
      RejectAllResources = 255,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Rotating bar login")]
      RotatingBarLogin = 256,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Rotating bar premium trial")]
      RotatingBarPremiumTrial = 257,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Server explored")]
      SERVER_EXPLORED = 258,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Server resources opened in project")]
      SERVER_RESOURCES_OPENED_IN_PROJECT = 259,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Signup trial request")]
      SIGNUP_TRIAL_REQUEST = 260,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Statistics field export to excel")]
      STATISTICS_FIELD_EXPORT_TO_EXCEL = 261,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Status form invokes")]
      STATUS_FORM_INVOKES = 262,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Stat failed updates")]
      STAT_FAILED_UPDATES = 263,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Stat remove monitor")]
      STAT_REMOVE_MONITOR = 264,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Stat update counter")]
      STAT_UPDATE_COUNTER = 265,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Suggestions login request")]
      SUGGESTIONS_LOGIN_REQUEST = 266,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Suggestions signup trial request")]
      SUGGESTIONS_SIGNUP_TRIAL_REQUEST = 267,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Switch to server collaboration transaction")]
      SWITCH_TO_SERVER_COLLABORATION_TRANSACTION = 268,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Task alarm added")]
      TASK_ALARM_ADDED = 269,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Undo new suggestions")]
      UNDO_NEW_SUGGESTIONS = 270,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Upload to server collaboration transaction")]
      UPLOAD_TO_SERVER_COLLABORATION_TRANSACTION = 271,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("User quit normally")]
      USER_QUIT_NORMALLY = 272,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Value dashboard login from explorer")]
      VALUE_DASHBOARD_LOGIN_FROM_EXPLORER = 273,
      /// <summary>
      /// The last nine members, 274 to 282, begin with a lower-case letter. Enum.GetName returns
      /// them unchanged, so the header ends with these identifiers in this exact spelling.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Created test project")]
      createdTestProject = 274,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Dashboard calendar text styles")]
      dashboard_calendar_text_styles = 275,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Invite users attempt")]
      inviteUsersAttempt = 276,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Open viewers attempt")]
      openViewersAttempt = 277,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Project add attempt")]
      projectAddAttempt = 278,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Quit during add projects step")]
      quitDuringAddProjectsStep = 279,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Quit during invite users step")]
      quitDuringInviteUsersStep = 280,
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Quit during open viewers step")]
      quitDuringOpenViewersStep = 281,
      /// <summary>
      /// This is the highest number and the last column. A new member would take 283 and be
      /// appended after it in the header, which leaves every existing position intact.
      /// </summary>
      [StatisticType(STATISTICS_TYPE.NUMBER)]
      [Description("Show gantt timescale dialog")]
      showGanttTimescaleDialog = 282
    }

    /// <summary>
    /// This is a dedicated private object, so no outside code can take this lock. That keeps lock
    /// ordering with other locks in the program confined to Increment.
    /// </summary>
    private static readonly object CountersLock = new object();
    /// <summary>
    /// The dictionary holds entries only for fields that have been incremented at least once, so
    /// its Count equals the number of distinct fields used so far. Dictionary is not safe for
    /// parallel writes, which is why every access in Increment runs under CountersLock. Nothing
    /// shown reads these counts back or writes them out.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<STATISTICS_FIELDS, long> Counters = new System.Collections.Generic.Dictionary<STATISTICS_FIELDS, long>();

    /// <summary>
    /// Counts one more use of the feature the field stands for, for this run of the program.
    /// </summary>
    public static void Increment(STATISTICS_FIELDS field) {
      // TryGetValue and the store below form one read-modify-write. Without the lock, two threads
      // could both read 4 and both store 5, losing a count, or could corrupt the dictionary during
      // a resize. Increment does not read the StatisticType attribute, so it counts STRING,
      // VERSION_STRING, DATE and FLAG members just as it counts NUMBER ones. It also accepts a
      // value cast from a number outside 0 to 282 and stores it as a new key.
      lock (CountersLock) {
        long count;
        // When the field has no entry yet, TryGetValue sets count to 0. A missing key therefore
        // counts as zero, and the boolean result can be ignored.
        Counters.TryGetValue(field, out count);
        // Traced: the first call for X_CSV finds no entry, so count is 0 and 1 is stored; a second
        // call reads 1 and stores 2. The indexer adds or overwrites, so repeated calls never raise
        // a duplicate-key error. Reaching the limit of a long would take more than nine
        // quintillion calls, and what happens then depends on whether the build checks arithmetic.
        Counters[field] = count + 1;
      }
    }
  }
}
