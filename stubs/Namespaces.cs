// Stand-in: empty declarations of the namespaces Microsoft.VisualC (a .NET Framework assembly that
// .NET lacks) and std (declared only by files of the native layer, which stay out of the build), so
// that the first commit's `using Microsoft.VisualC;` and `using std;` lines compile as they are.
namespace Microsoft.VisualC
{
}

namespace std
{
}
