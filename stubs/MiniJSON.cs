// Stand-in for the MiniJSON library: BridgeTriger imports its namespace and calls nothing in it.
namespace MiniJSON
{
    internal static class Json { }
}
