/*
 * Declares the delegate and interface types of a data-binding layer. An IBinding reports the paths
 * it depends on and is told when its context changes. An IContext resolves those paths to
 * commands, properties and collections for a given binding. The remaining delegates cover
 * collection edits (insert, remove, clear, reorder), selection and change notifications.
 */
using System;
using System.Collections.Generic;

namespace EZData
{
    public delegate void Command();

    public delegate void CommandObject(object obj);

    public interface IBinding
    {
        void OnContextChange();

        IList<string> ReferencedPaths { get; }
    }

    public interface IContext
    {
        Delegate FindCommand(string path, IBinding binding);

        Property<T> FindProperty<T>(string path, IBinding binding);

        /// <summary>
        /// Enum-valued properties come back as Property&lt;int&gt;, so callers see the underlying
        /// number, not the enum type.
        /// </summary>
        Property<int> FindEnumProperty(string path, IBinding binding);

        Collection FindCollection(string path, IBinding binding);
    }

    public delegate void ItemInsertDelegate(int position, Context insertedItem);

    public delegate void ItemRemoveDelegate(int position);

    public delegate void ItemsClearDelegate();

    public delegate void ItemsReorderDelegate(int oldPosition, int newPosition);

    public delegate void NotifyPropertyChanged();

    public delegate void RepositionDelegate();

    public delegate void SelectionChangeDelegate();

    public delegate bool SelectionConditionDelegate(int position, Context insertedItem);

    public delegate void SortOver();

    public delegate void VariableContextChangeDelegate();
}
