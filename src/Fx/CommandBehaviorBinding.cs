using System;
using System.Windows;

namespace Dravadex.Fx
{
  /// <summary>
  /// Hooks one event of its owner and runs the owner's <see cref="CommandBehavior"/> action each
  /// time the event is raised.
  /// </summary>
  internal sealed class CommandBehaviorBinding : BehaviorBinding
  {
    #region Fields

    private readonly IExecutionStrategy strategy;

    #endregion

    #region Constructors

    public CommandBehaviorBinding()
    {
      strategy = new ActionExecutionStrategy { Behavior = this };
    }

    #endregion

    #region Properties

    /// <summary>
    /// The object whose event is bound.
    /// </summary>
    public DependencyObject Owner { get; private set; }

    /// <summary>
    /// Read from the owner on every run, so a later change of the attached Action is used at once.
    /// </summary>
    public Action<object> Action
    {
      get { return CommandBehavior.GetAction(Owner); }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a handler for the named event of the owner.
    /// </summary>
    public void BindEvent(DependencyObject owner, string eventName)
    {
      Owner = owner;
      var eventInfo = owner.GetType().GetEvent(eventName);
      var handler = EventHandlerGenerator.CreateDelegate(eventInfo.EventHandlerType, typeof(CommandBehaviorBinding).GetMethod("Execute"), this);
      eventInfo.AddEventHandler(owner, handler);
    }

    /// <summary>
    /// Called by the generated handler with the event's arguments (slot 0 stays null) and this
    /// binding; the arguments are the action's parameter. The return value is discarded.
    /// </summary>
    public static object Execute(object[] parameters, CommandBehaviorBinding binding)
    {
      binding.strategy.Execute(parameters);
      return null;
    }

    #endregion
  }
}
