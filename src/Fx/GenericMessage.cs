namespace Dravadex.Fx
{
	/// <summary>
	/// Carries one typed payload. Sender and Target follow the MessageBase rules.
	/// </summary>
	internal class GenericMessage<T> : MessageBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericMessage{T}"/> class.
		/// </summary>
		/// <param name="content">The message content.</param>
		public GenericMessage ( T content )
		{
			// This overload leaves Sender and Target null.
			Content = content;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericMessage{T}"/> class.
		/// </summary>
		/// <param name="sender">The message's sender.</param>
		/// <param name="content">The message content.</param>
		public GenericMessage ( object sender, T content )
			: base ( sender )
		{
			Content = content;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericMessage{T}"/> class.
		/// </summary>
		/// <param name="sender">The message's sender.</param>
		/// <param name="target">The message's intended target. This parameter can
		/// be <see langword="null"/>.</param>
		/// <param name="content">The message content.</param>
		public GenericMessage ( object sender, object target, T content )
			: base ( sender, target )
		{
			// Content may be null or default(T); it is stored unchecked and only derived types can
			// replace it later.
			Content = content;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the message's content.
		/// </summary>
		public T Content { get ; protected set ; }
		#endregion
	}
}
