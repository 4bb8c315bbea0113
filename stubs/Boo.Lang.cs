// Stand-in for Boo's runtime (Boo.Lang.dll, not served by NuGet): the one helper that the decompiled
// countDowno calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's "+" with a string on the left: the string joined with the value.</summary>
		public static object op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
