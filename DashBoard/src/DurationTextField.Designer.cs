using System;
using System.Windows.Forms;

namespace DashBoard
{
    partial class DurationTextField
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DMPDuration OriginalDuration;
        public DataManagerProject DMP;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// Set to false when a durationTextField is used solely for string to duration conversion
        /// </summary>
        public bool ValidateFormat = true;

        /// <summary>
        /// Returns null if duration is invalid
        /// </summary>
        /// <returns></returns>
        public DMPDuration GetDuration()
        {
            bool material = (OriginalDuration != null) ? OriginalDuration.Material : false;
            string materialLabel = (OriginalDuration != null) ? OriginalDuration.MaterialLabel : String.Empty;

            return DMPDuration.FromStringNullOnInvalid( Text, DMP, material, materialLabel );
        }
        public void SetDuration( DMPDuration duration )
        {
            OriginalDuration = duration;
            //set the text
            if (duration != null)
                Text = duration.ToString();
        }
        public void DurationChanged()
        {
            if (OriginalDuration != null)
                Text = OriginalDuration.ToString();
            else
                Text = String.Empty;
        }

        /// <summary>
        /// Handle down arrow key
        /// </summary>
        public override void DownButton()
        {
            try
            {
                int numberLen = 0;
                int duration = (int) Math.Ceiling( GetFirstNumber( out numberLen ) - 1 );
                Text = duration.ToString() + Text.Substring( numberLen );
            }
            catch (Exception)
            {
                Text = "1 day";
            }
        }

        /// <summary>
        /// Handle up arrow key
        /// </summary>
        public override void UpButton()
        {
            try
            {
                int numberLen = 0;
                int duration = (int) Math.Floor( GetFirstNumber( out numberLen ) + 1 );
                Text = duration.ToString() + Text.Substring( numberLen );
            }
            catch (Exception)
            {
                Text = "1 day";
            }
        }
        /// <summary>
        /// Process cancel key: Escape
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns> if the event was handled, true </returns>
        protected override bool ProcessCmdKey( ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData )
        {
            if (keyData == System.Windows.Forms.Keys.Escape)
            {
                //Revert to previous value for duration
                SetDuration( OriginalDuration );

                //Give focus back to gantt ex: pressing ESCAPE on duration control
                if (dataGridView == null)
                {
                    this.Parent.Focus();
                    return true;
                }
            }
            return base.ProcessCmdKey( ref msg, keyData );
        }

        protected override void OnValidating( System.ComponentModel.CancelEventArgs e )
        {
            base.OnValidating( e );

            if (ValidateFormat && GetDuration() == null)
            {
                e.Cancel = true;

                String message = "Invalid duration format." + System.Environment.NewLine + System.Environment.NewLine +
				"Please try again with the correct duration format. For example: 4 days 2 hrs (or use the short form 4d 2h)";
                if( ParentForm == null )
                {
                    MelnoTia.LiveProject.UI.MessageBoxPlus.Show( message, "LiveProject",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation );
                    return;
                }

                MelnoTia.LiveProject.UI.MessageBoxPlus.Show( ParentForm, message, "LiveProject",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation );
            }
        }

        #region IDataGridViewEditingControl Members

        private System.Windows.Forms.DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            if (EditingControlDataGridView != null)
            {
                valueChanged = true;
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Get the numeric part off the Duration display string
        /// </summary>
        /// <returns></returns>
        private double GetFirstNumber(out int numberLen)
        {
            String thisText = Text;
            numberLen = 0;

            while (numberLen < thisText.Length &&
                (Char.IsDigit(thisText, numberLen) ||
                ((numberLen == 0) &&
                (thisText[numberLen] == '-' || thisText[numberLen] == '.')))
                 )
                numberLen++;

            return Double.Parse(thisText.Substring(0, numberLen));
        }

        public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                if (value is String)
                    Text = (String)value;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            switch (keyCode)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.OemPeriod:
                    return true;
            }

            return false;
        }

        public System.Windows.Forms.Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        public object GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /**
         * Called when editing begins
         * */
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            Select(Text.Length,0);
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        #endregion

    }


}
