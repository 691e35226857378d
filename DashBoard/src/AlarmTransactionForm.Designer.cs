namespace DashBoard
{
    partial class AlarmTransactionForm
    {
        private System.ComponentModel.IContainer components;

        public static AlarmTransactionForm Instance;

        private DataManagerServerData DMSD;
        private System.Collections.Generic.List<LPSTransaction> pendingNewTransactions = new System.Collections.Generic.List<LPSTransaction>();
        private System.Windows.Forms.Timer pollTransactionsTimer = new System.Windows.Forms.Timer();
        private bool abortNotifications;
        private bool startupComplete;
        private bool showingAlerts;

        protected override void Dispose(bool disposing)
        {
            // remove event handlers to avoid memory leaks
            DataManagerBase.DataManagerAddedEvent -= DataManagerAddedEvent;
            DataManagerBase.DataManagerRemovedEvent -= DataManagerRemovedEvent;
            if (DashboardController.Instance != null)
            {
                DashboardController.Instance.DashboardStartupCompleteDeleg -= DashboardStartupComplete;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmTransactionForm));
            this.SuspendLayout();

            // 
            // AlarmTransactionForm
            // 
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.Name = "AlarmTransactionForm";
            this.ResumeLayout(false);
        }

        public static void Creator()
        {
            if (!OwnThread)
            {
                Instance = new AlarmTransactionForm();
                System.IntPtr handle = Instance.Handle;
                return;
            }
            System.Threading.Thread thread = new System.Threading.Thread(StartAlarmTransaction);
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Name = "AlarmTransactionForm";
            thread.Start();
        }

        protected static void StartAlarmTransaction()
        {
            AlarmTransactionForm form = new AlarmTransactionForm();
            Instance = form;
            System.Windows.Forms.Application.Run(form);
        }
        #endregion
    }
}
