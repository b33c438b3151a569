/*
 * Pairs a name with a value of any type through settable properties and a parameterless
 * constructor. Clone is shallow, so a reference-type value is shared with the copy, and ToString
 * shows only the name.
 */
using System;
using System.Xml.Serialization;

namespace BELLERO
{
    public class NamedValue<T> : ICloneable
    {
        protected string name;
        protected T value;

        public NamedValue() { }
        public NamedValue(string name, T value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public T Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public virtual Object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
