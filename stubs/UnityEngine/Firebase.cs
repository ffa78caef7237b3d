// Stands in for Firebase Analytics (Firebase.Analytics): the game only imports the namespace.
namespace Firebase.Analytics
{
    public static class NamespaceAnchor
    {
    }
}
