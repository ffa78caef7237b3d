/*
 * Static factory whose Create returns null whether mocked is true or false.
 */
using UnityEngine.Purchasing.Default;

namespace UnityEngine.Purchasing.Default
{
    public class Factory
    {
        public static IWindowsIAP Create(bool mocked)
        {
            return null;
        }
    }
}
