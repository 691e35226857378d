/*
 * Logs the user into an account, first with stored credentials when autologin is on, then with
 * cached credentials offline if the server can't be reached, and otherwise through a login dialog
 * that repeats until a login succeeds or the user quits or skips. Online and offline success both
 * end in LoadServerData, which logs out any previous account, makes the new account current,
 * raises PreLoginEvent, checks the license, sets LoggedIn and raises LoginEvent. ServerLogin and
 * ServerLogout keep the server session flag IsLoggedInToServer in step, and ServerLogin runs under
 * a lock. ForceServerLogoutCancelled records that the user refused to end another session, and it
 * blocks later server logins until AttemptToLogin clears it.
 */
using System;
using System.Windows.Forms;
using LiveProjectClassLibrary;
using MelnoTia.LiveProject.UI;
using DashBoard;
using DashBoard.net.liveprojectserver;
using DashBoard.Properties;

namespace DashBoard
{
    /// <summary>
    /// Handles login to accounts.  Provides functions to attempt to login, ask for login information, load account
    /// information, cache credentials for offline mode use, logout.  Note that in LiveProject Team items are stored
    /// locally unless a LiveProject Server account is logged in - Team and LiveProject Server are mutually exclusive.
    /// </summary>
    public static class AccountLogin
    {
        // user logged in
        public delegate void LoginDelegate();

        /// <summary>
        /// Delegate that occurs just before a user logs in to LiveProject
        /// </summary>
        public static event LoginDelegate PreLoginEvent;

        /// <summary>
        /// Delegate that occurs when a user logs in to LiveProject
        /// </summary>
        public static event LoginDelegate LoginEvent;

        // user logged out
        public delegate void LogoutDelegate();

        /// <summary>
        /// Delegate that occurs just before a user logs out of LiveProject
        /// </summary>
        public static event LogoutDelegate PreLogoutEvent;

        /// <summary>
        /// Delegate that occurs when a user logs out of LiveProject
        /// </summary>
        public static event LogoutDelegate LogoutEvent;

        // logged into LPS
        public delegate void ServerLoginDelegate();

        /// <summary>
        /// Delegate that occurs when a user logs in to LiveProject Server
        /// </summary>
        public static event ServerLoginDelegate ServerLoginEvent;

        // logged out of LPS
        public delegate void ServerLogoutDelegate();

        /// <summary>
        /// Delegate that occurs when a user logs out of LiveProject Server
        /// </summary>
        public static event ServerLogoutDelegate ServerLogoutEvent;

        // Login to LPS cancelled - this usually occurs if the user logs in on another IP address or computer
        // in this case we might want to stop the live project and hide the window
        public delegate void ServerLoginCancelledDelegate();

        /// <summary>
        /// Delegate that occurs when the login to LiveProject Server is cancelled
        /// </summary>
        public static event ServerLoginCancelledDelegate ServerLoginCancelledEvent;

        /// <summary>
        /// True if currently logged in
        /// </summary>
        public static bool LoggedIn = false;

        /// <summary>
        /// True if loggged in to LiveProject Server
        /// </summary>
        public static bool IsLoggedInToServer = false;

        /// <summary>
        /// Parent form for the login dialog
        /// </summary>
        public static Form Parent = null;

        /// <summary>
        /// True if a forced logout occurs which cancels the login (usually because the user logs in on another 
        /// computer with the same credentials)
        /// </summary>
        private static bool ForceServerLogoutCancelled = false;

        /// <summary>
        /// Login to a user account
        /// </summary>
        /// <returns>True if successful, false if user cancels</returns>
        public static bool Login(bool startup)
        {
            // Passes a null cancelText, so the dialog keeps its default viewer button text.
            return Login(startup, null);
        }

        /// <summary>
        /// Login to a user account
        /// </summary>
        /// <returns>True if successful, false if user cancels</returns>
        public static bool Login(bool startup, string cancelText)
        {
            // LoginEmails is null until a list has been saved, and AddEmail calls Contains on it,
            // so it must exist before any login can succeed.
            if (Settings.Default.LoginEmails == null)
            {
                Settings.Default.LoginEmails = new System.Collections.ArrayList();
            }

            // Counts only credential failures in the dialog loop. It is reset to zero only after
            // the forgot-password dialog returns OK.
            int loginAttempts = 0;

            // get credentials
            string email = Settings.Default.Email;
            // The stored credentials are used for autologin and prefill the dialog's email field.
            // If autologin fails, the same values remain as the fallback for the first dialog.
            string password = Settings.Default.Password;

            // Stays false until a login path succeeds; the dialog loop below runs while it is
            // false, so a successful autologin skips the dialog entirely.
            bool success = false;

            // credentials OK = username / email OK or username / password OK
            bool credentialsOK = true;

            // set to false when the license is not OK
            bool licenseOK = true;

            //
            // if autologin stored, try to login the first time
            //
            // assume this will succeed, if no login information is stored show the login information dialog
            if ((Settings.Default.AutoLogin == true) &&
                (!string.IsNullOrEmpty(email) && 
                !string.IsNullOrEmpty(password)))
            {
                // if success logged into LiveProject.  There could be a case when the username and
                // password are saved with autologin set true - if the user wants to skip autologin this time
                // they can hold down the shift key at startup.  And, after autologin occurs and the user logs
                // out, we show the login form.  This if statement can occur
                success = AttemptToLogin(ref email, ref password, ref credentialsOK, ref licenseOK);
                // No SaveNewSettings call is needed here, since these credentials already came
                // from settings. The user is cached for later offline logins and the email joins
                // the remembered list.
                if (success)
                {
                    UserLoginCache.Instance.AddUser(UserAccountServer.CurrentUser);
                    AddEmail(email);
                }
                else
                {
                    // Both flags still true means the failure was neither bad credentials nor a
                    // license problem, so it is treated as a connection error and the cached
                    // credentials are tried offline.
                    if (licenseOK && credentialsOK)
                    {
                        // error connecting to LiveProject - try logging in in offline mode with cached credentials
                        success = AttemptToLoginInOfflineMode(email, password, ref licenseOK);
                    }
                }
            }
            else
            {
                // don't show the login dialog at startup unless a login is wanted
                if (startup &&
                    ((RegistryManagement.DefaultConfiguration == "Collaboration" &&
                    !Settings.Default.LoginOnStartup) ||
                    (RegistryManagement.DefaultConfiguration != "Collaboration" &&
                    !(Settings.Default.LoginOnStartup && 
                    LicenseController.GetDefaultUserLicenseStatus()))))
                {
                    // Returning true with no current account lets the application start without a
                    // login. In the Collaboration configuration this happens unless LoginOnStartup
                    // is set; otherwise it also needs GetDefaultUserLicenseStatus to return true.
                    UserAccountServer.CurrentAccount = null;
                    return true;
                }
            }

            //
            // login loop
            //
            while (!success)
            {
                // Each pass builds a new dialog, which the using block disposes once the pass
                // ends.
                using (UserLoginToAccountDialog login = new UserLoginToAccountDialog())
                {
                    login.AutoLogin = Settings.Default.AutoLogin;
                    // Holds the last attempted email, so after a failed attempt the user sees what
                    // they just typed.
                    login.Email = email;

                    login.Focus();

                    // A null cancelText leaves the dialog's own button text unchanged.
                    if (cancelText != null)
                    {
                        login.ViewerButtonText = cancelText;
                    }

                    DialogResult result;
                    // Parent is used as the dialog owner only while it still exists; a disposed
                    // form can't own a dialog.
                    if ((Parent != null) && (Parent.IsDisposed == false))
                    {
                        result = login.ShowDialog(Parent);
                    }
                    else
                    {
                        result = login.ShowDialog();
                    }

                    // Ignore means the user continues without an account. NumberOfFreeUses is
                    // incremented, but settings are saved only when the autologin choice changed.
                    if (result == DialogResult.Ignore)
                    {
                        // using the DashBoard without an account
                        Settings.Default.NumberOfFreeUses++;
                        UserAccountServer.CurrentAccount = null;

                        // Dreaded Auto Login Action
                        if (Settings.Default.AutoLogin != login.AutoLogin)
                        {
                            Settings.Default.AutoLogin = login.AutoLogin;
                            Settings.Default.AutoLoginSet = true;
                            DashboardController.SaveSettings();
                        }

                        return true;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // abort, user quit the login dialog
                        return false;
                    }
                    else
                    {
                        // OK takes the typed credentials and Yes takes the stored ones. Any other
                        // result keeps the current email and password, so the same credentials are
                        // tried again.
                        if (result == DialogResult.OK)
                        {
                            // get credentials
                            email = login.Email;
                            password = login.Password;
                        }
                        else if (result == DialogResult.Yes)
                        {
                            // use the stored credentials
                            email = Settings.Default.Email;
                            password = Settings.Default.Password;
                        }
                    }

                    // login to the default server
                    success = AttemptToLogin(ref email, ref password, ref credentialsOK, ref licenseOK);

                    // Only a successful online login stores the credentials, caches the user for
                    // offline use and remembers the email.
                    if (success)
                    {
                        SaveNewSettings(email, password, login.AutoLogin);
                        UserLoginCache.Instance.AddUser(UserAccountServer.CurrentUser);
                        AddEmail(email);
                    }
                    else
                    {
                        // This is the same test as in the autologin path: a failure that is not a
                        // credential or license failure is treated as a connection error.
                        if (licenseOK && credentialsOK != false)
                        {
                            // error connecting to LiveProject - try logging in in offline mode with cached credentials
                            success = AttemptToLoginInOfflineMode(email, password, ref licenseOK);

                            // An offline success saves the credentials and autologin choice. The
                            // user is not added to the cache again, because it was found there.
                            if(success)
                            {
                                SaveNewSettings(email, password, login.AutoLogin);
                            }
                        }
                        else if (licenseOK)
                        {
                            // credentials failed - remove bad user credentails from cache
                            UserLoginCache.Instance.RemoveUser(email, password);

                            // When licenseOK is false neither branch runs, so the loop simply
                            // shows the dialog again without counting an attempt.
                            loginAttempts++;
                            // With MaxLoginAttempts of 3, the third credential failure shows the
                            // forgot-password dialog. OK resets the count to 0 and the loop
                            // continues; any other result makes Login return false.
                            if (loginAttempts >= Settings.Default.MaxLoginAttempts)
                            {
                                using (ForgotPasswordDialog forgotPasswordDialog = new ForgotPasswordDialog())
                                {
                                    if (forgotPasswordDialog.ShowDialog() != DialogResult.OK)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        loginAttempts = 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached only after a pass sets success, whether online or offline.
            return true;
        }

        /// <summary>
        /// Attempt to login for a given email credential 
        /// </summary>
        /// <param name="email">Email</param>
        /// <param name="password">Password</param>
        /// <param name="credentialsOK">Set to true if they can login and we can try again if they are wrong</param>
        /// <param name="licenseOK">Set to false if licensing is not supported - in this case we cancel
        /// the login entirely.</param>
        /// <returns>True if successful</returns>
        static bool AttemptToLogin(ref string email, ref string password, ref bool credentialsOK, ref bool licenseOK)
        {
            // This account becomes current only when the server returns status 0 and
            // LoadServerData installs it.
            UserAccountServer userAccount = new UserAccountServer();

            LPSReturnStatus identifyRet = new LPSReturnStatus();
            // Starts each call assuming good credentials. The checks below clear it on a refused
            // session or a LOGIN_ERROR status.
            credentialsOK = true;
            LPSUser user = new LPSUser();

            user.user_data.email = email;
            user.user_data.password = password;

            do
            {
                // Each retry builds a fresh connection from the same user object, which
                // GetUserInformation may have updated.
                LiveProjectServer serverConnection = new LiveProjectServer(user);
                // Clears any earlier refusal to end another session, so a new attempt is not
                // blocked by the outcome of the previous one.
                ForceServerLogoutCancelled = false;

                // logout of other sessions
                if (!ServerLogin(serverConnection))
                {
                    credentialsOK = false;
                    return false;
                }

                // GetUserInformation fills the user object by ref, including the user_type checked
                // below.
                identifyRet = serverConnection.GetUserInformation(ref user);

                // A LOGIN_ERROR status marks the credentials as bad. That value then goes to
                // ShowErrorMessage in the loop condition, and the caller sees it as well.
                if (identifyRet.data.status == STATUS_TYPES.LOGIN_ERROR)
                {
                    credentialsOK = false;
                }

                // Status 0 is the only outcome that ends the loop with a loaded account; every
                // other status goes to the retry check.
                if (identifyRet.data.status == 0)
                {
                    credentialsOK = true;
                    userAccount.user = user;

                    // if users are pending for a while, lets give them a password that they know
                    if (userAccount.user.user_data.user_type == USER_TYPES.PENDING)
                    {
                        if (userAccount.Edit())
                        {
                            email = user.user_data.email;
                            password = user.user_data.password;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // load user specific server data
                    if (LoadServerData(userAccount, user, ref licenseOK))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            while (identifyRet.ShowErrorMessage(false, credentialsOK));

            // Reached when ShowErrorMessage ends the retries; credentialsOK keeps whatever the
            // last pass set.
            return false;
        }

        /// <summary>
        /// Login in offline mode with a set of credentials
        /// </summary>
        /// <param name="email">Email</param>
        /// <param name="password">Password</param>
        /// <param name="licenseOK">Return false if the license is not OK</param>
        /// <returns>True if successful</returns>
        static bool AttemptToLoginInOfflineMode(string email, string password, ref bool licenseOK)
        {
            // Stays false unless the user agrees to continue offline and the cached user's data
            // loads.
            bool success = false;
            bool offlineLoginWarning = false;
            bool exists = false;
            // GetUser also reports by ref whether to warn about offline login and whether the
            // email exists in the cache.
            LPSUser user = UserLoginCache.Instance.GetUser(email, password, ref offlineLoginWarning, ref exists);
            // Without the warning flag the method returns false and shows nothing, and Login goes
            // back to the dialog.
            if (offlineLoginWarning)
            {
                if (MessageBoxes.AccountLoginContinueOffline() == DialogResult.Yes)
                {
                    // A cached user goes through the same LoadServerData path as an online login,
                    // so the same events and license checks apply.
                    if (user != null)
                    {
                        UserAccountServer userAccount = new UserAccountServer();
                        userAccount.user = user;
                        success = LoadServerData(userAccount, user, ref licenseOK);
                    }
                    else
                    {
                        //
                        // error - user does not exist
                        //
                        if (!exists)
                        {
                            // The failure message is shown only when the email is not in the
                            // cache; a null user with a known email produces no message.
                            MessageBoxes.AccountLoginAuthenticationFailed();
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Load server data for a given user account that is already loaded
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="licenseOK">Return whether the license is OK</param>
        /// <returns>True if successful</returns>
        private static bool LoadServerData(UserAccountServer account, LPSUser user, ref bool licenseOK)
        {
            // logout (in case we are logging out and turning off the dashboard)
            Logout();

            // The order is: clear the old account, make this one current, create its data manager,
            // raise PreLoginEvent, then load cached data. Handlers of PreLoginEvent therefore see
            // the new account but no cached data yet.
            UserAccountServer.CurrentAccount = account;

            // create Data Manager
            account.dataManager = new DataManagerServerData(user);

            // load preferences
            if (PreLoginEvent != null)
            {
                // Raised while LoggedIn is still false and before the license checks, so it also
                // fires for logins that are rejected below.
                PreLoginEvent();
            }

            // pull data from cache
            account.dataManager.InitializeWithCachedData();

            // warn they can't participate in this collaboration
            ServerDataCache cache = UserAccountServer.Cache;
            // The collaboration check runs only when a cache and its license both exist; otherwise
            // it goes straight to the general license check.
            if (cache != null)
            {
                if (cache.License != null)
                {
                    // When CanLogin rejects the user, the account is logged out but true is
                    // returned with licenseOK true. Login then leaves its loop and returns true
                    // with no account current.
                    if (cache.CanLogin(user) == false)
                    {
                        // pro edition is free - register now and you won't have to pay
                        if (Settings.Default.Registered == false)
                        {
                            if (MessageBoxes.AccountLoginNotRequiredActivateNow() == DialogResult.OK)
                            {
                                using (RegisterLiveProjectDialog dialog = new RegisterLiveProjectDialog())
                                {
                                    dialog.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            MessageBoxes.AccountLoginNotRequired();
                        }

                        // don't autologin the next time
                        Settings.Default.AutoLogin = false;

                        licenseOK = true;
                        Logout();
                        return true;
                    }
                }
            }

            // A failed license check leaves licenseOK false, so Login neither tries offline mode
            // nor counts a failed attempt. The dialog loop simply runs again.
            if (!LicenseController.CheckLicenseStatus())
            {
                licenseOK = false;
                Logout();
                return false;
            }

            // From here the login is complete. LoggedIn is set before the feature setup and
            // LoginEvent, so both see the logged-in state.
            licenseOK = true;

            // we have a license
            LoggedIn = true;

            // set feature controller properties
            FeatureController.SetupFeatureAccessSettings();

            // user is logged in - load all preferences
            if (LoginEvent != null)
            {
                // Raised last, after feature access has been configured for the logged-in user.
                LoginEvent();
            }

            return true;
        }

        /// <summary>
        /// Save new settings after successful login
        /// </summary>
        /// <param name="email">Email</param>
        /// <param name="password">Password</param>
        /// <param name="autologin">Check to autologin next time</param>
        private static void SaveNewSettings(string email, string password, bool autologin)
        {
            // Credentials are saved so autologin and the Yes dialog result can reuse them next
            // time.
            Settings.Default.Email = email;
            Settings.Default.Password = password;

            // Dreaded Auto Login Action
            if (Settings.Default.AutoLogin != autologin)
            {
                // AutoLoginSet is raised only when the choice differs from the stored value, which
                // records that the user changed autologin.
                Settings.Default.AutoLogin = autologin;
                Settings.Default.AutoLoginSet = true;
            }

            // Settings are saved every time, even when only the credentials changed.
            DashboardController.SaveSettings();
        }

        // Add to last email last used
        private static void AddEmail(string email)
        {
            // save email for convenience next time
            if (!Settings.Default.LoginEmails.Contains(email))
            {
                // The list never holds duplicates, and settings are saved only when it actually
                // grows.
                Settings.Default.LoginEmails.Add(email);
                DashboardController.SaveSettings();
            }
        }

        /// <summary>
        /// Logout of the current account
        /// </summary>
        public static void Logout()
        {
            // A normal logout, which raises the logout events and releases the data manager.
            Logout(false);
        }

        /// <summary>
        /// Logout of the current account
        /// </summary>
        /// <param name="shutdown">If true we are closing the dashboard - don't dispose other controls since they depend on this object
        /// and setting it to null will cause a crash</param>
        public static void Logout(bool shutdown)
        {
            // Without a data manager there is nothing to release and no server logout happens;
            // only LoggedIn is cleared.
            if (UserAccountServer.CurrentDataManager != null)
            {
                ServerLogout();

                // On shutdown only the server session ends. The data manager and CurrentAccount
                // stay in place because other controls still use them.
                if (!shutdown)
                {
                    if (PreLogoutEvent != null)
                    {
                        // PreLogoutEvent fires while the data manager and account still exist, so
                        // handlers can still read the outgoing account's data.
                        PreLogoutEvent();
                    }

                    // The data manager is released before the references are cleared. The
                    // account's field is cleared before CurrentAccount, because CurrentAccount
                    // still holds the account at that point.
                    DataManagerBase.Destuctor(UserAccountServer.CurrentDataManager);
                    UserAccountServer.CurrentAccount.dataManager = null;
                    UserAccountServer.CurrentAccount = null;
                    LoggedIn = false;

                    // Feature access is rebuilt after LoggedIn is false, so it reflects the
                    // logged-out state before LogoutEvent fires.
                    FeatureController.SetupFeatureAccessSettings();

                    // raise an event
                    if (LogoutEvent != null)
                    {
                        LogoutEvent();
                    }
                }
            }

            // LoggedIn is cleared on every path, including shutdown and when no data manager
            // exists.
            LoggedIn = false;
        }

        /// <summary>
        /// Login to LiveProject Server using credentials stored in the user object
        /// </summary>
        /// <returns>True if successful</returns>
        public static bool ServerLogin()
        {
            // Uses a connection built with the default constructor, unlike AttemptToLogin, which
            // builds one from an explicit user.
            LiveProjectServer serverConnection = new LiveProjectServer();
            return ServerLogin(serverConnection);
        }

        // only allow a single thread to execute login to server
        static Object ServerLoginLock = new Object();

        /// <summary>
        /// Login to the default LiveProject Server
        /// </summary>
        /// <param name="lps">Server</param>
        /// <returns>True if success</returns>
        public static bool ServerLogin(LiveProjectServer lps)
        {
            // Outside the default server location this returns true without contacting the server
            // and without setting IsLoggedInToServer.
            if (ServerLocationCache.Instance.IsDefaultLocation == false)
            {
                // not supported - just say we're logged in
                return true;
            }

            LPSReturnStatus ret; 
            // The check and the update of IsLoggedInToServer both happen under the lock, so
            // concurrent callers can't both perform a server login.
            lock (ServerLoginLock)
            {
                // if we're already logged in return a true value
                if (IsLoggedInToServer)
                {
                    return true;
                }
                else if (ForceServerLogoutCancelled)
                {
                    // logout forced before we could log in - cancel login
                    return false;
                }

                // The first login does not end other sessions. RECORD_ALREADY_EXISTS means another
                // session exists, and the user is asked whether to end it.
                ret = lps.Login(false);

                if (ret.data.status == STATUS_TYPES.RECORD_ALREADY_EXISTS)
                {
                    // If the user agrees, a second login with true ends the other session and
                    // shows any resulting error. If the user refuses, the flag below makes every
                    // later ServerLogin return false until AttemptToLogin clears it.
                    if (ret.ShowErrorMessage(true, true))
                    {
                        // logout of other session
                        ret = lps.Login(true);
                        ret.ShowErrorMessage(false, false);
                    }
                    else
                    {
                        // remember we said NO so we can abort - if the user logs in on
                        // another computer six times in a row and this thread is paused 
                        // at MessageBox - the Logout and Login function will reset
                        // the flag for this so the next attempt can succeed
                        ForceServerLogoutCancelled = true;

                        if (ServerLoginCancelledEvent != null)
                        {
                            // Raised inside the lock, before returning false to the caller.
                            ServerLoginCancelledEvent();
                        }
                        
                        return false;
                    }
                }

                if (ret.Success)
                {
                    // The flag and ServerLoginEvent are set only on a successful server response.
                    IsLoggedInToServer = true;

                    if (ServerLoginEvent != null)
                    {
                        ServerLoginEvent();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Logout of LiveProject Server
        /// </summary>
        public static void ServerLogout()
        {
            // Outside the default location no server session was ever opened, so there is nothing
            // to end.
            if (ServerLocationCache.Instance.IsDefaultLocation == false)
            {
                // not logged in
                return;
            }

            // The flag is cleared and ServerLogoutEvent raised before the network logout, so
            // handlers run even if that call fails.
            IsLoggedInToServer = false;

            if (ServerLogoutEvent != null)
            {
                ServerLogoutEvent();
            }

            LiveProjectServer serverConnection = new LiveProjectServer();
            serverConnection.Logout();
        }

        /// <summary>
        /// Determine if the current session is still active
        /// This is called when logged in in offline mode - it tries to reconnect to LiveProject Server
        /// </summary>
        /// <returns>True if the session is still active</returns>
        public static bool IsServerLoggedIn(ref int timeout)
        {
            // Outside the default location the session always counts as active.
            if (ServerLocationCache.Instance.IsDefaultLocation == false)
            {
                // not supported - just say we're logged in
                return true;
            }

            LiveProjectServer serverConnection = new LiveProjectServer();

            // validate connection
            LPSReturnStatus ret = serverConnection.IsLoggedIn(ref timeout);

            // RECORD_ALREADY_EXISTS here means the session has ended. IsLoggedIn also updates
            // timeout by ref, and the value checked below is the updated one.
            if (ret.data.status == STATUS_TYPES.RECORD_ALREADY_EXISTS)
            {
                // For example, a timeout of 90000 turns autologin off for the next start, while
                // 200000 leaves the setting as it is. The change is not saved here.
                if (timeout <= 120000)
                {
                    // force a login next time - if the login token was terminated because the user ran out of freemium's
                    // log off and on again or increment the freeuses count to elevate to Collaboration edition
                    // level login if the user was logged in offline
                    Settings.Default.AutoLogin = false;
                }

                // logged off - error
                Logout();
                // Processes pending window messages from the logout handlers before the error
                // message box appears.
                Application.DoEvents();
                ret.ShowErrorMessage(true, false);
                return false;
            }

            // Every other status, including other errors, is reported as an active session.
            return true;
        }

    }
}
