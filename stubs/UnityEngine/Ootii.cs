// Stands in for ootii's message dispatcher (com.ootii.Messages): the game only imports the namespace.
namespace com.ootii.Messages
{
    public static class NamespaceAnchor
    {
    }
}
