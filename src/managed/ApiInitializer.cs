/*
 * Loads the native engine during static initialization. Creating the instance already calls
 * LoadEngine; bOK is then reset and set from a second call.
 */
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

internal class ApiInitializer
{
	static ApiInitializer()
	{
		ApiInitializer.instance = new ApiInitializer();
		ApiInitializer.bOK = false;
		ApiInitializer.bOK = Module1.LoadEngine();
	}

	public ApiInitializer()
	{
		ApiInitializer.bOK = Module1.LoadEngine();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Loaded()
	{
		return ApiInitializer.bOK;
	}

	public static ApiInitializer instance;

	public static bool bOK;
}
