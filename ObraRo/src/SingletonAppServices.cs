/*
 * Lets only one process per user and entry-assembly identity run its message loop, and hands a
 * later launch's command-line arguments to the first one. RegisterInstance tries to take a named
 * mutex without waiting; the winner opens an IPC channel serving ActivationMonitor and releases
 * both on ApplicationExit. A losing instance calls that monitor through remoting, which restores
 * the stored MainForm in the first process and raises ReceiveCommandLineArgsEvent there, then
 * returns false so the Run overloads skip Application.Run. MainForm and the event delegate are
 * static state the monitor reads, since a fresh monitor serves each call.
 */
using System;

using System.Threading;

using System.Reflection;
using System.Runtime.CompilerServices;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using System.Windows.Forms;

namespace ObraRo
{
  /// <summary>
  /// Raises support for running a Windows Forms application as a single instance.
  /// </summary>
  public static class SingletonAppServices
  {
    // Unique identifier for our service - base for the URI for remoting sessions
    private const string Uri = "MelnoTiaSingletonAppServices";

    //
    // Private fields & events ...
    //
    // Application-level mutex
    private static Mutex mutex;

    // IPC channel used to monitor instance activation requests
    private static IChannel ipcChannel = null;

    // The main application form (optional, for singleton service only)
    private static Form mainForm = null;

    // Delegate used to acknowledge when instance activation requests are received
    private static ReceiveCommandLineArgsDeleg commandLineArgsReceived = null;

    /// <summary>
    /// Represents the method that is overriden to receive notification
    /// when the current instance's context has been activated.
    /// </summary>
    public delegate void ReceiveCommandLineArgsDeleg(string[] commandLineArgs);

    /// <summary>
    /// Triggered when the current instance's context has been activated.
    /// </summary>
    public static event ReceiveCommandLineArgsDeleg ReceiveCommandLineArgsEvent
    {
      // Static Synchronized accessors lock on the class's Type object, so concurrent subscribers
      // can't lose each other's delegates during the read-modify-write of +=.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { commandLineArgsReceived += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { commandLineArgsReceived -= value; }
    }

    /// <summary>
    /// Provides the main form of the application.
    /// </summary>
    public static Form MainForm
    {
      get
      {
        return mainForm;
      }

      set
      {
        mainForm = value;
      }
    }

    /// <summary>
    /// Starts the application per usual.
    /// </summary>
    public static void Run()
    {
      // Register as an instance and only run the application as usual if successful
      if (RegisterInstance(true))
      {
        // Runs a message loop with no main form, so unless a caller assigns MainForm, a later
        // launch only raises the argument event here.
        Application.Run();
      }
    }

    /// <summary>
    /// Starts the application per usual with the specified application context.
    /// </summary>
    /// <param name="context">ApplicationContext used when starting the application.
    /// The application context MainForm object is what the singleton instance tracks.</param>
    public static void Run(ApplicationContext context)
    {
      // Register as an instance and only run the application as usual if successful
      if (RegisterInstance(true))
      {
        // The main form owner
        MainForm = context.MainForm;

        // Start in the traditional manner
        Application.Run(context);
      }
    }

    /// <summary>
    /// Starts the application per usual with the specified main form.
    /// </summary>
    /// <param name="mainForm">Main form of the application.</param>
    public static void Run(Form mainForm)
    {
      // Register as an instance and only run the application as usual if successful
      if (RegisterInstance(true))
      {
        // The main form owner
        MainForm = mainForm;

        // Start in the traditional manner
        Application.Run(mainForm);
      }
    }

    /// <summary>
    /// Initializes the singleton application behavior.
    /// </summary>
    /// <param name="registerForActivation">Indicates whether the application
    /// should register itself to support instance activation requests.
    /// This will also cause the application to check whether another instance
    /// is already active on this system and to activate it if possible.</param>
    public static bool RegisterInstance(bool registerForActivation)
    {
      // Passes null arguments, so a second instance activates the first without raising its
      // argument event.
      return RegisterInstance(registerForActivation, null);
    }

    /// <summary>
    /// Initializes the singleton application behavior with command-line arguments.
    /// </summary>
    /// <param name="registerForActivation">Indicates whether the application
    /// should register itself to support instance activation requests.
    /// This will also cause the application to check whether another instance
    /// is already active on this system and to activate it if possible.</param>
    /// <param name="commandLineArgs">Command-line arguments
    /// to be sent to the existing instance when it is activated.</param>
    public static bool RegisterInstance(bool registerForActivation,
        string[] commandLineArgs)
    {
      // The exit handler is hooked before the channel opens, so the channel and mutex are released
      // at exit even if later setup throws.
      try
      {
        // First determine if the incoming application is unique
        if (IsOnlyInstance())
        {
          // Monitor exit so we can clean up
          Application.ApplicationExit +=
            new EventHandler(OnExit);

          // Register for activation and start monitoring activation requests
          if (registerForActivation)
          {
            RegisterActivationMonitor();
          }

          // Supports only one instance ...
          return true;
        }
      }
      catch (Exception ex)
      {
        // A setup failure falls through to the same path as a second instance.
        KSLLogging.Log(ex);
      }

      // Activate any existing instance if applicable
      if (registerForActivation)
      {
        // Without activation a second instance returns false without contacting the first; with
        // it, a failed remote call turns into the exception below, which reaches the caller.
        if (!ActivateFirstInstance(commandLineArgs))
        {
          // Should never get here unless a single-instance exception occurred
          throw new Exception("Failed to activate the existing instance.");
        }
      }

      // False tells the Run overloads not to start a message loop in this process.
      return false;
    }

    /// <summary>
    /// Determines whether there are any other runnings instances of
    /// this application on this system. If it is the only instance,
    /// it also establishes and holds an application mutex for
    /// the lifetime of the application.
    /// </summary>
    /// <returns>Returns whether this application is the only instance of this process on the system.</returns>
    private static bool IsOnlyInstance()
    {
      // A zero timeout tests ownership without blocking: WaitOne returns true only if no other
      // process holds a mutex of that name. Keeping the Mutex in a static field holds that
      // ownership until OnExit closes it.
      try
      {
        // Get the name of the assembly.
        Assembly asm = Assembly.GetEntryAssembly();

        // Create the mutex so we actually assert our ownership
        mutex = new Mutex(false,
            IpcChannelName);

        // Obtain a timeout safeguard
        return mutex.WaitOne(TimeSpan.Zero, false);
      }
      catch (Exception ex)
      {
        KSLLogging.Log(ex);
        // Any failure here is treated as being the only instance, so the application still starts.
        return true;
      }
    }

    /// <summary>
    /// Provides the unique name for the IPC channel used by this application.
    /// All instances shall use this as their base name.
    /// </summary>
    private static string IpcChannelName
    {
      // FullName includes version, culture and public key token, so different versions, or
      // different users, get separate names and can run side by side. The same string names both
      // the mutex and the IPC port.
      get
      {
        // Obtain the application entry assembly
        Assembly asm = Assembly.GetEntryAssembly();

        // Compute a unique name to utilize during inter-process communication
        string channelName = string.Format("{0}.{1}", Environment.UserName, asm.FullName);

        return channelName;
      }
    }

    /// <summary>
    /// Registers the activation monitor. This uses the inter-process capabilities
    /// of .NET Remoting under the covers.
    /// </summary>
    private static void RegisterActivationMonitor()
    {
      // Determine what type should be used to register the activation monitor
      Type dot = typeof(ActivationMonitor);

      // Determine the current assembly
      Assembly ass = Assembly.GetEntryAssembly();

      // Register the IPC channel
      ipcChannel = new IpcChannel(IpcChannelName);
      // SingleCall mode, registered next, creates a new ActivationMonitor for each incoming call,
      // so the monitor keeps no state of its own and reads the class's static fields.
      ChannelServices.RegisterChannel(ipcChannel, false);

      // Register the activation monitor in this process
      RemotingConfiguration.RegisterWellKnownServiceType(
          dot,       //type
          SingletonAppServices.Uri, //URI
          WellKnownObjectMode.SingleCall);
    }

    /// <summary>
    /// Attempts to activate the first instance of the application.
    /// This will be called from the second instance of the application.
    /// </summary>
    /// <param name="commandLineArgs">Optional command-line arguments
    /// destined for the original application instance.</param>
    /// <returns>Returns whether activation succeeded.
    /// This may fail if the previous instance of the application
    /// is not responding or if the Registered IPC server
    /// call is otherwise not visible to us.</returns>
    private static bool ActivateFirstInstance(string[] commandLineArgs)
    {
      //
      // Obtain the so-called "monitor" in the first instance
      // and ask it to activate itself.
      //

      try
      {
        // Determine the process-unique service name
        string ipcObjectName = string.Format("ipc://{0}/{1}", IpcChannelName, Uri);

        // Determine what type should be used to register the activation monitor
        Type dot = typeof(ActivationMonitor);

        // Determine the singleton monitor in the existing (first) instance
        // and invoke its ActivateInstance method
        RemotingConfiguration.RegisterWellKnownClientType(dot, ipcObjectName);
        ActivationMonitor mon = new ActivationMonitor();
        mon.ActivateApplication(commandLineArgs);
        return true;
      }
      catch (Exception ex)
      {
        KSLLogging.Log(ex);
      }
      return false;
    }

    /// <summary>
    /// Called when the service instance is going away.
    /// This is where we close the IPC channels.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private static void OnExit(object sender, EventArgs args)
    {
      //
      // Close remoting
      //
      try
      {
        // Channel and mutex are released in separate try blocks so a failure in one still lets the
        // other run; each field is nulled either way.
        if (ipcChannel != null)
        {
          ChannelServices.UnregisterChannel(ipcChannel);
        }
      }
      catch (Exception ex)
      {
        KSLLogging.Log(ex);
      }

      ipcChannel = null;

      //
      // Close mutex
      //
      try
      {
        // If mutex creation failed earlier, the field is null and this call throws, which the
        // catch only logs.
        mutex.Close();
      }
      catch (Exception ex)
      {
        KSLLogging.Log(ex);
      }
      mutex = null;
    }

    // Inter-process remoting support
    // Defines the public interface object of our IPC channel
    // used to monitor the single instance phenomenon
    private class ActivationMonitor : MarshalByRefObject
    {
      /// <summary>
      /// This is the method that will be called remotely.
      /// This call is how we notify the existing instance
      /// that a new instance wishes to activate.
      /// This method in turn makes the callback notification available
      /// to the application singleton if it has registered for it.
      /// </summary>
      /// <param name="commandLineArgs">Any command-line arguments to pass to the application.
      /// This will be null or an empty array if no arguments are to be sent.</param>
      public void ActivateApplication(string[] commandLineArgs)
      {
        //
        // Activate existing form
        //

        Form mainForm = MainForm;
        // The remote call arrives on a remoting worker thread, so form changes are marshalled to
        // the UI thread with Invoke, which blocks the calling instance until the delegate has run
        // and needs the form's handle to exist.
        if (mainForm != null && !mainForm.IsDisposed)
        {
          mainForm.Invoke(new BasicDeleg(delegate()
          {
            // Restores only from Minimized, so a maximized window stays maximized.
            mainForm.ShowInTaskbar = true;

            if (mainForm.WindowState == FormWindowState.Minimized)
            {
              mainForm.WindowState = FormWindowState.Normal;
            }

            mainForm.Show();
            mainForm.Activate();
          })
          );
        }

        //
        // Invoke the notification callback
        //

        if (commandLineArgs != null &&
            commandLineArgs.Length > 0 &&
            commandLineArgsReceived != null)
        {
          // Raised on the remoting thread, not the UI thread, and only for a non-empty array;
          // handlers that touch controls must marshal themselves.
          commandLineArgsReceived(commandLineArgs);
        }
      }

      private delegate void BasicDeleg(); /*no arguments*/
    }
  }
}
