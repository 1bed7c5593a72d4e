using System.Runtime.InteropServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  /// <summary>
  /// Handler of the control's DblClick event; the sink helper calls it with no arguments.
  /// </summary>
  [ComVisible(false)]
  public delegate void _DDwgThumbnailEvents_DblClickEventHandler();
}
