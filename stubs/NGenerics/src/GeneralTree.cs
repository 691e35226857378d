// Stand-in for NGenerics (NGenerics.DataStructures.GeneralTree<T>): a tree node holding one value
// and an ordered list of child nodes, with sorting of the children through an ISorter.
using System.Collections.Generic;
using NGenerics.Sorting;

namespace NGenerics.DataStructures
{
    public class GeneralTree<T>
    {
        private readonly List<GeneralTree<T>> childNodes = new List<GeneralTree<T>>();

        public GeneralTree(T data)
        {
            Data = data;
        }

        public T Data { get; set; }

        public IList<GeneralTree<T>> ChildNodes
        {
            get { return childNodes; }
        }

        /// <summary>
        /// Sorts the children of this node, then the children of every node below it.
        /// </summary>
        public void SortAllDescendants(ISorter<GeneralTree<T>> sorter, IComparer<GeneralTree<T>> comparer)
        {
            sorter.Sort(childNodes, comparer);
            foreach (GeneralTree<T> child in childNodes)
            {
                child.SortAllDescendants(sorter, comparer);
            }
        }
    }
}
