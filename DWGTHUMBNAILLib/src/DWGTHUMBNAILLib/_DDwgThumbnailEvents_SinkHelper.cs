/*
 * Receives events from the control. One instance is advised on the connection point for each
 * handler, and each call on it forwards to the one delegate that was set, or does nothing when
 * that delegate is null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#nullable disable
namespace DWGTHUMBNAILLib
{
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _DDwgThumbnailEvents_SinkHelper : _DDwgThumbnailEvents
  {
    /// <summary>
    /// Cookie filled in by Advise and later passed to Unadvise to drop this connection.
    /// </summary>
    public int m_dwCookie;
    public _DDwgThumbnailEvents_ClickEventHandler m_ClickDelegate;
    public _DDwgThumbnailEvents_DblClickEventHandler m_DblClickDelegate;

    internal _DDwgThumbnailEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ClickDelegate = null;
      this.m_DblClickDelegate = null;
    }

    public void Click()
    {
      if (this.m_ClickDelegate == null)
        return;
      this.m_ClickDelegate();
    }

    public void DblClick()
    {
      if (this.m_DblClickDelegate == null)
        return;
      this.m_DblClickDelegate();
    }
  }
}
