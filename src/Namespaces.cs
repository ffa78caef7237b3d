// Namespaces that the game's files import and whose types live elsewhere or nowhere.
namespace NM
{
}

namespace Config
{
}

namespace Il2CppScriptableObject
{
}

namespace LorraVia.ADInformation
{
}
