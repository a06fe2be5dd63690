// Stand-in for the Boo language runtime (Boo.Lang), as the scripts call it.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + with a string operand: concatenation.</summary>
		public static string op_Addition(object lhs, string rhs) => lhs + rhs;
	}
}
