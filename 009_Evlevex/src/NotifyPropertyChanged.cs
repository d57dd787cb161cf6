using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evlevex
{
    /// <summary>
    /// Base class for (model) classes whose property changes are propagated to subscribers.
    /// </summary>
    public class NotifyPropertyChanged : INotifyPropertyChanged 
    {
        /// <summary>
        /// INotifyPropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Propagates the change to this fields to all subscribers.
        /// </summary>
        protected void OnPropertyChanged()
        {
            // PropertyChangedEventArgs with an empty name signals subscribers that all
            // properties changed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
        }
        /// <summary>
        /// Propagates the change to this fields to all subscribers.
        /// </summary>
        /// <param name="info">PropertyName</param>
        protected void OnPropertyChanged(string info)
        {
            this.OnPropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        /// <summary>
        /// Propagates the change to this fields to all subscribers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info">PropertyName</param>
        protected void OnPropertyChanged(object sender, string info)
        {
            // The sender argument is ignored here; this is always passed as the sender.
            this.OnPropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        /// <summary>
        /// Propagates the change to this fields to all subscribers.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if(PropertyChanged != null)
                PropertyChanged(this, e);
        }
        /// <summary>
        /// Propagates the change to this fields to all subscribers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">EventArgs</param>
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(PropertyChanged != null)
                PropertyChanged(sender, e);
        }

        /// <summary>
        /// Propagates the change to this fields to all subscribers.
        /// </summary>
        /// <param name="info">PropertyName</param>
        /// <param name="ix">Property index in container array</param>
        protected void OnIndexPropertyChanged(string info, short ix)
        {
            if(PropertyChanged != null) PropertyChanged(this, 
                new IndexPropertyChangedEventArgs(info, ix));
        }

        /// <summary>
        /// Propagates the change to this fields to all subscribers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info">PropertyName</param>
        /// <param name="ix">Property index in container array</param>
        protected void OnIndexPropertyChanged(object sender, string info, short ix)
        {
            if (PropertyChanged != null) PropertyChanged(sender,
                new IndexPropertyChangedEventArgs(info, ix));
        }

    }

    /// <summary>
    /// Specialized EventArgs class that includes the PropertyName ("type") and an index !
    /// </summary>
    public class IndexPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public short ix;
        public IndexPropertyChangedEventArgs(string name, short i) : base(name) { ix = i; }
    }

    /// <summary>
    /// Routes each change to the one handler registered for that property name. A null or empty
    /// name notifies every handler.
    /// </summary>
    public class HashedPropertyChanged
    {
        readonly Dictionary<string, PropertyChangedEventHandler> dictionary = new Dictionary<string, PropertyChangedEventHandler>();
        public PropertyChangedEventHandler this[string propertyName]
        {
            get
            {
                PropertyChangedEventHandler value;
                dictionary.TryGetValue(propertyName, out value);
                return value;
            }
            set
            {
                dictionary[propertyName] = value;
            }
        }

        /// <summary>
        /// Event push. Receipients must enforce thread safety. 
        /// Cross-thread invocations must marshal into the receving context.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Push(object sender, PropertyChangedEventArgs e)
        {
            // A null property name is mapped to the empty-string key, because a Dictionary rejects
            // null keys.
            string now = e.PropertyName == null ? string.Empty : e.PropertyName;
            bool started = false;

            try
            {
                bool value = false;
                try
                {
                    // A property that is already being pushed returns early, which blocks
                    // re-entrant pushes for the same name on any thread. The flag dictionary is
                    // unsynchronized.
                    if (pushing.TryGetValue(now, out value))
                    {
                        if (value)
                            return;
                    }
                }
                catch (Exception _e)
                {
                    Evlevex.Logger.Write("HashedPropertyChanged.Push(): pushing.TryGetValue(now, out value) && value", Evlevex.Logger.LogLevel.Info, e.PropertyName, _e);
                    throw _e;
                }

                // The flag is cleared in the finally block, so it resets even when a handler
                // throws.
                pushing[then = now] = true;
                started = true;

                if (String.IsNullOrEmpty(e.PropertyName))
                {
                    {
                        foreach (PropertyChangedEventHandler push in dictionary.Values)
                        {
                            if (push != null)
                                push(sender, e);

                        }
                    }
                }
                else
                {
                    PropertyChangedEventHandler push;
                    try
                    {
                        dictionary.TryGetValue(e.PropertyName, out push);
                        if (push != null)
                            push(sender, e);
                    }
                    catch (Exception _e)
                    {

                        Logger.Write("HashedPropertyChanged.Push(): dictionary.TryGetValue(e.PropertyName, out push);", Logger.LogLevel.Info, e.PropertyName, _e);
                        throw _e;
                    }

                }
            }
            finally
            {
                try
                {
                    if (started)
                        pushing[now] = false;
                }
                catch (Exception _e)
                {
                    Logger.Write("HashedPropertyChanged.Push(): pushing[now] = false;", Logger.LogLevel.Info, e.PropertyName, _e);
                    throw _e;
                }
            }
        }

        /// <summary>
        /// Removes only the push-in-progress flag for the name; the registered handler stays in
        /// place.
        /// </summary>
        public bool Remove(string propName)
        {
            if (!string.IsNullOrEmpty(propName))
            {
                return pushing.Remove(propName);
            }
            else return false;
        }

        /// <summary>
        /// Clears the push-in-progress flags only, leaving the handlers registered.
        /// </summary>
        public void Clear() { pushing.Clear(); }

        Dictionary<string, bool> pushing = new Dictionary<string, bool>();
        string then = String.Empty;
    }

    /// <summary>
    /// Extensions that will filter handlers subscribed to properties events by the propertyname... "callerMemberName" for CE 3.5
    /// </summary>
    public static class PropExtensions
    {
        public static bool IsEqualOrNullOrEmpty(this string str, string arg)
        {
            // Is true whenever str is null or empty, whatever arg holds.
            return String.IsNullOrEmpty(str) || str.Equals(arg);
        }

        public static bool NameIsEmptyOrEqual(this PropertyChangedEventArgs e, string arg)
        {
            // An empty or null name means every property changed, so it matches any arg.
            return String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == arg;
        }

        public static bool NameIsEqual(this PropertyChangedEventArgs e, string arg)
        {
            return e.PropertyName == arg;
        }
    }
}
