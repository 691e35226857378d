/*
 * Models one row of a collapsible tree: its text, indent level, expanded state and whether
 * graphics are drawn. Identity rests on the text alone, so equality, hashing, sorting and packing
 * all go through Text. Only the text is packed; unpacking rebuilds the other fields from an
 * optional template branch. Toggling the expansion flips the state and notifies subscribers with
 * the new value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ObraRo.Serialization;
using System.Xml.Schema;

namespace DashBoard
{
    public class TreeBranch : ObraRo.Serialization.IServerPackUnpack, IComparable
    {
        #region Variables

        protected static Bitmap CollapsedBitmap = Properties.Resources.PlusTree;
        protected static Bitmap ExpandedBitmap = Properties.Resources.MinusTree;

        public bool DisableTree = false;
        public bool ShowParentText = false;
        public bool Expanded = false;
        public bool ShowGraphics = true;
        public int Indentations = 0;
        public string ParentText = string.Empty;
        public string Text = string.Empty;
        public int IndentSize = 14;
        private TreeExpansionToggleEventHandler _TreeExpansionToggleEvent;

        #endregion


        #region Constructors

        public TreeBranch()
        {
        }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so a subclass instance is never equal to a
            // base TreeBranch that has the same text.
            return obj != null && obj.GetType().Equals(GetType()) && Text.Equals(((TreeBranch)obj).Text);
        }

        public override int GetHashCode()
        {
            // Hashes the same Text that Equals compares, so equal branches always share a hash
            // code.
            return Text == null ? 0 : Text.GetHashCode();
        }

        public TreeBranch(int indentation, string text, bool Expanded, bool ShowGraphics)
        { CopyFrom(indentation, text, Expanded, ShowGraphics); }

        #endregion

        #region Copy

        private void CopyFrom(
            int indentation,
            string text,
            bool Expanded,
            bool ShowGraphics)
        {
            Text = text;
            Indentations = indentation;
            this.Expanded = Expanded;
            this.ShowGraphics = ShowGraphics;
        }
        #endregion

        #region Properties

        public Image StateImage
        {
            get { return Expanded ? ExpandedBitmap : CollapsedBitmap; }
        }

        public static Size ImageSize
        {
            // Only the expanded bitmap's size is read, and it is reported for both state images.
            get { return ExpandedBitmap.Size; }
        }

        public int XIndent
        {
            // Pixel offset of the row, for example 3 indentations times the default IndentSize of
            // 14 gives 42.
            get { return Indentations * IndentSize; }
        }
        #endregion

        #region Events

        #region Tree Expansion Toggle
        public delegate void TreeExpansionToggleEventHandler(bool Expanded);
        public event TreeExpansionToggleEventHandler TreeExpansionToggleEvent
        {
            // Synchronized accessors lock the instance, so handlers added or removed from
            // different threads are not lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _TreeExpansionToggleEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _TreeExpansionToggleEvent -= value; }
        }

        public bool ToggleExpansion()
        {
            // Subscribers receive the state after the flip, and the same value is returned.
            Expanded = !Expanded;
            if (_TreeExpansionToggleEvent != null)
                _TreeExpansionToggleEvent(Expanded);

            return Expanded;
        }


        #endregion
        #endregion

        #region "Packing/Unpacking"

        public string PackString()
        {
            return ToString();
        }

        public void UnpackString(string source, object OptionalSource)
        {
            TreeBranch tb = OptionalSource as TreeBranch;

            // With a template branch, its indent, expansion and graphics flag are kept; without
            // one, the branch becomes top-level, expanded and without graphics.
            if (OptionalSource != null)
                CopyFrom(tb.Indentations,
                    source,
                    tb.Expanded,
                    tb.ShowGraphics);
            else
                CopyFrom(0, source, true, false);
        }
        #endregion


        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Null sorts before any branch. Other objects are compared by their ToString text with
            // the default culture-sensitive string comparison.
            if (obj == null)
                return 1;

            return ToString().CompareTo(obj.ToString());
        }

        #endregion
    }
}
