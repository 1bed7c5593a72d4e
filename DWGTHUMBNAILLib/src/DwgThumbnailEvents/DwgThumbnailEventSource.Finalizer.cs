using System;
using System.Collections;
using System.Threading;
using DWGTHUMBNAILLib;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

#nullable disable
namespace DwgThumbnailEvents
{
  internal sealed partial class DwgThumbnailEventSource
  {
    /// <summary>
    /// The cleanup that Dispose runs: unadvises every sink still listed and releases the connection
    /// point, so no handler is reached afterwards.
    /// </summary>
    ~DwgThumbnailEventSource()
    {
      Monitor.Enter(this);
      try
      {
        // Null when nothing was added or the last handler was removed, which already released it.
        if (this.m_ConnectionPoint == null)
          return;
        foreach (_DDwgThumbnailEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
          this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
        Marshal.ReleaseComObject(this.m_ConnectionPoint);
        this.m_ConnectionPoint = null;
        this.m_aEventSinkHelpers = null;
      }
      catch (Exception)
      {
        // On the finalizer thread the control may already be gone; nothing is left to clean up.
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
  }
}
