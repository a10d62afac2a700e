// Stand-in for Boo's runtime (Boo.Lang), which no registry serves: only the string concatenation
// that ObjectsInitializer_HA calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) {
			return lhs + rhs;
		}
	}
}
