/*
 * Assembly-level attribute allowed multiple times; the namespace string passed in is discarded.
 */
using System;

namespace vc.cppcli.attributes.av
{
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  internal class CppInlineNamespaceAttribute : Attribute
  {
    public CppInlineNamespaceAttribute(string ns)
    {
    }
  }
}
