namespace Dravadex.Fx
{
  /// <summary>
  /// Implementation of <see cref="IExecutionStrategy"/> that invokes a delegate.
  /// </summary>
  internal class ActionExecutionStrategy : IExecutionStrategy
  {
    #region Properties

    /// <summary>
    /// The behavior binding.
    /// </summary>
    public CommandBehaviorBinding Behavior { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Executes the action.
    /// </summary>
    public void Execute(object parameter)
    {
      // invoke the delegate
      Behavior.Action.Invoke(parameter);
    }

    #endregion
  }
}
