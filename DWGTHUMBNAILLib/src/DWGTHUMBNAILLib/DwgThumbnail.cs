using System.Runtime.InteropServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  /// <summary>
  /// Coclass interface of the control: new DwgThumbnail() creates DwgThumbnailClass.
  /// </summary>
  [ComImport]
  [Guid("6307A291-67B8-11D0-8744-0000C06B6F77")]
  [CoClass(typeof (DwgThumbnailClass))]
  public interface DwgThumbnail : _DDwgThumbnail, _DDwgThumbnailEvents_Event
  {
  }
}
