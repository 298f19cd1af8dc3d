using System;
using System.Windows;

namespace Dravadex.Fx
{
  /// <summary>
  /// Attached properties that run an <see cref="Action{T}"/> when the named event of the element is
  /// raised, e.g. Event="Loaded" with Action="{Binding OnLoaded}".
  /// </summary>
  internal static class CommandBehavior
  {
    #region Event

    public static readonly DependencyProperty EventProperty =
        DependencyProperty.RegisterAttached("Event", typeof(string), typeof(CommandBehavior), new PropertyMetadata(null, OnChanged));

    public static string GetEvent(DependencyObject d)
    {
      return (string)d.GetValue(EventProperty);
    }

    public static void SetEvent(DependencyObject d, string value)
    {
      d.SetValue(EventProperty, value);
    }

    #endregion

    #region Action

    public static readonly DependencyProperty ActionProperty =
        DependencyProperty.RegisterAttached("Action", typeof(Action<object>), typeof(CommandBehavior), new PropertyMetadata(null, OnChanged));

    public static Action<object> GetAction(DependencyObject d)
    {
      return (Action<object>)d.GetValue(ActionProperty);
    }

    public static void SetAction(DependencyObject d, Action<object> value)
    {
      d.SetValue(ActionProperty, value);
    }

    #endregion

    /// <summary>
    /// The event is bound once, when the second of the two values is set; an action bound later in
    /// its place is picked up by the binding itself.
    /// </summary>
    private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (e.OldValue == null && GetEvent(d) != null && GetAction(d) != null)
      {
        new CommandBehaviorBinding().BindEvent(d, GetEvent(d));
      }
    }
  }
}
