// Stands in for the Boo runtime that UnityScript scripts compile against: only the string
// concatenation they call, and UnityScript.Lang, which they name and do not use.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang { }
