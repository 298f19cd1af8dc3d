namespace Dravadex.Model
{
    internal enum SessionState
    {
        Ready,
        Started,
        Paused
    }
}
