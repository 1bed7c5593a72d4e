/*
 * Describes the control's dispatch interface: the properties and methods a client can call, each
 * tagged with the DispId under which IDispatch looks it up. Because the interface is
 * IDispatch-only, a call invokes that number on the object. A DispId that disagrees with the
 * native type library therefore reaches the wrong member or fails. The GUID is the interface id
 * queried when the object is cast to this type. The FHidden flag keeps the interface out of type
 * browsers, while the coclass exposes the same members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
  [Guid("6307A291-67B8-11D0-8744-0000C06B6F77")]
  [DefaultMember("DwgFileName")]
  public interface _DDwgThumbnail
  {
    // Properties come first, each get before its set, then the methods: the order of the
    // interface's slots.
    [DispId(-501)]
    uint BackColor
    {
      [DispId(-501)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-501)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(-504)]
    short BorderStyle
    {
      [DispId(-504)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-504)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(-520)]
    short Appearance
    {
      [DispId(-520)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-520)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    /// <summary>
    /// DispId 0 makes this the value member named in DefaultMember; the BSTR marshaling applies to
    /// both get and set.
    /// </summary>
    [DispId(0)]
    string DwgFileName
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

    /// <summary>
    /// Ids 1 to 7 are the control's own custom ids, kept apart from the negative stock ids above; 5
    /// belongs to Picture, which sits later in the list.
    /// </summary>
    [DispId(1)]
    uint BitmapBackColor
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    /// <summary>
    /// Kept as a plain int; the values the native side accepts are not checked here.
    /// </summary>
    [DispId(2)]
    int StretchBltMode
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(3)]
    bool NoMagnify
    {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(4)]
    bool HasFocusRect
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(6)]
    string TooltipText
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
    bool ShowTooltip
    {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    [DispId(-514)]
    bool Enabled
    {
      [DispId(-514)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      get;
      [DispId(-514)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      set;
    }

    /// <summary>
    /// Get only, so assigning Picture through this interface does not compile; the value arrives as
    /// an interface pointer.
    /// </summary>
    [DispId(5)]
    object Picture
    {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Stock method ids -550 and -552; both take and return nothing, and the native control does
    /// the work.
    /// </summary>
    [DispId(-550)]
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    void Refresh();

    [DispId(-552)]
    [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
    void AboutBox();
  }
}
