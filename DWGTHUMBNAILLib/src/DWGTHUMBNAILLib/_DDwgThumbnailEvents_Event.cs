using System.Runtime.InteropServices;
using DwgThumbnailEvents;

#nullable disable
namespace DWGTHUMBNAILLib
{
  /// <summary>
  /// The control's events as .NET events. The runtime reads ComEventInterface to learn that
  /// _DDwgThumbnailEvents is the source interface and DwgThumbnailEventSource the provider it
  /// creates with the control's object.
  /// </summary>
  [ComEventInterface(typeof (_DDwgThumbnailEvents), typeof (DwgThumbnailEventSource))]
  [ComVisible(false)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface _DDwgThumbnailEvents_Event
  {
    event _DDwgThumbnailEvents_ClickEventHandler Click;

    event _DDwgThumbnailEvents_DblClickEventHandler DblClick;
  }
}
