namespace Dravadex.Model
{
    internal enum DisplayUnits
    {
        Metric,
        Imperial
    }
}
