/*
 * Compares objects of type T by the value of one named public property, found by reflection when
 * the comparer is built, using the current culture unless another StringComparer is supplied. A
 * missing property throws from the constructor. The parameterless constructor leaves property and
 * comparer unset.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using BELLERO.Properties;

namespace BELLERO
{
    class StringPropertyComparer<T> : IComparer<T>
    {
        private string propertyName;
        private StringComparer stringComparer;
        private PropertyInfo propertyInfo;

        public StringPropertyComparer()
        {
        }

        public StringPropertyComparer(string propertyName)
        {
            this.propertyName = propertyName;
            this.stringComparer = StringComparer.CurrentCulture;
            PreparePropertyInfo();
        }

        public StringPropertyComparer(string propertyName, StringComparer stringComparer)
        {
            this.propertyName = propertyName;
            this.stringComparer = stringComparer;
            PreparePropertyInfo();
        }

        /// <summary>
        /// The values go through StringComparer's object overload, which orders null before any
        /// non-null value.
        /// </summary>
        public int Compare(T x, T y)
        {
            return stringComparer.Compare(propertyInfo.GetValue(x,null), propertyInfo.GetValue(y, null));
        }


        private void PreparePropertyInfo()
        {
            Type type = typeof(T);
            propertyInfo = type.GetProperty(propertyName);
            if (propertyInfo == null)
                throw new Exception(String.Format(Resources.StringErrPropertyNotFound, type.FullName, propertyName));
        }
    }
}
