/*
 * Declares the managed face of a native thumbnail control whose bodies are all extern. Creating
 * the class makes the COM object named by its GUID, and the runtime forwards each property
 * accessor, event and method to that object's dispatch interface by DispId. The class names the
 * event interface as its source, so Click and DblClick handlers attach through a connection point
 * rather than through managed fields. The class has no fields, so every read goes back to the
 * native control.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  /// <summary>
  /// The source-interface string is a list of interface names separated by null characters and
  /// ended by two of them; here it names one interface. TypeLibType marks the coclass as creatable
  /// and as a control. ClassInterface None means no extra class interface is generated, so callers
  /// reach members only through the interfaces listed on the class.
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
    /// Negative DispIds are the standard OLE stock property ids (BackColor, BorderStyle, Appearance
    /// and Enabled here). They must match the native control's ids, because calls are dispatched by
    /// number, not by name.
    /// </summary>
    [DispId(-501)]
    public virtual extern uint BackColor
    {
      [DispId(-501)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-501)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(-504)]
    public virtual extern short BorderStyle
    {
      [DispId(-504)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-504)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(-520)]
    public virtual extern short Appearance
    {
      [DispId(-520)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-520)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    /// <summary>
    /// DispId 0 is the value member, which matches DefaultMember, so a late-bound read or write of
    /// the object itself reaches this property. Strings cross as BSTRs in both directions.
    /// </summary>
    [DispId(0)]
    public virtual extern string DwgFileName
    {
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(1)]
    public virtual extern uint BitmapBackColor
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(2)]
    public virtual extern int StretchBltMode
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(3)]
    public virtual extern bool NoMagnify
    {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(4)]
    public virtual extern bool HasFocusRect
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(6)]
    public virtual extern string TooltipText
    {
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(7)]
    public virtual extern bool ShowTooltip
    {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(-514)]
    public virtual extern bool Enabled
    {
      [DispId(-514)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-514)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    /// <summary>
    /// Read-only: only a getter exists, and the result comes back as a COM interface pointer
    /// wrapped as object.
    /// </summary>
    [DispId(5)]
    public virtual extern object Picture
    {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Extern events: the runtime handles adding and removing a handler, and this class does not
    /// store it.
    /// </summary>
    public virtual extern event _DDwgThumbnailEvents_ClickEventHandler Click;

    public virtual extern event _DDwgThumbnailEvents_DblClickEventHandler DblClick;

    /// <summary>
    /// -550 and -552 are the standard Refresh and AboutBox method ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    [DispId(-550)]
    public virtual extern void Refresh();

    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    [DispId(-552)]
    public virtual extern void AboutBox();
  }
}
