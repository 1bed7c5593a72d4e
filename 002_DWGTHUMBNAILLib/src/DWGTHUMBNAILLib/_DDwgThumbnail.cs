using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  /// <summary>
  /// Dispatch-only interface, so calls go through IDispatch by DISPID and those IDs must stay as
  /// given.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
  [Guid("6307A291-67B8-11D0-8744-0000C06B6F77")]
  [DefaultMember("DwgFileName")]
  public interface _DDwgThumbnail
  {
    /// <summary>
    /// Standard refresh DISPID, matching the class member.
    /// </summary>
    [DispId(-550)]
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    void Refresh();

    /// <summary>
    /// Standard about-box DISPID, matching the class member.
    /// </summary>
    [DispId(-552)]
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    void AboutBox();
  }
}
