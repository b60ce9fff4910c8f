/*
 * Resolves a metadata method token, carried in a function-pointer value, to that method's native
 * entry point in this module.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> GetFunctionPointerFromToken(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)Module1.GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
	}
}
