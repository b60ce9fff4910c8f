/*
 * Declares three opaque 8-byte structs standing for native objects. Managed code only holds
 * pointers to them. Each struct's static ReleaseNative passes the pointer to its own Module1 free
 * function, so the pointer's type decides which release call is made.
 */
using System.Runtime.InteropServices;

/// <summary>Internal</summary>
[StructLayout ( LayoutKind.Sequential, Size =8 )]
internal unsafe struct NativeBlock
{
  #region 00000000 struct layout
  #region 00000000 byte padding[8];
  /// <summary>
  /// The private long only fixes the size at 8 bytes and is never read here.
  /// </summary>
  private long pad0;				//	size 8 offset 0
  #endregion
  #endregion
  public static unsafe void ReleaseNative ( NativeBlock* block ) {               Module1.FreeNativeBlock(block); }
}
/// <summary>Internal</summary>
[StructLayout ( LayoutKind.Sequential, Size =8 )]
internal unsafe struct NativeHandle2
{
  #region 00000000 struct layout
  #region 00000000 byte padding[8];
  private long pad0;				//	size 8 offset 0
  #endregion
  #endregion
  /// <summary>
  /// A NativeHandle2 must be released here, not through NativeBlock or NativeRef, since each goes
  /// to a different free function.
  /// </summary>
  public static unsafe void ReleaseNative ( NativeHandle2* handle ) {               Module1.FreeIndexStatusHandle(handle); }
}

/// <summary>Internal</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeRef
{
    #region 00000000 struct layout
    #region 00000000 byte padding[8];
    private long pad0;				//	size 8 offset 0
    #endregion
    #endregion
    public static unsafe void ReleaseNative ( NativeRef* reference ) { Module1.FreeNativeRef(reference); }
}
