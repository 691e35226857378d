/*
 * Lets explorer resources be dragged or copied out as real files through the Windows Forms
 * FileDrop format. The constructor seeds the base object with the resource names only. When a
 * target asks for FileDrop, or for the string[] type, the resources are turned into local temp
 * paths. Files are downloaded when missing, and folders are walked recursively so that their
 * contents get downloaded. The resulting list is cached in files, so only the first request does
 * any downloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ExplorerControlLibrary
{
    class ExplorerDataObject : DataObject
    {
        List<IExplorerResource> resources;
        List<string> files;

        public List<IExplorerResource> Resources
        {
            get { return resources; }
        }

        public ExplorerDataObject(List<IExplorerResource> resources)
            : base(DataFormats.FileDrop, GetFileNames(resources))
        {
            this.resources = resources;
        }

        /// <summary>
        /// Only FileDrop is answered here; every other format returns null, including any that the
        /// base object holds.
        /// </summary>
        public override object GetData(string format)
        {
            if (format == DataFormats.FileDrop)
            {
                return GetData();
            }

            return null;
        }

        public override object GetData(Type format)
        {
            if (format == typeof(string[]))
            {
                return GetData();
            }

            return null;
        }

        /// <summary>
        /// Each call returns a fresh array built from the cached list.
        /// </summary>
        object GetData()
        {
            if (files == null)
            {
                files = new List<string>();

                string f;
                foreach (IExplorerResource resource in resources)
                {
                    // A failed download breaks out of the loop, so later resources are skipped and
                    // only the paths gathered so far are cached.
                    f = resource.GetTempFileName(false);
                    Logging.Log(f);
                    if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE)
                    {
                        if (!File.Exists(f) && !resource.Download(f, true))
                        {
                            break;
                        }
                        files.Add(f);
                    }
                    else
                    {
                        if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
                        {
                            // Only the folder's own path is listed; its descendants are downloaded
                            // by the recursive call below but are not added to files.
                            files.Add(f);
                            GetDataFromResource(resource, files, null);
                        }
                    }
                }
            }

            return files.ToArray();
        }

        /// <summary>
        /// The prefix grows with each folder level. For a folder "A" holding folder "B" holding
        /// file "c", the file is asked for with prefixPath "A\B" via Path.Combine. A failed file
        /// download returns without affecting its siblings.
        /// </summary>
        void GetDataFromResource(IExplorerResource resource, List<string> files, string prefixPath)
        {
            string f = resource.GetTempFileName(false, prefixPath);

            if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE)
            {
                if (!File.Exists(f) && !resource.Download(f, true))
                {
                    return;
                }
            }
            else
            {
                if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
                {
                    if (prefixPath == null)
                    {
                        prefixPath = resource.Name;
                    }
                    else
                    {
                        prefixPath = Path.Combine(prefixPath, resource.Name);
                    }

                    List<IExplorerResource> children = resource.GetChildResources();
                    foreach (IExplorerResource child in children)
                    {
                        GetDataFromResource(child, files, prefixPath);
                    }
                }
            }
        }

        /// <summary>
        /// These names are only the initial payload; the GetData overrides return temp paths
        /// instead.
        /// </summary>
        static string[] GetFileNames(List<IExplorerResource> resources)
        {
            string[] ret = new string[resources.Count];

            for (int i = 0; i < resources.Count; i++)
            {
                ret[i] = resources[i].Name;
            }

            return ret;
        }
    }
}
