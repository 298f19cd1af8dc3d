using System;
using System.Windows;

namespace Dravadex.Fx
{
  ///<summary>
  ///  Defines the <see cref="BehaviorBinding" />.
  ///</summary>
  internal abstract class BehaviorBinding : Freezable
  {
    #region Protected Methods

    ///<summary>
    ///  Creates a new instance of the binding.
    ///</summary>
    ///<returns></returns>
    protected override Freezable CreateInstanceCore ()
    {
      // Freezable cloning needs a fresh instance of the runtime type, so each derived binding
      // needs a public parameterless constructor.
      return (BehaviorBinding) Activator.CreateInstance ( GetType () );
    }

    #endregion // Protected Methods
  }
}
