/*
 * Declares indexer-only access contracts. A string name yields an IndexedField, whose objects are
 * read and written by short position. NamedField reads and writes objects directly by string name.
 * NamedFieldIndex and NameIX have the same shape: each adds an IX NamedIndex to NamedField.
 * StorableList gives short-indexed typed access and raises property change notifications.
 */
using System.ComponentModel;

namespace Evlevex
{
    #region NamedIndex

    public interface NamedIndex
    {
        IndexedField this[string name] { get; }
    }

    #endregion

    #region IndexedField
    public interface IndexedField
    {
        object this[short ix] { get; set; }        
    }

    #endregion

    #region NamedField

    public interface NamedField
    {
        object this[string name] { get; set; }
    }

    #endregion

    #region NamedFieldIndex

    public interface NamedFieldIndex : NamedField
    {
        NamedIndex IX { get; }
    }

    #endregion

    #region NameIX

    public interface NameIX : NamedField
    {
        NamedIndex IX { get; }
    }

    #endregion

    #region StorableList

    public interface StorableList<T> : INotifyPropertyChanged
    {
        T this[ short ix] { get; set; }        
    }

    #endregion
}
