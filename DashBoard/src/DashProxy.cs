/*
 * Builds a web-service client whose URL comes from the server location currently selected in
 * ServerLocationCache, with a factory that also applies the configured timeout, the HTTP proxy
 * and, when the location asks for them, network credentials. DMPTaskNote holds a note as original
 * text plus appended text, alongside RTF. Text joins the two parts, and equality, ordering,
 * hashing and packing all use that joined value, while copying keeps the two parts apart.
 */
using System;
using DashBoard.net.LPSServiceEntrance;
using System.Net;
using DashBoard.Properties;
using System.Xml.Serialization;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    public class LiveProjectServiceEntranceWseProxy : LPSServiceEntranceWse
    {
        public LiveProjectServiceEntranceWseProxy()
          : base()
        {
            ServerLocation Loc = ServerLocationCache.Instance.SelectedServerLocation;
            
            //Check that Loc is not null if its not null then set the url to the one in cache.
            //If it is null then the URL MUST be set later - containing the code will most likely
            //   fall though to an exception
            if (Loc != null)
            {
                this.Url = Loc.LiveProjectServiceEntranceURL;
            }
        }

        /// <summary>
        /// Builds a ready-to-use client: the constructor has already set the URL when a location is
        /// selected, and this adds the timeout, the proxy and any credentials.
        /// </summary>
        static public LiveProjectServiceEntranceWseProxy LoginToLPEntranceServer()
        {
            LiveProjectServiceEntranceWseProxy Res = new LiveProjectServiceEntranceWseProxy();
            Res.Timeout = Settings.Default.ServerTimeout;
            Res.Proxy = LiveProjectProxy.Proxy;

            ServerLocation TheLocationRec = ServerLocationCache.Instance.SelectedServerLocation;
            // Credentials are only set when a location is selected and it needs them; otherwise
            // the client keeps its default credentials.
            if (TheLocationRec != null && TheLocationRec.CredentialsNeeded)
            {
                Res.Credentials = new NetworkCredential(TheLocationRec.Username, TheLocationRec.Password);
            }

            return Res;
        }

    }

    [Serializable]
    public class DMPTaskNote : IServerPackUnpack, IComparable
    {
        private string pText = string.Empty;
        private string pRTF = string.Empty;
        private string pAddedText = string.Empty;

        public string OriginalText
        {
            get
            {
                return pText;
            }
            set
            {
                pText = value;
            }
        }

        /// <summary>
        /// The getter joins original and added text, but the setter only replaces the original
        /// part. For example, with original "a" and added "b", reading gives "ab", and setting "c"
        /// then reading gives "cb".
        /// </summary>
        public string Text
        {
            get
            {
                return pText + pAddedText;
            }
            set
            {
                pText = value;
            }
        }
        public string RTF
        {
            get
            {
                return pRTF;
            }
            set
            {
                pRTF = value;
            }
        }

        public string AddedText
        {
            get
            {
                return pAddedText;
            }
            set
            {
                pAddedText = value;
            }
        }

        public DMPTaskNote()
            : base()
        { }
        public DMPTaskNote(string ClearText, string RTFText)
        {
            Text = ClearText;
            RTF = RTFText;
        }
        public DMPTaskNote(DMPTaskNote DMPTN)
        {
            CopyFrom(DMPTN);
        }

        /// <summary>
        /// Copies OriginalText rather than Text so the added part is not doubled. Copying Text "ab"
        /// as the original and then adding "b" again would give "abb".
        /// </summary>
        private void CopyFrom(DMPTaskNote DMPTN)
        {
            Text = (string)DMPTN.OriginalText.Clone();
            RTF = (string)DMPTN.RTF.Clone();
            AddedText = (string)DMPTN.AddedText.Clone();
        }

        /// <summary>
        /// A null argument is ignored, so appending null leaves the note unchanged.
        /// </summary>
        public void AddText(string NewText)
        {
            if(NewText == null)
            {
                return;
            }
            if(AddedText == null)
            {
                AddedText = string.Empty;
            }
            AddedText += NewText;
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj.GetType().Equals(typeof(DMPTaskNote)))
            {
                DMPTaskNote DMPTN = (DMPTaskNote)obj;
                return (RTF.Equals(DMPTN.RTF) && Text.Equals(DMPTN.Text));
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Combines the same two values that Equals compares, so notes that are equal also hash
        /// equal, even when their text is split differently between the two parts.
        /// </summary>
        public override int GetHashCode()
        {
            return (RTF == null ? 0 : RTF.GetHashCode()) ^ Text.GetHashCode();
        }

        public int CompareTo(DMPTaskNote other)
        {
            if (other == null)
            {
                return 1;
            }
            int Res = RTF.CompareTo(other.RTF);
            if (Res==0)
                Res = Text.CompareTo(other.Text);
            return Res;
        }

        #region IComparable Members

        /// <summary>
        /// Any other object is compared with the joined text through String.CompareTo(object).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is DMPTaskNote)
                return CompareTo((DMPTaskNote)obj);
            return ToString().CompareTo(obj);
        }

        #endregion

        public override string ToString()
        {
            return Text;
        }

        public string PackString()
        {
            return ToString();
        }

        /// <summary>
        /// When the optional source is a DMPTaskNote, its parts are copied first, and then the
        /// added part is replaced by source. For example, a source note with original "a" and added
        /// "b", unpacked with "x", gives Text "ax".
        /// </summary>
        public void UnpackString(string source, object OptionalSource)
        {
            if (OptionalSource != null  &&  OptionalSource.GetType()==typeof(DMPTaskNote))
            {
                CopyFrom((DMPTaskNote)OptionalSource);
            }
            AddedText = source;
        }
    }
}
