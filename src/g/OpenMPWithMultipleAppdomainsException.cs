using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace g
{
[Serializable]
internal class OpenMPWithMultipleAppdomainsException : System.Exception
{
    protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    public OpenMPWithMultipleAppdomainsException()
    {
    }
}
}
