// Stand-in for the UI data-binding plug-in (EZData): Property<T>, a bindable value that raises OnChange when it changes.
using System.Collections.Generic;

namespace EZData
{
    public class Property<T>
    {
        private T _value;

        /// <summary>
        /// Raised after the value has changed; setting an equal value raises nothing.
        /// </summary>
        public event NotifyPropertyChanged OnChange;

        public Property()
        {
        }

        public Property(T initialValue)
        {
            _value = initialValue;
        }

        public T Value
        {
            get { return _value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }
                _value = value;
                if (OnChange != null)
                {
                    OnChange();
                }
            }
        }

        public T GetValue()
        {
            return Value;
        }

        public void SetValue(T value)
        {
            Value = value;
        }
    }
}
