// Stand-in for NGenerics (NGenerics.Sorting.ISorter<T> and QuickSorter<T>): in-place quick sort of a
// list with a caller-supplied comparer.
using System.Collections.Generic;

namespace NGenerics.Sorting
{
    public interface ISorter<T>
    {
        void Sort(IList<T> list, IComparer<T> comparer);
    }

    public class QuickSorter<T> : ISorter<T>
    {
        public void Sort(IList<T> list, IComparer<T> comparer)
        {
            Sort(list, comparer, 0, list.Count - 1);
        }

        private static void Sort(IList<T> list, IComparer<T> comparer, int low, int high)
        {
            while (low < high)
            {
                T pivot = list[low + (high - low) / 2];
                int i = low;
                int j = high;
                while (i <= j)
                {
                    while (comparer.Compare(list[i], pivot) < 0) i++;
                    while (comparer.Compare(list[j], pivot) > 0) j--;
                    if (i <= j)
                    {
                        T tmp = list[i];
                        list[i] = list[j];
                        list[j] = tmp;
                        i++;
                        j--;
                    }
                }
                // Recurse into the smaller part and loop on the larger one.
                if (j - low < high - i)
                {
                    Sort(list, comparer, low, j);
                    low = i;
                }
                else
                {
                    Sort(list, comparer, i, high);
                    high = j;
                }
            }
        }
    }
}
