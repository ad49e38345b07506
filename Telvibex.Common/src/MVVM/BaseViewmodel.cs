using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Telvibex.MVVM
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged by name, for another sender, or for the
    /// property named by an expression.
    /// </summary>
    public abstract class BaseViewmodel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Two-letter code of the current UI language, e.g. "de" or "en".
        /// </summary>
        public string Language => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        public void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public void NotifyPropertyChanged(object sender, string propertyName)
        {
            PropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the change of the property the expression reads, e.g. m => DemoVersion; a boxing
        /// conversion around it is looked through.
        /// </summary>
        public void NotifyPropertyChanged<T>(Expression<Func<object, T>> property)
        {
            Expression body = property.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }
            OnPropertyChanged(((MemberExpression)body).Member.Name);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the field and raises the change only if the value differs; returns whether it did.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
