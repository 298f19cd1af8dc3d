namespace Dravadex.Fx
{
}
