/*
 * Button that stores three drawing brushes and an untyped State value as dependency properties, so
 * styles, templates and bindings can set or read them. It adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Dravadex.UserControls
{
  public class ImageButton : Button
  {
    /// <summary>
    /// Each property defaults to null until set. The registered name must match the wrapper's name,
    /// because XAML and bindings call GetValue and SetValue directly and bypass the wrappers.
    /// </summary>
    public static readonly DependencyProperty NormalImageProperty =
        DependencyProperty.Register ( "NormalImage", typeof ( DrawingBrush ), typeof ( ImageButton ), new PropertyMetadata ( null ) );

    public static readonly DependencyProperty PressedImageProperty =
        DependencyProperty.Register ( "PressedImage", typeof ( DrawingBrush ), typeof ( ImageButton ), new PropertyMetadata ( null ) );

    public static readonly DependencyProperty DisabledImageProperty =
        DependencyProperty.Register ( "DisabledImage", typeof ( DrawingBrush ), typeof ( ImageButton ), new PropertyMetadata ( null ) );

    /// <summary>
    /// Typed as object, so any value, including null, is accepted without conversion.
    /// </summary>
    public static readonly DependencyProperty StateProperty =
        DependencyProperty.Register("State", typeof(object), typeof(ImageButton), new PropertyMetadata(null));
    #region Properties

    public DrawingBrush NormalImage
    {
      get { return ( DrawingBrush ) GetValue ( NormalImageProperty ); }
      set { SetValue ( NormalImageProperty, value ); }
    }

    public DrawingBrush PressedImage
    {
      get { return ( DrawingBrush ) GetValue ( PressedImageProperty ); }
      set { SetValue ( PressedImageProperty, value ); }
    }

    public DrawingBrush DisabledImage
    {
      get { return ( DrawingBrush ) GetValue ( DisabledImageProperty ); }
      set { SetValue ( DisabledImageProperty, value ); }
    }

    public object State
    {
      get { return GetValue ( StateProperty ); }
      set { SetValue ( StateProperty, value ); }
    }
    #endregion // Properties
  }
}
