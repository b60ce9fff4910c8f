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
      NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
      GC.KeepAlive(this);
    }

    [System.Security.SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      System.Exception nestedException = NestedException;
      info.AddValue("NestedException", (object)nestedException, typeof(System.Exception));
      GC.KeepAlive(this);
    }

    public System.Exception NestedException { get; set; }

    public override string ToString()
    {
      string text;
      if (InnerException != null)
        text = InnerException.ToString();
      else
        text = String.Empty;
      string text2;
      if (NestedException != null)
        text2 = NestedException.ToString();
      else
        text2 = String.Empty;
      var args = new object[] { GetType(), (Message != null ? Message : String.Empty), text, text2 };
      String result = String.Format(formatString, args);
      GC.KeepAlive(this);
      return result;
    }

    public ModuleLoadExceptionHandlerException(String message, System.Exception innerException, System.Exception nestedException)
      : base(message, innerException)
    {
      NestedException = nestedException;
    }

    private const String formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
}
}
