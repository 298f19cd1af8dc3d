using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Dravadex.Fx
{
    /// <summary>
    /// Provides default implementation of observable object.
    /// </summary>
    internal abstract class ObservableObject : INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Event that is raised whenever <see cref="PropertyChanged"/> delegate is invoked.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Protected Methods

        /// <summary>
        ///   Sets the specified field on the object.
        ///   Changes are only done when the new field value is different from the current value.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="field">The property that is being set.</param>
        /// <param name="value">The new value.</param>
        /// <param name="property">The expression that represents the property.</param>
        /// <example>
        /// The following example demonstrates a <see cref="INotifyPropertyChanged"/> property with its setter implementation.
        ///   <code>
        ///     public string Address
        ///     {
        ///         get
        ///         {
        ///             return _address;
        ///         }
        ///
        ///         set
        ///         {
        ///             this.SetAndNotify(ref _address, value, () => this.Address);
        ///         }
        ///     }
        ///   </code>
        /// </example>
        protected virtual void SetAndNotify<T> (ref T field, T value, Expression<System.Func<T>> property)
        {
            // Only the very same reference skips the update. Equal but distinct instances still
            // assign and notify, and value types are boxed separately, so they always count as
            // changed.
            if (!ReferenceEquals (field, value))
            {
                field = value;
                OnPropertyChanged (property);
            }
        }

        protected virtual void OnPropertyChanged<T> (Expression<System.Func<T>> changedProperty)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // The lambda body must be a plain member access such as () => this.Name. Any other
                // expression throws InvalidCastException here.
                string memberName = ((MemberExpression) changedProperty.Body).Member.Name;
                handler (this, new PropertyChangedEventArgs (memberName));
            }
        }

        #endregion
    }
}
