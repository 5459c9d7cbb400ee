// Stand-in for the Boo.Lang library, which src/ only imports and NuGet does not serve.
namespace Boo.Lang { }
