/*
 * Reports two failures at once, the primary one as InnerException and a later one as
 * NestedException. The streaming constructor and GetObjectData read and write the extra exception
 * under the same "NestedException" key, so the two must change together. ToString prints both
 * traces between labelled start and end markers, so neither exception hides the other.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
  // Class Summary: It retains identical state to the ModuleLoadException object.  Its sole purpose is to hold the nested inner exception.

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // The key and type here must match what GetObjectData writes, or deserialization of the
      // nested exception fails.
      NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
      GC.KeepAlive(this);
    }

    [System.Security.SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // Base data is written first, then the nested exception, mirroring the order the streaming
      // constructor reads them.
      info.AddValue("NestedException", NestedException, typeof(System.Exception));
      GC.KeepAlive(this);
    }

    public System.Exception NestedException { get; set; }

    public override string ToString()
    {
      string inner;
      if (InnerException != null)
        inner = InnerException.ToString();
      else
        inner = String.Empty;
      string nested;
      if (NestedException != null)
        nested = NestedException.ToString();
      else
        nested = String.Empty;
      // A missing inner, nested or message value becomes an empty string, so all four slots of
      // formatString are filled; slot {0} is the runtime type, so subclasses print their own name.
      var args = new object[] { GetType(), (Message != null ? Message : String.Empty), inner, nested };
      String result = String.Format(formatString, args);
      GC.KeepAlive(this);
      return result;
    }

    public ModuleLoadExceptionHandlerException(String message, System.Exception innerException, System.Exception nestedException)
      : base(message, innerException)
    {
      NestedException = nestedException;
    }

    /// <summary>
    /// Slot 1 is the message, slot 2 the primary trace and slot 3 the nested trace, each framed by
    /// marker lines.
    /// </summary>
    private const String formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
}
}
