namespace DashBoard
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    using ObraRo;

    using DashBoard.Properties;

    [Serializable]
    public class ServerLocationCache
    {
        private static ServerLocationCache instance;
    
        private ServerLocation defaultLocation;
        private ServerLocation currentLocation;

        private ArrayList serverLocations;

        /// <summary>
        ///     Gets or sets an instance to the ServerLocationCache class.
        /// </summary>
        public static ServerLocationCache Instance 
        {
            get 
            {
                if(instance == null )
                {
                    // Just in case it's not already loaded, let's create a new one.
                    // Then we don't have to have error checking everywhere else.
                    instance = new ServerLocationCache();
                }

                return instance; 
            }
            // Assigning here replaces the whole cache, including its list and its selection.
            set { instance = value; }
        }

        /// <summary>
        /// Private constructor; access goes through Instance.
        /// </summary>
        private ServerLocationCache()
        {
        }

        private void CreateDefaultLocation()
        {
            // Create a new default. 
            defaultLocation = new ServerLocation();
            defaultLocation.Name = @"LiveProject Default Server";
            defaultLocation.LiveProjectServerURL = Settings.Default.LiveProjectServerURL;
            defaultLocation.LiveProjectServiceEntranceURL = Settings.Default.LiveProjectServiceEntranceURL;
            defaultLocation.CredentialsNeeded = true;
            // The stored sign-in settings are decrypted with Settings.Default.Key each time a
            // default entry is built.
            defaultLocation.Username = EncryptionServices.DecryptToStringFIPS(Settings.Default.LPClientUserName, Settings.Default.Key);
            defaultLocation.Password = EncryptionServices.DecryptToStringFIPS(Settings.Default.LPClientPassword, Settings.Default.Key);
            defaultLocation.isEditable = false; // user cannot edit the default
            defaultLocation.AllowDeletion = false; // user cannot delete the default
        }

        public ArrayList ServerLocations
        {
            get
            {
                // An empty list is treated like a missing one. The list is rebuilt with only a
                // fresh default entry, and the selection moves to it.
                if (serverLocations == null || serverLocations.Count == 0)
                {
                    serverLocations = new ArrayList();

                    CreateDefaultLocation();

                    // And then add it to the list.
                    serverLocations.Add(defaultLocation);
                    currentLocation = defaultLocation;
                }

                return serverLocations;
            }
        }

        public ServerLocation SelectedServerLocation
        {
            get
            {
                // The new default becomes the selection, but the list is left as it is.
                if (currentLocation == null)
                {
                    // If for some reason there currentLocation is NULL,  Create a new default.
                    CreateDefaultLocation();

                    // Set it as the current.
                    currentLocation = defaultLocation;
                }

                return currentLocation;
            }
            set
            {
                currentLocation = value;
            }
        }

        /// <summary>
        /// This function is used to tell whether or not the user is using our "default" location.  This is useful if for example the default
        /// credentials are not valid and there is a need to ask the user for a username/password
        /// </summary>
        public bool IsDefaultLocation
        {
            get
            {
                // This is a reference comparison. It still holds after Restore because
                // BinaryFormatter keeps shared references within one graph, so the restored list
                // entry and defaultLocation are the same object.
                return currentLocation == defaultLocation;
            }
        }

        /// <summary>
        ///     This method stores the server location cache file to disk.
        /// </summary>
        /// <remarks>
        ///     The singleton object is written to disk.  The filename is <code>ServerLocationCache.LPData</code>.
        /// </remarks>
        /// <exception cref="System.Runtime.Serialization.SerializationException">
        ///     If there is a problem with serializing to disk.
        /// </exception>
        public static void Store()
        {
            FileStream file = IOServices.GetIsolatedStorageFile(@"ServerLocationCache.LPData");

            BinaryFormatter formatter = new BinaryFormatter();

            try
            {
                // Only the static instance is written, so Restore brings back the list, the
                // selection and the default entry together.
                formatter.Serialize( file, instance );
            }
            catch( SerializationException e )
            {
                Logging.Log( e );
                // The error is logged here, and the caller still receives the original exception.
                throw;
            }
            finally
            {
                if( file != null ) file.Dispose();
            }
        }

        /// <summary>
        ///     This method restores the server location cache from the file <code>ServerLocationCache.LPData</code>
        /// </summary>
        public static void Restore()
        {
            FileStream fileStream = IOServices.GetIsolatedStorageFile("ServerLocationCache.LPData");

            try
            {
                // A missing or empty file leaves the current instance untouched, so Instance falls
                // back to a new cache.
                if (fileStream != null && fileStream.Length > 0)
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder must be set before Deserialize, so that every type named in the
                    // file is checked first.
                    formatter.Binder = new ServerLocationBinder();
                    instance = (ServerLocationCache)formatter.Deserialize(fileStream);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (fileStream != null) fileStream.Dispose();
            }
        }

        /// <summary>
        /// Restricts the types that may be read back from the cache file.
        /// </summary>
        private sealed class ServerLocationBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    // Type.GetType was called with throwOnError false, so an unresolvable name
                    // arrives here as null and is rejected along with disallowed types. Either way
                    // Deserialize fails, and Restore keeps the cache it already had.
                    throw new SerializationException("Type not allowed in cache file: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type and generic types by each type argument, so
            /// a List&lt;T&gt; passes only when T does. Outside this assembly and ServerLocation's
            /// assembly, only mscorlib types in System, System.Collections or
            /// System.Collections.Generic pass, which covers the ArrayList behind ServerLocations.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.Assembly == typeof(ServerLocationCache).Assembly || type.Assembly == typeof(ServerLocation).Assembly)
                {
                    return true;
                }
                // Delegates and the two serialization holders are refused even though they sit in
                // the System namespace.
                if (type.Assembly != typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(type)
                    || type.FullName == "System.DelegateSerializationHolder" || type.FullName == "System.UnitySerializationHolder")
                {
                    return false;
                }
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument)) return false;
                    }
                }
                return type.Namespace == "System" || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic";
            }
        }
    }
}
