using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  /// <summary>
  /// COM control class; its events are raised through the _DDwgThumbnailEvents source interface.
  /// </summary>
  [ComImport]
  [ComSourceInterfaces("DWGTHUMBNAILLib._DDwgThumbnailEvents\0\0")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
  [Guid("4D318A33-5A8E-11D0-873F-0000C06B6F77")]
  [DefaultMember("DwgFileName")]
  [ClassInterface(ClassInterfaceType.None)]
  public class DwgThumbnailClass : _DDwgThumbnail, _DDwgThumbnailEvents_Event, DwgThumbnail
  {
    /// <summary>
    /// Dispatched through the standard refresh DISPID, -550; asks the control to redraw its
    /// preview.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    [DispId(-550)]
    public virtual extern void Refresh();

    /// <summary>
    /// DISPID -552 is the standard about-box ID; the control shows its own dialog.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    [DispId(-552)]
    public virtual extern void AboutBox();
  }
}
