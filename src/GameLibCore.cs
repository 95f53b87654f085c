// The callers import these namespaces but use none of their types.
namespace GameLib.Core
{
}

namespace ConfigDB
{
}

namespace SelleNex.Proto
{
}
