/*
 * Shows the application's message boxes. Each static method takes a fixed localized message from
 * LL.strings, or formats one with data from the caller, and titles the box with the localized
 * application name. It also sets a fixed button set and icon. Some methods call the Windows Forms
 * MessageBox directly and others go through MessageBoxPlus. Methods that ask the user something
 * return the DialogResult for the caller to branch on, and the rest return nothing. No state is
 * kept between calls.
 */
using System;
using System.Windows.Forms;

using LL = MelnoTia.LiveProject.Localization;

namespace MelnoTia.LiveProject.UI
{
	/// <summary>
	/// Has only static methods and no fields, so there is nothing to construct or reset between
	/// calls.
	/// </summary>
	public class MessageBoxes
	{
		#region Generic exception.

		public static void GenericException(string applicationMessage, string exceptionMessage)
		{
			// Puts one blank line between the two texts: "Could not save" and "Access denied" give
			// "Could not save", a line break, an empty line, then "Access denied".
			string message = string.Format("{0}{1}{2}{3}", applicationMessage, Environment.NewLine, Environment.NewLine, exceptionMessage);

			// Without an owner, Windows Forms attaches the box to the currently active window;
			// only the title comes from resources, the body is the caller's text.
			MessageBox.Show(
				message, 
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void GenericException(
			IWin32Window owner, 
			string applicationMessage, 
			string exceptionMessage)
		{
			// Same layout as the ownerless overload; the owner is handed to MessageBox.Show, which
			// keeps the box in front of that window while it is open.
			string message = string.Format("{0}{1}{2}{3}", applicationMessage, Environment.NewLine, Environment.NewLine, exceptionMessage);

			MessageBox.Show(
				owner,
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		#endregion

		#region Printing.

		public static void PrintingFailed(string exceptionMessage)
		{
			// The exception text follows a fixed English prefix rather than a resource string, so
			// this body is not translated.
			string message = string.Format("PrintingFailed failed: {0}", exceptionMessage);

			MessageBox.Show(
				message, 
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void PrintingFailed(
			IWin32Window owner,
			string exceptionMessage)
		{
			string message = string.Format("PrintingFailed failed: {0}", exceptionMessage);

			MessageBox.Show(
				owner,
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		#endregion

		#region Application.

		/// <summary>
		/// Information only: a single OK button, and the result is discarded.
		/// </summary>
		public static void InformationApplicationAlreadyActive()
		{
			MessageBox.Show(
				LL.strings.messageInformationApplicationAlreadyActive,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		public static void ErrorFailedToLoadAssemblies()
		{
			// Goes through MessageBoxPlus rather than MessageBox and passes its APPLICATION
			// modality value, as the configuration error boxes below also do.
			MessageBoxPlus.Show(
				LL.strings.messageFailedToLoadAssemblies,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxPlus.MessageBoxModality.APPLICATION);
		}

		public static void ErrorFatalConfigurationErrorSettingsReset()
		{
			MessageBoxPlus.Show(
				LL.strings.messageConfigurationErrorSettingsReset,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxPlus.MessageBoxModality.APPLICATION);
		}

		public static void ErrorFatalConfigurationErrorSettingsRestored()
		{
			MessageBoxPlus.Show(
				LL.strings.messageConfigurationErrorSettingsRestored,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxPlus.MessageBoxModality.APPLICATION);
		}

		public static void ErrorFatalConfigurationErrorInstructDeletion(string filename)
		{
			// The resource string supplies the wording and needs a {0} placeholder for the file
			// name to appear; any placeholder above {0} makes string.Format throw FormatException,
			// since only one argument is given.
			string message = string.Format(LL.strings.messageConfigurationErrorInstructDeletion, filename);

			MessageBoxPlus.Show(
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxPlus.MessageBoxModality.APPLICATION);
		}

		#endregion

		#region Account login.

		/// <summary>
		/// Returns the result of a Yes/No box, so callers compare it with DialogResult.Yes or
		/// DialogResult.No.
		/// </summary>
		public static DialogResult AccountLoginContinueOffline()
		{
			return MessageBoxPlus.Show(
				LL.strings.messageAccountLoginContinueOffline,
				LL.strings.ApplicationName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		public static void AccountLoginAuthenticationFailed()
		{
			MessageBoxPlus.Show(
				LL.strings.messageAccountLoginAuthenticationFailed,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void AccountLoginNotRequired()
		{
			MessageBoxPlus.Show(
				LL.strings.messageAccountLoginNotRequired,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		/// <summary>
		/// OK/Cancel rather than Yes/No: callers get DialogResult.OK or DialogResult.Cancel, and
		/// dismissing with Esc yields Cancel.
		/// </summary>
		public static DialogResult AccountLoginNotRequiredActivateNow()
		{
			return MessageBoxPlus.Show(
				LL.strings.messageAccountLoginNotRequiredActivateNow,
				LL.strings.ApplicationName,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Information);
		}

		public static void SubscriptionExpired()
		{
			MessageBoxPlus.Show(
				LL.strings.messageSubscriptionExpired,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		public static void ErrorReadingLicenseFile(Exception exception)
		{
			// Only exception.Message is shown, inserted at {0}; a null exception throws
			// NullReferenceException before any box appears.
			string message = string.Format(LL.strings.messageErrorReadingLicenseFile, exception.Message);

			MessageBoxPlus.Show(
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Shows the fixed resource text; the overload below uses a different resource with the
		/// exception message filled in.
		/// </summary>
		public static void ErrorReadingLicenseSettings()
		{
			MessageBox.Show(
				LL.strings.messageErrorReadingLicenseSettings,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void ErrorReadingLicenseSettings(Exception exception)
		{
			string message = string.Format(LL.strings.messageErrorReadingLicenseSettingsException, exception.Message);

			MessageBox.Show(
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void PasswordResetInvalidAnswer()
		{
			MessageBoxPlus.Show(
				LL.strings.messagePasswordResetInvalidAnswer,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void PasswordResetSuccess()
		{
			MessageBoxPlus.Show(
				LL.strings.messagePasswordResetSuccess,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		#endregion

		#region //	- QUESTIONS for the user.

		public static DialogResult QuestionSwitchToFileOnTheServer(
			IWin32Window owner, string fileLocation)
		{
			// The server location goes into {0} of the localized question, and the caller receives
			// Yes or No.
			string message = string.Format(
				LL.strings.messageQuestionSwitchToFileOnTheServer,
				fileLocation);

			return MessageBoxPlus.Show(owner, message,
				LL.strings.ApplicationName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		public static DialogResult QuestionAddFileToTheServer(IWin32Window owner)
		{
			return MessageBoxPlus.Show(owner, LL.strings.messageQuestionAddFileToTheServer, 
				LL.strings.ApplicationName, 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		public static void InformationFeatureDisabledOnThisPlatofrom()
		{
		}

		public static DialogResult QuestionContinueToLogout(IWin32Window owner)
		{
			return MessageBoxPlus.Show(owner,
				LL.strings.messageQuestionContinueToLogout,
				LL.strings.ApplicationName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		public static DialogResult QuestionCloseAllBugzillaViewers(IWin32Window owner)
		{
			return MessageBoxPlus.Show(owner,
				LL.strings.messageQuestionCloseAllBugzillaViewers,
				LL.strings.ApplicationName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		public static DialogResult QuestionCloseAllViewers(
			IWin32Window owner)
		{
			return MessageBoxPlus.Show(
				LL.strings.messageQuestionCloseAllViewers, 
				LL.strings.ApplicationName, 
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question);
		}

		public static DialogResult QuestionCloseAllProjectViewers(
			IWin32Window owner)
		{
			return MessageBoxPlus.Show(
				LL.strings.messageQuestionCloseAllProjectViewers, 
				LL.strings.ApplicationName, 
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question);
		}

		public static DialogResult QuestionNoMoreSuggestionsSaveProject(
			IWin32Window owner)
		{
			return MessageBoxPlus.Show(owner,
				LL.strings.messageQuestionNoMoreSuggestionsSaveProject,
				LL.strings.ApplicationName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		#endregion

		#region //	- WARNINGS to the user.

		public static DialogResult WarningNoTaskNotFoundRetry(IWin32Window owner, string taskName)
		{
			// Two arguments are passed: the task name at {0} and Environment.NewLine at {1}, so
			// the resource text decides where the line break falls; a text without {1} simply has
			// no break. Callers receive Retry or Cancel.
			return MessageBoxPlus.Show(owner,
				string.Format(LL.strings.messageWarningNoTaskNotFoundRetry, taskName, Environment.NewLine),
				LL.strings.ApplicationName,
				MessageBoxButtons.RetryCancel,
				MessageBoxIcon.Warning);
		}

		public static DialogResult WarningNoResourceNotFoundRetry(IWin32Window owner, string resourceName)
		{
			// Same shape as the task version, with the resource name at {0} and a line break at
			// {1}.
			return MessageBoxPlus.Show(owner,
				string.Format(LL.strings.messageWarningNoResourceNotFoundRetry, resourceName, Environment.NewLine),
				LL.strings.ApplicationName,
				MessageBoxButtons.RetryCancel,
				MessageBoxIcon.Warning);
		}

		public static DialogResult WarningFailedToSwitchToProjectView(IWin32Window owner, string viewName)
		{
			// The view name fills {0} and a line break fills {1}; the caller gets Retry or Cancel.
			return MessageBoxPlus.Show(owner,
				string.Format(LL.strings.messageWarningFailedToSwitchToProjectView, viewName, Environment.NewLine),
				LL.strings.ApplicationName,
				MessageBoxButtons.RetryCancel,
				MessageBoxIcon.Warning);
		}

		public static void InformationNoParentFolderSelected()
		{
			// Unlike its neighbours in this region it takes no owner and only informs, with a
			// single OK button.
			MessageBoxPlus.Show(
				LL.strings.messageNoParentFolderSelected,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		public static void WarningFileNotFound(IWin32Window owner, string filename)
		{
			// Built from inline English text with the name in quotes: "report.pdf" gives "Unable
			// to locate the file 'report.pdf'".
			string message = string.Format("Unable to locate the file '{0}'", filename);

			MessageBox.Show(owner,
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void WarningFileNotFound(string filename)
		{
			// Ownerless twin of the overload above, with identical text.
			string message = string.Format("Unable to locate the file '{0}'", filename);

			MessageBox.Show(
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void WarningFolderNotFound(IWin32Window owner, string foldername)
		{
			// Same pattern for folders: "Data" gives "Unable to locate the folder 'Data'", shown
			// in front of the owner.
			string message = string.Format("Unable to locate the folder '{0}'", foldername);

			MessageBox.Show(owner,
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		public static void WarningFolderNotFound(string foldername)
		{
			// Ownerless twin of the folder warning, attached to whichever window is active.
			string message = string.Format("Unable to locate the folder '{0}'", foldername);

			MessageBox.Show(
				message,
				LL.strings.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		#endregion
	}
}
