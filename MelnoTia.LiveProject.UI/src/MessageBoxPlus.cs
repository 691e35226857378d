/*
 * Shows a native Win32 message box through MessageBoxIndirect and closes open dialogs by title.
 * Each static Show overload creates a new MessageBoxPlus, copies its arguments into the
 * properties, and calls the instance Show. Settings an overload does not take keep their field
 * defaults. The instance Show fills an MSGBOXPARAMS structure, gets its style word from
 * SetMsgBoxStyle, and casts the native return code to DialogResult. Show blocks until the box
 * closes, so CloseMessageBox, which needs no instance, must run from code that is active while
 * Show is still waiting.
 */
using System;
using System.Windows.Forms;
using MelnoTia.Windows.PInvokes;
using System.Runtime.InteropServices;

namespace MelnoTia.LiveProject.UI
{
    /// <summary>
    /// ヌルMessageBoxクラスの拡張クラス、このクラスではSetWindowsHookExを利用して直接render.dllをフックし<br/>
    /// Icon要素を設定することが不可能であるが独自のModality属性を設定が可能MessageBoxPlusクラスだ
    /// </summary>
    public class MessageBoxPlus
    {
        #region フィールド

        /// <summary>
        /// These are the standard Win32 message numbers for WM_CLOSE and WM_DESTROY.
        /// CloseMessageBox posts both to each dialog it finds.
        /// </summary>
        private const int WM_CLOSE = 0x0010;
        private const int WM_DESTROY = 0x0002;

        /// <summary>
        /// The instance Show reads these fields when it runs, and the properties only get and set
        /// them. An unset field keeps its default: Text is null, Caption is empty, and Owner is
        /// null. Each enum stays at its zero value, which SetMsgBoxStyle treats as OK buttons, no
        /// icon, the first button as default, no options and APPLICATION modality.
        /// </summary>
        private string text;
        /// <summary>
        /// Caption starts as string.Empty rather than null, so overloads without a caption still
        /// hand a non-null string to lpszCaption.
        /// </summary>
        private string caption = string.Empty;
        /// <summary>
        /// Show uses only the owner's Handle, read at the moment Show runs, so an owner window must
        /// still have a handle then. A null owner leaves hwndOwner at zero.
        /// </summary>
        private IWin32Window owner;
        private MessageBoxButtons buttons;
        private MessageBoxIcon icon;
        private MessageBoxDefaultButton defaultButton;
        private MessageBoxOptions options;
        private MessageBoxModality modality;

        #endregion

        #region プロパティ

        /// <summary>
        /// MessageBoxのmessage要素のプロパティ
        /// </summary>
        public string Text
        {
            // Text starts as null and is copied into lpszText as it stands. No check or trimming
            // happens anywhere before the native call.
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// MessageBoxのtitle要素のプロパティ
        /// </summary>
        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }

        /// <summary>
        /// MessageBoxのオーナー要素のプロパティ<br/>
        /// 1.フォーム名（this）
        /// 2.フォームを特定するハンドル値（Handle）<br/>
        /// 基本的に上記のどちらのみ
        /// </summary> 
        public IWin32Window Owner
        {
            // Setting Owner has no effect until Show runs, because only Show reads the owner's
            // Handle.
            get { return this.owner; }
            set { this.owner = value; }
        }

        /// <summary>
        /// MessageBoxのボタン要素を可難するプロパティ
        /// </summary>
        public MessageBoxButtons Buttons
        {
            // Only the six values handled in SetMsgBoxStyle's switch select a button set. Any
            // other MessageBoxButtons value adds no button bits.
            get { return this.buttons; }
            set { this.buttons = value; }
        }

        /// <summary>
        /// MessageBoxのIconを可難するプロパティ
        /// </summary>
        public MessageBoxIcon Icon
        {
            // SetMsgBoxStyle maps each group of aliases to one native icon flag.
            // MessageBoxIcon.None adds no icon bits.
            get { return this.icon; }
            set { this.icon = value; }
        }

        /// <summary>
        /// MessageBoxの押すデフォルトのボタンを可難するプロパティ
        /// </summary>
        public MessageBoxDefaultButton DefaultButton
        {
            // The default button is picked by its position in the set, so Button2 with YesNo makes
            // No the default.
            get { return this.defaultButton; }
            set { this.defaultButton = value; }
        }

        /// <summary>
        /// MessageBoxのオプションを可難するプロパティ
        /// </summary>
        public MessageBoxOptions Options
        {
            // SetMsgBoxStyle casts Options and ORs them into the style word without translation.
            // The native call receives whatever bits the value holds.
            get { return this.options; }
            set { this.options = value; }
        }

        /// <summary>
        /// MessageBoxの動作を可難するプロパティ
        /// </summary> 
        public MessageBoxModality Modality
        {
            // Like Options, Modality is cast and ORed unchanged, so any bits it carries reach the
            // native call. That includes a combined value such as StickyWindow, or a number
            // outside the named members.
            get { return this.modality; }
            set { this.modality = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MessageBoxPlus()
        {

        }

        #endregion

        #region メソッド1(usr32系）

        /// <summary>
        /// 指定したタイトルを持つダイアログボックスを順に探し、<br/>
        /// 見つかったダイアログボックスへ閉じるメッセージを送ります
        /// </summary>
        /// <param name="windowTitle">閉じるダイアログボックスのタイトル</param>
        public static void CloseMessageBox(string windowTitle)
        {
            // Any exception thrown while searching or posting is caught and dropped, so this
            // method returns normally in every case. If no dialog matches the title, FindWindowEx
            // returns zero on the first pass and the loop ends at once.
            try
            {
                // Starting from IntPtr.Zero makes the first FindWindowEx call search from the
                // beginning of the top-level window list. Later passes continue after the last
                // handle found.
                IntPtr hwnd = IntPtr.Zero;
                // PostMessage returns before the dialog handles the message. Each pass searches
                // after the window found last, so every open box with this title is visited once
                // and a box that ignores the messages does not keep the loop running.
                do
                {
                    // "#32770" is the standard Win32 dialog window class, so only dialog windows
                    // whose title matches exactly are found, not ordinary forms. FindWindowEx
                    // returns one top-level match per call.
                    hwnd = Win32.FindWindowEx(IntPtr.Zero, hwnd, "#32770", windowTitle);
                    // A zero handle means no further match exists. That same zero value is what
                    // ends the do-while loop below.
                    if (!(hwnd == IntPtr.Zero))
                    {
                        // Both messages are queued to the dialog's thread in this order, and
                        // neither post waits for a reply. The dialog may therefore still be on
                        // screen when CloseMessageBox returns.
                        Win32.PostMessage(hwnd, WM_CLOSE, 0, 0);
                        // WM_DESTROY follows WM_CLOSE in the same queue, so the dialog receives it
                        // only after it has processed the close request.
                        Win32.PostMessage(hwnd, WM_DESTROY, 0, 0);
                    }
                } while (!(hwnd == IntPtr.Zero));
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
        
        #region メソッド2(Showオーバーロード群）

        #region Modality属性のみ

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：MessageBoxModality
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="modality">これを呼び出すアプリケーションのメッセージボックスダイアログの処理方法を決定します</param>
        public static DialogResult Show(string text, MessageBoxModality modality)
        {
            // Only the text and the modality are set here. The caption stays empty, the buttons
            // stay OK, and there is no icon or owner.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：MessageBoxModality
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="modality">これを呼び出すアプリケーションのメッセージボックスダイアログの処理方法を決定します</param>
        public static DialogResult Show(IWin32Window owner, string text, MessageBoxModality modality)
        {
            // The owner matters most with APPLICATION modality, where Windows disables the owner
            // window until the box closes. Without an owner, nothing is disabled in that mode.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        #endregion

        #region Modality属性＆Title属性

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：MessageBoxModality
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="modality">これを呼び出すアプリケーションのメッセージボックスダイアログの処理方法を決定します</param>
        public static DialogResult Show(string text, string caption, MessageBoxModality modality)
        {
            // Caption is also the exact title that CloseMessageBox matches, so giving a box a
            // distinct caption lets that method find and close it later.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：MessageBoxModality
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="modality">これを呼び出すアプリケーションのメッセージボックスダイアログの処理方法を決定します</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxModality modality)
        {
            // The owner is stored as the IWin32Window itself, not as a handle, so the handle is
            // only read later inside Show.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        #endregion

        #region Modality属性＆Title属性＆Buttons属性

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット)
        /// 4：MessageBoxModality
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="modality">これを呼び出すアプリケーションのメッセージボックスダイアログの処理方法を決定します</param>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxModality modality)
        {
            // The buttons chosen here go through the switch in SetMsgBoxStyle. A value not listed
            // there gives the same single OK button as MessageBoxButtons.OK.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット)
        /// 5：MessageBoxModality
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="modality">これを呼び出すアプリケーションのメッセージボックスダイアログの処理方法を決定します</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxModality modality)
        {
            // The property assignments happen in a fixed order, but the order has no effect: Show
            // reads all of them at once when it builds the structure.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        #endregion

        #region Modality属性＆Title属性＆Buttons属性＆Icon属性

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット)
        /// 4：icon（アイコンのセット）
        /// 5：MessageBoxModality
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="modality">これを呼び出すアプリケーションのメッセージボックスダイアログの処理方法を決定します</param>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxModality modality)
        {
            // The icon passes through the alias checks in SetMsgBoxStyle. For example, Asterisk
            // produces exactly the same box as Information.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット)
        /// 5：icon（アイコンのセット）
        /// 6：MessageBoxModality
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param> 
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxModality modality)
        {
            // This overload sets every property except DefaultButton and Options. Those two stay
            // at Button1 and no options.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        #endregion

        #region Modality属性＆Title属性＆Buttons属性＆Icon属性＆defaultButton属性

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット)
        /// 4：icon（アイコンのセット）
        /// 5：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA)
        /// 6：MessageBoxModality
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxModality modality)
        {
            // For example, Button3 with YesNoCancel makes Cancel the default, because the default
            // is chosen by position.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット)
        /// 5：icon（アイコンのセット）
        /// 6：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// 7：MessageBoxModality
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxModality modality)
        {
            // Apart from Options, this overload sets every property, so the style word gets no
            // option bits.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        #endregion

        #region Modality属性＆Title属性＆Buttons属性＆Icon属性＆defaultButton属性＆option属性

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット)
        /// 4：icon（アイコンのセット）
        /// 5：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// 6：option属性
        /// 7：MessageBoxModality
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        /// <param name="options">オプション属性</param>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, MessageBoxModality modality)
        {
            // Options and Modality are both ORed into the style word. The order in which they are
            // applied does not change the result.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            msgboxplus.Options = options;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット)
        /// 5：icon（アイコンのセット）
        /// 6：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// 7：option属性
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        /// <param name="options">オプション属性</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, MessageBoxModality modality)
        {
            // This is the only overload that sets every property. The others are this call with
            // some of the arguments left at their defaults.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            msgboxplus.Options = options;
            msgboxplus.Modality = modality;
            return msgboxplus.Show();
        }

        #endregion

        #region Modality属性なし

        /// <summary>
        /// （オーバーロード)MessageBoxプラスを表示する<br/>
        /// 1：text
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        public static new DialogResult Show(string text)
        {
            // Overloads without a modality argument leave Modality at APPLICATION, which is zero
            // and adds no bits. The result is an application-modal box that is still forced to the
            // foreground by MB_SETFOREGROUND.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        public static new DialogResult Show(IWin32Window owner, string text)
        {
            // With an owner but no modality, the box is application-modal toward that owner's
            // window.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        public static new DialogResult Show(string text, string caption)
        {
            // Text and caption only. Buttons, icon, default button and options all stay at their
            // zero values.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner（最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        public static new DialogResult Show(IWin32Window owner, string text, string caption)
        {
            // Same as the text-and-caption overload, plus an owner whose handle is read when Show
            // runs.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット）
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        public static new DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            // The button set is the only style setting given here besides the defaults, so the
            // style word is the button bits plus MB_SETFOREGROUND.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット）
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        public static new DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            // Same as the previous overload, with an owner window added.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット）
        /// 4：icon(アイコンのセット)
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        public static new DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Buttons and icon are combined by OR in SetMsgBoxStyle. They occupy separate bit
            // ranges of the style word, so neither alters the other.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット）
        /// 5：icon（アイコンのセット）
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        public static new DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Same as the previous overload, with an owner window added.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット）
        /// 4：icon（アイコンのセット）
        /// 5：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        public static new DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // The default button is added, and Options and Modality remain zero.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            return msgboxplus.Show();
        }


        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット）
        /// 5：icon（アイコンのセット）
        /// 6：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        public static new DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Same as the previous overload, with an owner window added.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット）
        /// 4：icon（アイコンのセット）
        /// 5：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// 6：option属性
        /// </summary>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        /// <param name="options">オプション属性</param>
        public static new DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            // The options go straight into the style word. Their effect on the box comes entirely
            // from the native flag bits they carry.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            msgboxplus.Options = options;
            return msgboxplus.Show();
        }

        /// <summary>
        /// （オーバーロード）MessageBoxプラスを表示する<br/>
        /// 1：owner(最上階ウインドウの指示）
        /// 2：text
        /// 3：caption(タイトル属性)
        /// 4：buttons（ボタンのセット）
        /// 5：icon（アイコンのセット）
        /// 6：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// 7：option属性
        /// </summary>
        /// <param name="owner">最上階ウインドウの指示</param>
        /// <param name="text">メッセージボックス テキストを表示します</param>
        /// <param name="caption">タイトル属性</param>
        /// <param name="buttons">ボタンのセット</param>
        /// <param name="icon">アイコンのセット</param>
        /// <param name="defaultButton">デフォルトで最初に示されるボタン：最初のはボタンA</param>
        /// <param name="options">オプション属性</param>
        public static new DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            // This overload covers every setting except Modality, which stays APPLICATION.
            MessageBoxPlus msgboxplus = new MessageBoxPlus();
            msgboxplus.Owner = owner;
            msgboxplus.Text = text;
            msgboxplus.Caption = caption;
            msgboxplus.Buttons = buttons;
            msgboxplus.Icon = icon;
            msgboxplus.DefaultButton = defaultButton;
            msgboxplus.Options = options;
            return msgboxplus.Show();
        }

        #endregion

        #endregion

        #region Win32依存メソッド群

        /// <summary>
        /// MessageBoxプラスを表示する<br/>
        /// 1：text
        /// 2：caption(タイトル属性)
        /// 3：buttons（ボタンのセット）
        /// 4：icon（アイコンのセット）
        /// 5：defaultButton（デフォルトで最初に示されるボタン：最初のはボタンA）
        /// 6：option属性
        /// 7：modality（メッセージボックスの動き方）
        /// </summary>
        public DialogResult Show()
        {
            // A new structure is built on each call. Fields not assigned below keep their default
            // values, which is how hwndOwner stays zero when there is no owner.
            Win32.MSGBOXPARAMS msgboxparams = new Win32.MSGBOXPARAMS();

            // MessageBoxIndirect needs cbSize to match the structure it expects. Marshal.SizeOf
            // gives the marshalled size of the managed definition, not its in-memory managed size.
            msgboxparams.cbSize = (uint)Marshal.SizeOf(typeof(Win32.MSGBOXPARAMS));
            if (this.Owner != null)
            {
                // The handle is read here, just before the native call, so it reflects the owner
                // window as it is at display time.
                msgboxparams.hwndOwner = this.Owner.Handle;
            }
            msgboxparams.lpszText = this.Text;
            msgboxparams.lpszCaption = this.Caption;
            // All display settings except the text, caption and owner are packed into this one
            // style word by SetMsgBoxStyle.
            msgboxparams.dwStyle = (uint)this.SetMsgBoxStyle();

            // The call blocks until the user answers or CloseMessageBox closes the box. The cast
            // works because native button IDs 1 to 7 match DialogResult OK through No. A failed
            // call returns 0, which becomes DialogResult.None.
            return (System.Windows.Forms.DialogResult)Win32.MessageBoxIndirect(ref msgboxparams);
        }

        /// <summary>
        /// フイールドの要素からunmanagedメモリ上にあるMessageBox関数のブツイル要素の値を算出するメソッド
        /// </summary>
        private uint SetMsgBoxStyle()
        {
            // The word starts at zero, and each section below only ORs in its own bits. A setting
            // with no matching case leaves its bits at zero.
            Win32.MSGBOX_FLAGS flags = (Win32.MSGBOX_FLAGS)0;

            /*ボタンの種類とMSGBOXINDIの種類が異なるのでカスタム設定は出来ない*/
            switch (this.Buttons)
            {
                // In Win32, MB_OK is zero. This case therefore produces the same style word as any
                // button value the switch does not list.
                case System.Windows.Forms.MessageBoxButtons.OK:
                    flags |= Win32.MSGBOX_FLAGS.MB_OK;
                    break;
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    flags |= Win32.MSGBOX_FLAGS.MB_OKCANCEL;
                    break;
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    flags |= Win32.MSGBOX_FLAGS.MB_ABORTRETRYIGNORE;
                    break;
                case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                    flags |= Win32.MSGBOX_FLAGS.MB_RETRYCANCEL;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    flags |= Win32.MSGBOX_FLAGS.MB_YESNO;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    flags |= Win32.MSGBOX_FLAGS.MB_YESNOCANCEL;
                    break;
            }

            //Iconの設定に関しては以下４種<br/>
            if (this.Icon == System.Windows.Forms.MessageBoxIcon.Information || this.Icon == System.Windows.Forms.MessageBoxIcon.Asterisk)
            {
                // Information and Asterisk are one WinForms value, as are Error, Hand and Stop,
                // and Warning and Exclamation. The alternatives in each condition are aliases, so
                // each group maps to a single native icon flag.
                flags |= Win32.MSGBOX_FLAGS.MB_INFORMATION;
            }
            else if (this.Icon == System.Windows.Forms.MessageBoxIcon.Error || this.Icon == System.Windows.Forms.MessageBoxIcon.Hand || this.Icon == System.Windows.Forms.MessageBoxIcon.Stop)
            {
                // All three error-style aliases end up as the same stop icon flag.
                flags |= Win32.MSGBOX_FLAGS.MB_STOP;
            }
            else if (this.Icon == System.Windows.Forms.MessageBoxIcon.Warning || this.Icon == System.Windows.Forms.MessageBoxIcon.Exclamation)
            {
                // Warning and Exclamation both give the single warning icon flag.
                flags |= Win32.MSGBOX_FLAGS.MB_WARNING;
            }
            else if (this.Icon == MessageBoxIcon.Question)
            {
                // Question is the only icon without an alias, and it gets its own native flag.
                flags |= Win32.MSGBOX_FLAGS.MB_QUESTION;
            }

            //さらに細かく設定の場合は以下３種
            switch (this.DefaultButton)
            {
                // In Win32, MB_DEFBUTTON1 is zero. This case has the same result as a
                // DefaultButton value the switch does not list: the first button is the default.
                case MessageBoxDefaultButton.Button1:
                    flags |= Win32.MSGBOX_FLAGS.MB_DEFBUTTON1;
                    break;
                case MessageBoxDefaultButton.Button2:
                    flags |= Win32.MSGBOX_FLAGS.MB_DEFBUTTON2;
                    break;
                case System.Windows.Forms.MessageBoxDefaultButton.Button3:
                    flags |= Win32.MSGBOX_FLAGS.MB_DEFBUTTON3;
                    break;
            }

            //Modality属性の設定（独自枠）：以下３種
            flags |= (Win32.MSGBOX_FLAGS)this.Options;
            // Options and Modality are cast straight into the word, so their values must already
            // be native MB_ bits. MessageBoxModality uses 0x1000 for system, 0x2000 for task and
            // 0x40000 for topmost, and StickyWindow is 0x42000.
            flags |= (Win32.MSGBOX_FLAGS)this.Modality;
            // MB_SETFOREGROUND is added on every call, whatever the other settings are, so every
            // box is brought to the foreground.
            flags |= Win32.MSGBOX_FLAGS.MB_SETFOREGROUND;

            // For example, YesNo, Question, Button2 and StickyWindow give 0x4 | 0x20 | 0x100 |
            // 0x42000 | 0x10000 = 0x52124, using the standard Win32 values.
            return (uint)flags;
        }

        #endregion

        #region 列挙体型属性<AlertDialogModality>

        /// <summary>
        /// MessageBoxプラスの動きを設定する列挙体型属性プロパティ<br/>
        /// ※アラートを出しっぱなしにするに主に使用<br/>
        /// ※Win32系APIを呼び出すときのフラグ用
        /// </summary>
        public enum MessageBoxModality : uint
        {
            /// <summary>
            /// 作業が指定した子ウィンドウハンドルで停止します。 <br/>
            /// ユーザはメッセージボックスを閉じるまで、<br/>
            /// 親ウィンドハンドルで指定されたウィンドウを含むアプリケーションの他のウィンドウに切り替えることはできません
            /// </summary>
            APPLICATION = 0x0000,
            /// <summary>
            /// システム上のすべてのアプリケーションを中断します。<br/>
            /// ユーザは、メッセージボックスを閉じるまで、<br/>
            /// システム上の他のアプリケーションに切り替えることはできません。<br/>
            /// システムレベルのアラートのためにこの制限を使用、<br/>
            /// システムメモリの不足からのタスクが必要なすべての他のアプリケーションの操作を停止するなど
            /// </summary>
            TASK = 0x2000,
            /// <summary>
            /// システム上の他のすべてのアプリケーションを中断します。<br/>
            /// また、システム拘束力のある警戒メッセージを作成するメッセージボックスを表示しているとき<br/>
            /// ユーザは、うちメッセージ ボックスを確認するまで、<br/>
            /// 他のアプリケーションでは無いトラバースまたはアクセスのいずれかができます
            /// </summary>
            SYSTEM = 0x1000,
            /// <summary>
            /// APPLICATIONと同じ（MB_APPLMODAL）
            /// </summary>
            ApplicationModal = APPLICATION,
            /// <summary>
            /// TASKと同じ（MB_TASKMODAL）
            /// </summary>
            TaskModal = TASK,
            /// <summary>
            /// 他のすべてのウインドウより前面に表示します（MB_TOPMOST）
            /// </summary>
            TopMost = 0x40000,
            /// <summary>
            /// 前面に表示したまま、答えるか CloseMessageBox で閉じるまで呼出し側のタスクを止めます（MB_TOPMOST | MB_TASKMODAL）
            /// </summary>
            StickyWindow = TopMost | TASK
        }

        #endregion
    }
}
