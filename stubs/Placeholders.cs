// Placeholders for imported namespaces of which nothing is used: each exists so its `using` compiles.
namespace UnityEngine.AI { }
namespace UnityEngine.Serialization { }
namespace EasyMobile { }
namespace DanielLochner.Assets.SimpleScrollSnap { }
namespace Voodoo.Sauce.Internal { }
