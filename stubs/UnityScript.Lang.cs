// Stand-in for the UnityScript.Lang runtime library, which no registry serves: only what src/ calls.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// Truncates toward zero: 202.5 gives 202.
		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}
