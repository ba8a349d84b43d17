// Stand-in for NGUI: BetterList, NGUI's growable list.
using System.Collections.Generic;

public class BetterList<T>
{
    private readonly List<T> mItems = new List<T>();

    public List<T>.Enumerator GetEnumerator()
    {
        return mItems.GetEnumerator();
    }
}
