/*
 * Declares the outgoing dispatch interface that the control calls to raise Click and DblClick, on
 * the standard ids -600 and -601. Its GUID is the one used to find the connection point.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FDispatchable)]
  [Guid("6307A292-67B8-11D0-8744-0000C06B6F77")]
  public interface _DDwgThumbnailEvents
  {
    [DispId(-600)]
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    void Click();

    [DispId(-601)]
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    void DblClick();
  }
}
