using System.Windows;

namespace Dravadex.Fx
{
  ///<summary>
  ///  Component that wires up the behaviors present and allows dynamic modification of behaviors.
  ///</summary>
  internal sealed class BehaviorBindingCollection : FreezableCollection<BehaviorBinding>
  {
    #region Properties

    ///<summary>
    ///  The framework element that owns this collection.
    ///</summary>
    public DependencyObject Owner { get; set; }

    #endregion // Properties
  }
}
