/*
 * Shows a Win32 message box through MessageBoxIndirect, adds a choice of application, task or
 * system modality to the usual WinForms message box settings, and can close open message boxes by
 * their caption. Callers either set the properties on an instance and call Show, or use a static
 * Show overload, which builds a new instance, copies its arguments into it and calls that same
 * instance Show. Show fills an MSGBOXPARAMS structure from the properties and asks SetMsgBoxStyle
 * to turn buttons, icon, default button, options and modality into one style word. The native
 * return value is cast straight to DialogResult. CloseMessageBox works apart from all of this,
 * posting close messages to matching dialog windows.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ObraRo;
using MelnoTia.Windows.PInvokes;

namespace MileMex
{
  public class MessageBoxPlus
  {
    /// <summary>
    /// Message body copied into lpszText by Show. It starts as null, while caption starts as an
    /// empty string, so a box shown without a caption passes an empty string rather than null.
    /// </summary>
    string text;
    string caption = string.Empty;

    public string Text
    {
      get
      {
        return text;
      }

      set
      {
        text = value;
      }
    }

    public string Caption
    {
      get
      {
        return caption;
      }

      set
      {
        caption = value;
      }
    }


    /// <summary>
    /// When null, Show leaves hwndOwner at zero and the box has no owner window; otherwise the
    /// owner's Handle is read at the moment Show runs.
    /// </summary>
    System.Windows.Forms.IWin32Window owner;

    public System.Windows.Forms.IWin32Window Owner
    {
      get
      {
        return owner;
      }

      set
      {
        owner = value;
      }
    }

    /// <summary>
    /// Defaults to MessageBoxButtons.OK, the enum's zero value, so a box whose buttons are never
    /// set still gets the OK flag from SetMsgBoxStyle.
    /// </summary>
    MessageBoxButtons buttons;

    public MessageBoxButtons Buttons
    {
      get
      {
        return buttons;
      }

      set
      {
        buttons = value;
      }
    }

    /// <summary>
    /// Defaults to MessageBoxIcon.None, for which SetMsgBoxStyle adds no icon bit.
    /// </summary>
    MessageBoxIcon icon;

    public MessageBoxIcon Icon
    {
      get
      {
        return icon;
      }

      set
      {
        icon = value;
      }
    }

    /// <summary>
    /// Defaults to Button1, which SetMsgBoxStyle maps to DEFBUTTON1.
    /// </summary>
    MessageBoxDefaultButton defaultButton;

    public MessageBoxDefaultButton DefaultButton
    {
      get
      {
        return defaultButton;
      }

      set
      {
        defaultButton = value;
      }
    }

    /// <summary>
    /// Passed to the native call as raw style bits with no translation; the default of zero adds
    /// none.
    /// </summary>
    MessageBoxOptions options;

    public MessageBoxOptions Options
    {
      get
      {
        return options;
      }

      set
      {
        options = value;
      }
    }

    /// <summary>
    /// Defaults to APPLICATION, whose value is zero, so instances and overloads that never set it
    /// add no modality bit.
    /// </summary>
    MessageBoxModality modality;

    public MessageBoxModality Modality
    {
      get
      {
        return modality;
      }

      set
      {
        modality = value;
      }
    }

    /// <summary>
    /// Each value is the raw Win32 style bit for that modality and is OR-ed unchanged into the
    /// style word by SetMsgBoxStyle, so a new member must carry its native value, not an index.
    /// </summary>
    public enum MessageBoxModality: uint
    {
      APPLICATION = 0x00000000U,
      TASK = 0x00002000U,
      SYSTEM = 0x00001000U,
    }

    /// <summary>
    /// Leaves every setting at its default: OK button, no icon, first button as default, no
    /// options, application modality, no owner, null text and empty caption.
    /// </summary>
    public MessageBoxPlus()
    {
    }

    /// <summary>
    /// Closes each top-level dialog-class window whose caption equals windowTitle. It returns
    /// without waiting for the boxes to go away, and any exception is handed to KCLLogging.Log
    /// instead of reaching the caller.
    /// </summary>
    public static void CloseMessageBox(string windowTitle)
    {
      try{
      // Zero as the window to search after makes the first FindWindowEx call start at the first
      // top-level window, and a zero parent limits the search to top-level windows.
      IntPtr ptrRename = IntPtr.Zero;
      // The loop visits each matching window once, starting after the previous one, and ends when
      // FindWindowEx finds no further match. PostMessage only queues the messages.
      do
      {
        // Find MessageBox by title using FindWindowEx
        // If window will not be founded FindWindowEx returns "0".
        ptrRename = Win32.FindWindowEx(IntPtr.Zero, ptrRename, "#32770", windowTitle);
        // If MessageBox was founded, we'll close them.
        if (ptrRename != IntPtr.Zero)
        {
          // WM_CLOSE is posted before WM_DESTROY, so the box receives its close request first in
          // its message queue.
          Win32.PostMessage(ptrRename, (int)Win32.WindowMessages.WM_CLOSE, 0, 0);
          Win32.PostMessage(ptrRename, (int)Win32.WindowMessages.WM_DESTROY, 0, 0);
        }
      } while (ptrRename != IntPtr.Zero); // Do while further MessageBoxes are found.
      }catch(Exception ex){KCLLogging.Log(ex);}
    }

    /// <summary>
    /// Each static overload builds a fresh instance and sets only the properties it takes;
    /// everything else keeps the constructor defaults, so here buttons, icon and default button
    /// stay OK, None and Button1, and the caption stays empty.
    /// </summary>
    public static DialogResult Show(string text, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      messageBox.Options = options;
      messageBox.Modality = modality;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, MessageBoxModality modality){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      messageBox.Options = options;
      messageBox.Modality = modality;
      return messageBox.Show();
    }



    /// <summary>
    /// The overloads from here on take no modality, so their boxes stay application modal, the zero
    /// value of MessageBoxModality.
    /// </summary>
    public static DialogResult Show(string text){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      return messageBox.Show();
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      messageBox.Options = options;
      return messageBox.Show();
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options){
      MessageBoxPlus messageBox = new MessageBoxPlus();
      messageBox.Owner = owner;
      messageBox.Text = text;
      messageBox.Caption = caption;
      messageBox.Buttons = buttons;
      messageBox.Icon = icon;
      messageBox.DefaultButton = defaultButton;
      messageBox.Options = options;
      return messageBox.Show();
    }

    /// <summary>
    /// Shows the box from the current property values and blocks until the user dismisses it, then
    /// returns the button that was pressed.
    /// </summary>
    public DialogResult Show(){
      Win32.MSGBOXPARAMS msgBoxParams = new Win32.MSGBOXPARAMS();

      // MessageBoxIndirect requires cbSize to hold the structure's size; Marshal.SizeOf gives the
      // unmanaged size of MSGBOXPARAMS as it will be marshaled.
      msgBoxParams.cbSize = (System.UInt32)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.MSGBOXPARAMS));
      if(Owner != null)
        msgBoxParams.hwndOwner = Owner.Handle;
      msgBoxParams.lpszText = Text;
      msgBoxParams.lpszCaption = Caption;
      // SetMsgBoxStyle reads the properties as they stand at this point, so the style reflects the
      // instance exactly as configured when Show was called.
      msgBoxParams.dwStyle = SetMsgBoxStyle();

      // The native return codes for OK, Cancel, Abort, Retry, Ignore, Yes and No are 1 to 7, the
      // same numbers DialogResult uses, so a plain cast gives the matching result: a press of No
      // returns 7, which is DialogResult.No. A failed call returns zero, which becomes
      // DialogResult.None.
      return (DialogResult)Win32.MessageBoxIndirect(ref msgBoxParams);
    }

    /// <summary>
    /// Builds the dwStyle word by OR-ing one group of bits per setting onto a zero start value. For
    /// Buttons YesNo, Icon Question, DefaultButton Button2 and Modality TASK, the result is YESNO |
    /// ICONQUESTION | DEFBUTTON2 | 0x2000 | SETFOREGROUND, plus whatever bits Options holds.
    /// </summary>
    private UInt32 SetMsgBoxStyle(){
      Win32.MSGBOX_FLAGS msgBoxStyle = new Win32.MSGBOX_FLAGS();

      // A Buttons value outside these six cases adds no button bit.
      switch(Buttons){
        case MessageBoxButtons.OK:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.OK;
          break;
        case MessageBoxButtons.OKCancel:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.OKCANCEL;
          break;
        case MessageBoxButtons.AbortRetryIgnore:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.ABORTRETRYIGNORE;
          break;
        case MessageBoxButtons.RetryCancel:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.RETRYCANCEL;
          break;
        case MessageBoxButtons.YesNo:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.YESNO;
          break;
        case MessageBoxButtons.YesNoCancel:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.YESNOCANCEL;
          break;
     }

      // WinForms gives Information the value of Asterisk, Error and Stop the value of Hand, and
      // Warning the value of Exclamation, so these four tests cover every named icon; None matches
      // none of them and adds no icon bit.
      if(Icon == MessageBoxIcon.Asterisk){
        msgBoxStyle |= Win32.MSGBOX_FLAGS.ICONASTERISK;
      }else if(Icon == MessageBoxIcon.Hand){
        msgBoxStyle |= Win32.MSGBOX_FLAGS.ICONHAND;
      }else if(Icon == MessageBoxIcon.Exclamation){
        msgBoxStyle |= Win32.MSGBOX_FLAGS.ICONEXCLAMATION;
      }else if(Icon == MessageBoxIcon.Question){
        msgBoxStyle |= Win32.MSGBOX_FLAGS.ICONQUESTION;
      }

      
      // A value outside Button1 to Button3 adds no default-button bit.
      switch(DefaultButton){
        case MessageBoxDefaultButton.Button1:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.DEFBUTTON1;
          break;
        case MessageBoxDefaultButton.Button2:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.DEFBUTTON2;
          break;
        case MessageBoxDefaultButton.Button3:
          msgBoxStyle |= Win32.MSGBOX_FLAGS.DEFBUTTON3;
          break;
      }

      // Options are cast without any mapping because the WinForms MessageBoxOptions values are the
      // Win32 style bits themselves.
      msgBoxStyle |= (Win32.MSGBOX_FLAGS)Options;
      // Modality is cast the same way because its enum values are the native bits, so APPLICATION
      // adds nothing and TASK adds 0x2000.
      msgBoxStyle |= (Win32.MSGBOX_FLAGS)Modality;
      // SETFOREGROUND is added on every call, whatever the other settings, so each box asks to be
      // brought to the foreground when it appears.
      msgBoxStyle |= Win32.MSGBOX_FLAGS.SETFOREGROUND;

      return (uint)msgBoxStyle;
    }
  }
}
