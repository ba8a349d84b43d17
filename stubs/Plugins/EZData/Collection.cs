// Stand-in for the UI data-binding plug-in (EZData): Collection and Collection<T>, lists of item contexts with a selection.
using System;
using System.Collections.Generic;

namespace EZData
{
    /// <summary>
    /// Holds the items and the selection; raises insert, clear, sort and selection events.
    /// </summary>
    public abstract class Collection
    {
        protected readonly List<Context> _items = new List<Context>();
        private int _selectedIndex = -1;

        public event ItemInsertDelegate ItemInserted;
        public event ItemsClearDelegate ItemsCleared;
        public event SortOver OnSortOver;
        public event SelectionChangeDelegate OnSelectionChange;

        /// <summary>
        /// Asked before an item becomes selected; false keeps the old selection.
        /// </summary>
        public event SelectionConditionDelegate OnSelectCondition;

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// -1 when nothing is selected; an index outside the list selects nothing.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                int index = value >= 0 && value < _items.Count ? value : -1;
                if (index == _selectedIndex)
                {
                    return;
                }
                if (index >= 0 && OnSelectCondition != null && !OnSelectCondition(index, _items[index]))
                {
                    return;
                }
                _selectedIndex = index;
                if (OnSelectionChange != null)
                {
                    OnSelectionChange();
                }
            }
        }

        protected void InsertItem(int position, Context item)
        {
            _items.Insert(position, item);
            if (_selectedIndex >= position)
            {
                _selectedIndex++;
            }
            if (ItemInserted != null)
            {
                ItemInserted(position, item);
            }
        }

        public void Clear()
        {
            _items.Clear();
            if (ItemsCleared != null)
            {
                ItemsCleared();
            }
            SelectedIndex = -1;
        }

        /// <summary>
        /// Reorders the items; the selection stays on the same item.
        /// </summary>
        protected void SortItems(Comparison<Context> comparison)
        {
            Context selected = _selectedIndex >= 0 ? _items[_selectedIndex] : null;
            _items.Sort(comparison);
            _selectedIndex = selected == null ? -1 : _items.IndexOf(selected);
            if (OnSortOver != null)
            {
                OnSortOver();
            }
        }
    }

    public class Collection<T> : Collection where T : Context
    {
        public IEnumerable<T> Items
        {
            get
            {
                foreach (Context item in _items)
                {
                    yield return (T)item;
                }
            }
        }

        /// <summary>
        /// null when nothing is selected; setting an item not in the list selects nothing.
        /// </summary>
        public T SelectedItem
        {
            get { return SelectedIndex >= 0 ? (T)_items[SelectedIndex] : null; }
            set { SelectedIndex = _items.IndexOf(value); }
        }

        public void Add(T item)
        {
            InsertItem(_items.Count, item);
        }

        public T GetItem(int index)
        {
            return (T)_items[index];
        }

        public void Sort(Comparison<T> comparison)
        {
            SortItems((a, b) => comparison((T)a, (T)b));
        }
    }
}
