/*
 * Gives a typed, indexed view of one named entry in a NamedIndex. A null slot reads as the default
 * value, and each write raises an index change notification.
 */
using Evlevex;

namespace Storage
{
	public class StoredList<T> : NotifyPropertyChanged, StorableList<T>
	{
		string Name;
		T DefaultValue;
		NamedIndex Ni;

		public StoredList(NamedIndex ni, string name, T defaultValue)
		{
			Ni = ni;
			Name = name;
			DefaultValue = defaultValue;
		}

		public T this[short ix]
		{
			get
			{
				return (T)(Ni[Name][ix] ?? DefaultValue);
			}
			set
			{
				Ni[Name][ix] = value;
				OnIndexPropertyChanged(Name, ix);
			}
		}
	}
}
