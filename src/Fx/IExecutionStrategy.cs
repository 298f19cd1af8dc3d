namespace Dravadex.Fx
{
  /// <summary>
  /// Runs what a <see cref="CommandBehaviorBinding"/> is bound to.
  /// </summary>
  internal interface IExecutionStrategy
  {
    /// <summary>
    /// The behavior binding.
    /// </summary>
    CommandBehaviorBinding Behavior { get; set; }

    /// <summary>
    /// Executes with the given parameter.
    /// </summary>
    void Execute(object parameter);
  }
}
