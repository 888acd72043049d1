// Stand-in for the Boo.Lang.Runtime library, which no registry serves: only what src/ calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// A boolean is itself; any other value is true unless it is null.
		public static bool ToBool(object value)
		{
			return value is bool ? (bool)value : value != null;
		}
	}
}
