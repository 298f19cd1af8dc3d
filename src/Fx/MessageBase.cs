namespace Dravadex.Fx
{
  /// <summary>
  /// A base class for messages that provides weak references to the message 
  /// sender and optional target.
  /// </summary>
  internal class MessageBase
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageBase"/> class.
    /// </summary>
    public MessageBase ()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageBase"/> class.
    /// </summary>
    /// <param name="sender">The message's sender.</param>
    public MessageBase ( object sender )
    {
      // With the parameterless constructor, Sender and Target both stay null.
      Sender = sender;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageBase"/> class.
    /// </summary>
    /// <param name="sender">The message's sender.</param>
    /// <param name="target">The message's intended target. This parameter can
    /// be <see langword="null"/>.</param>
    public MessageBase ( object sender, object target )
      : this ( sender )
    {
      // Target may be null here, and nothing in this class checks it.
      Target = target;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the message's sender.
    /// </summary>
    public object Sender
    {
      get;
      // Protected setters mean only derived message types can change Sender or Target after
      // construction.
      protected set;
    }

    /// <summary>
    /// Gets or sets the message's intended target.
    /// </summary>
    public object Target
    {
      get;
      protected set;
    }
    #endregion
  }
}
