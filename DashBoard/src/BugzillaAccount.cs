using System;
using System.Collections;
using System.Windows.Forms;

using BasicListManagementLibrary;

namespace DashBoard
{
    /// <summary>
    /// A Bugzilla installation the user reads bugs from: its address (ending with "/"), and the
    /// login and password when the bugs are only shown to logged-in users. Kept in
    /// BugzillaOrganizer's account list and stored with it as a flat tagged ArrayList.
    /// </summary>
    public class BugzillaAccount : BasicListManagementObject
    {
        public delegate void BugzillaAccountChangedEventHandler();

        /// <summary>
        /// Raised after the account was edited, so the viewers using it load their bugs again.
        /// </summary>
        public event BugzillaAccountChangedEventHandler BugzillaAccountChangedEvent;

        public string BugzillaURL = string.Empty;
        public string Login = string.Empty;
        public string Password = string.Empty;
        public bool needLogin;
        public BugzillaSettings Settings = new BugzillaSettings();

        public BugzillaAccount()
        {
        }

        public BugzillaAccount(BugzillaAccount copy)
        {
            BugzillaURL = copy.BugzillaURL;
            Login = copy.Login;
            Password = copy.Password;
            needLogin = copy.needLogin;
            Settings = (BugzillaSettings)copy.Settings.Clone();
        }

        public override string ToString()
        {
            if (needLogin && !string.IsNullOrEmpty(Login))
                return Login + " @ " + BugzillaURL;
            return BugzillaURL;
        }

        public override BasicListManagementObject Copy()
        {
            return new BugzillaAccount(this);
        }

        /// <summary>
        /// Shows the account in the setup dialog; on OK it takes the edited values and its
        /// listeners are told.
        /// </summary>
        public override bool Edit()
        {
            using (BugzillaAccountSetupDialog dlg = new BugzillaAccountSetupDialog(this))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                dlg.updateOriginalBugzillaAccount();
            }
            if (BugzillaAccountChangedEvent != null)
                BugzillaAccountChangedEvent();
            return true;
        }

        private enum StoreEnumerations
        {
            BASICLISTMANAGEMENTOBJECT, BUGZILLAURL, LOGIN, PASSWORD, NEEDLOGIN, SETTINGS, ENDLIST = 1000
        }

        public override void Store(ArrayList AL)
        {
            AL.Add(GetType().ToString());
            AL.Add(StoreEnumerations.BUGZILLAURL); AL.Add(BugzillaURL);
            AL.Add(StoreEnumerations.LOGIN); AL.Add(Login);
            AL.Add(StoreEnumerations.PASSWORD); AL.Add(Password);
            AL.Add(StoreEnumerations.NEEDLOGIN); AL.Add(needLogin);
            AL.Add(StoreEnumerations.SETTINGS); AL.Add(BugzillaSettings.SerializeToString(Settings));
            AL.Add(StoreEnumerations.BASICLISTMANAGEMENTOBJECT);
            base.Store(AL);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Returns the index just past the stored account, or index when the record is not an
        /// account.
        /// </summary>
        public override int Restore(ArrayList AL, int index)
        {
            int i = index;
            if (AL[i++].ToString() != GetType().ToString())
                return index;
            while (true)
            {
                switch ((StoreEnumerations)AL[i++])
                {
                    case StoreEnumerations.BUGZILLAURL: BugzillaURL = (string)AL[i++]; break;
                    case StoreEnumerations.LOGIN: Login = (string)AL[i++]; break;
                    case StoreEnumerations.PASSWORD: Password = (string)AL[i++]; break;
                    case StoreEnumerations.NEEDLOGIN: needLogin = (bool)AL[i++]; break;
                    case StoreEnumerations.SETTINGS:
                        try
                        {
                            Settings = BugzillaSettings.DeserializeFromString((string)AL[i]);
                        }
                        catch (Exception e)
                        {
                            ObraRo.Logging.Log(e);
                        }
                        i++;
                        break;
                    case StoreEnumerations.BASICLISTMANAGEMENTOBJECT: i = base.Restore(AL, i); break;
                    case StoreEnumerations.ENDLIST: return i;
                }
            }
        }
    }
}
