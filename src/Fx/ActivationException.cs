/*
 * Exception carrying only a message, adding no data beyond Exception.
 */
using System;

namespace Dravadex.Fx
{
  internal class ActivationException : Exception
  {
    public ActivationException ( string message ) : base ( message )
    { }
  }
}
