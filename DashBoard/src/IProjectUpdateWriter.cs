/*
 * Each task or resource operation reports its outcome in three ways: it returns success as a bool,
 * gives details through ProjectUpdateResults and gives the user's choice through UserActions. The
 * create and delete methods take their DMPTask or DMPResource by ref, so the writer may hand back
 * a different object. Because the interface is IDisposable, every writer has to be disposed once
 * it is no longer used.
 */
using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// Writes accepted changes into a plan file: MS Project through COM (ProjectPlugin) or the
    /// file itself (ProjectUpdaterWriterMPXJ). ProjectUpdater drives it.
    /// </summary>
    public interface IProjectUpdateWriter : IDisposable
    {
        string ErrorMessage { get; }
        ProjectUpdaterDialog UpdaterDialog { get; set; }

        bool OpenProjectFile(string filename);
        bool SaveFile();
        bool CloseFile(bool allowSave);
        bool QuitProject(bool forceClose);
        bool RestoreProjectWindow(bool forceRestore);
        bool MinimizeProject();
        bool PublishProjectToServer();
        void PreprocessProjectInformation(DataManagerProject DMP);

        bool EditTaskWithChanges(DMPTask task, List<ChangeListDescriptor> changes, List<ChangeListDescriptor> skippedChanges, out ProjectUpdateResults results, out ProjectUpdater.UserActions action);
        bool CreateNewTask(ref DMPTask dmpTask, string SubprojectPath, List<ChangeListDescriptor> skippedChanges, out ProjectUpdateResults results, out ProjectUpdater.UserActions action);
        bool DeleteTask(ref DMPTask dmpTask, string SubprojectPath, out ProjectUpdateResults results, out ProjectUpdater.UserActions action);
        bool EditResourceWithChanges(DMPResource resource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action);
        bool CreateNewResource(ref DMPResource dmpResource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action);
        bool DeleteResource(ref DMPResource dmpResource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action);
    }
}
