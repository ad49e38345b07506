using System;
using System.Collections.Generic;
using System.Linq;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Base of the domain objects whose inputs are saved in a project file as name/value pairs.
    /// </summary>
    public abstract class DomainModelBase
    {
        /// <summary>
        /// The current values of the named properties, as a List.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> Inputs(params string[] propertyNames)
        {
            return propertyNames.Select(m => new KeyValuePair<string, object>(m, GetType().GetProperty(m).GetValue(this))).ToList();
        }

        /// <summary>
        /// The value stored under key, as T; default(T) when the key is missing or its value null.
        /// Values read back from JSON come as plain numbers and are turned into the enum again.
        /// </summary>
        public static T ExtractInputsData<T>(IEnumerable<KeyValuePair<string, object>> inputs, string key)
        {
            var value = ToType(inputs.FirstOrDefault(m => m.Key == key).Value, typeof(T));

            return value == null ? default(T) : (T)value;
        }

        protected static object ToType(object value, Type type)
        {
            if (value == null)
            {
                return null;
            }

            var targetType = Nullable.GetUnderlyingType(type) ?? type;

            return targetType.IsEnum ? Enum.ToObject(targetType, value) : Convert.ChangeType(value, targetType);
        }
    }
}
