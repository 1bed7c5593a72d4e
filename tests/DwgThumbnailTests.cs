using System;
using System.Runtime.InteropServices;
using DWGTHUMBNAILLib;
using Xunit;

// The control here is the native stand-in in stubs/, found through LD_LIBRARY_PATH.
public class DwgThumbnailTests
{
  private const int ClickDispId = -600;
  private const int DblClickDispId = -601;

  [DllImport("ole32")]
  private static extern int StubRaiseEvent(IntPtr control, int dispId);

  private static void Raise(object control, int dispId)
  {
    IntPtr unknown = Marshal.GetIUnknownForObject(control);
    try
    {
      Marshal.ThrowExceptionForHR(StubRaiseEvent(unknown, dispId));
    }
    finally
    {
      Marshal.Release(unknown);
    }
  }

  // What the .NET runtime does when a handler is added to the control's events; Mono does not.
  private static _DDwgThumbnailEvents_Event EventsOf(DwgThumbnail control)
  {
    var attribute = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(
      typeof (_DDwgThumbnailEvents_Event), typeof (ComEventInterfaceAttribute));
    return (_DDwgThumbnailEvents_Event) Activator.CreateInstance(attribute.EventProvider, control);
  }

  [Fact]
  public void MembersSetOnTheControlReadBack()
  {
    DwgThumbnail thumbnail = new DwgThumbnail();
    Assert.True(Marshal.IsComObject(thumbnail));
    thumbnail.DwgFileName = "plans/ground floor.dwg";
    thumbnail.BackColor = 0x00336699;
    thumbnail.Appearance = 1;
    thumbnail.StretchBltMode = 4;
    thumbnail.NoMagnify = true;
    thumbnail.Refresh();
    Assert.Equal("plans/ground floor.dwg", thumbnail.DwgFileName);
    Assert.Equal(0x00336699u, thumbnail.BackColor);
    Assert.Equal((short) 1, thumbnail.Appearance);
    Assert.Equal(4, thumbnail.StretchBltMode);
    Assert.True(thumbnail.NoMagnify);
    Assert.False(thumbnail.HasFocusRect);
  }

  [Fact]
  public void EachHandlerIsReachedUntilRemovedAndTheConnectionPointIsFoundAnew()
  {
    DwgThumbnail thumbnail = new DwgThumbnail();
    var events = EventsOf(thumbnail);
    var seen = "";
    _DDwgThumbnailEvents_ClickEventHandler click = () => seen += "C";
    _DDwgThumbnailEvents_DblClickEventHandler dblClick = () => seen += "D";
    events.Click -= click; // before any handler is added: nothing to remove
    events.Click += click;
    events.DblClick += dblClick;
    Raise(thumbnail, ClickDispId);
    Assert.Equal("C", seen);
    Raise(thumbnail, DblClickDispId);
    Assert.Equal("CD", seen);

    events.Click -= click;
    Raise(thumbnail, ClickDispId);
    Assert.Equal("CD", seen);

    // The last handler: the connection point is released, and the next handler finds it again.
    events.DblClick -= dblClick;
    events.Click += click;
    Raise(thumbnail, ClickDispId);
    Raise(thumbnail, DblClickDispId);
    Assert.Equal("CDC", seen);
    // No sink may stay advised when the test's AppDomain unloads: Mono aborts then.
    events.Click -= click;
  }

  [Fact]
  public void DisposeLeavesNoHandlerReached()
  {
    DwgThumbnail thumbnail = new DwgThumbnail();
    var events = EventsOf(thumbnail);
    var seen = "";
    events.Click += () => seen += "C";
    events.DblClick += () => seen += "D";
    ((IDisposable) events).Dispose();
    Raise(thumbnail, ClickDispId);
    Raise(thumbnail, DblClickDispId);
    Assert.Equal("", seen);
  }
}
