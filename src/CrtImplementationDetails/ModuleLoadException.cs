/*
 * Serializable exception for a C++ module that fails to load; its constructors forward to
 * System.Exception, and Nested holds ready-made text describing a second exception raised after
 * the primary failure.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
[Serializable]
internal class ModuleLoadException : System.Exception
{
    public const String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    public ModuleLoadException(String message, System.Exception innerException) : base(message, innerException)
    {
    }

    public ModuleLoadException(String message) : base(message)
    {
    }
}
}
