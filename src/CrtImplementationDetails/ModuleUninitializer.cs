/*
 * Process-wide singleton stack of callbacks to run when the current AppDomain unloads or the
 * process exits. The static constructor builds the single instance, whose constructor hooks
 * SingletonDomainUnload to both events. AddHandler pushes handlers under a shared static lock, and
 * the unload routine walks the stack under that same lock, calling each handler with the event's
 * sender and arguments. Since a Stack enumerates from the top, the last handler added runs first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace CrtImplementationDetails
{
internal class ModuleUninitializer : Stack
{
    /// <summary>
    /// The one instance, created by the static constructor before any member of the class is used.
    /// </summary>
    internal static ModuleUninitializer _ModuleUninitializer;

    [System.Security.SecurityCritical]
    static ModuleUninitializer()
    {
      _ModuleUninitializer = new ModuleUninitializer();
    }

    [System.Security.SecuritySafeCritical]
    private ModuleUninitializer()
    {
      EventHandler domainUnloadHandler = new EventHandler(this.SingletonDomainUnload);
      AppDomain.CurrentDomain.DomainUnload += domainUnloadHandler;
      AppDomain.CurrentDomain.ProcessExit += domainUnloadHandler;
    }

    static object @lock = new object();

    [System.Security.SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        Monitor.Enter(@lock, ref lockTaken);

        // Prepares the delegate in advance so it can later run inside a constrained execution
        // region during unload.
        RuntimeHelpers.PrepareDelegate(handler);
        this.Push(handler);
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(@lock);
      }
    }

    [PrePrepareMethod]
    [System.Security.SecurityCritical]
    private void SingletonDomainUnload(object source, EventArgs arguments)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        Monitor.Enter(@lock, ref lockTaken);

        IEnumerator enumerator = this.GetEnumerator();
        try
        {
          // An exception thrown by one handler ends the loop and skips the handlers below it, but
          // the finally blocks still dispose the enumerator and release the lock.
          while (enumerator.MoveNext())
            ((EventHandler)enumerator.Current).Invoke(source, arguments);
        }
        finally
        {
          IDisposable disposable = enumerator as IDisposable;
          if (disposable != null)
            disposable.Dispose();
        }
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(@lock);
      }
    }
}
}
