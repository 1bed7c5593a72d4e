/*
 * Bridges the control's COM connection point to managed events. The constructor only casts the
 * source to IConnectionPointContainer. The first handler added looks up the connection point for
 * the event interface and starts a list of sink helpers. Each add advises one new helper holding
 * that handler, and each remove unadvises the first helper whose delegate equals the handler, so
 * adding the same handler twice makes two connections that take two removes. When the last helper
 * goes, the connection point is released and both fields are cleared, so a later add starts over
 * with Init.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using DWGTHUMBNAILLib;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

#nullable disable
namespace DwgThumbnailEvents
{
  internal sealed partial class DwgThumbnailEventSource : 
    _DDwgThumbnailEvents_Event,
    IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// The cast throws when the source does not implement IConnectionPointContainer; no connection
    /// is made until a handler is added.
    /// </summary>
    public DwgThumbnailEventSource(object source) => this.m_ConnectionPointContainer = (IConnectionPointContainer) source;

    private void Init()
    {
      Guid guid = typeof (_DDwgThumbnailEvents).GUID;
      // A failing HRESULT from FindConnectionPoint surfaces as an exception before the list is
      // created.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out this.m_ConnectionPoint);
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public event _DDwgThumbnailEvents_ClickEventHandler Click
    {
      add
      {
        // Both events lock this same object, so adds and removes of either event are serialized
        // over the shared list.
        Monitor.Enter(this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _DDwgThumbnailEvents_SinkHelper sinkHelper = new _DDwgThumbnailEvents_SinkHelper();
          // Advise runs before the delegate is assigned, so an event fired in between reaches a
          // null delegate and the helper drops it.
          this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
          sinkHelper.m_ClickDelegate = value;
          this.m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          // count is the size before removal; below, it decides whether this was the last helper.
          int count = this.m_aEventSinkHelpers.Count;
          int index = 0;
          if (0 >= count)
            return;
          do
          {
            _DDwgThumbnailEvents_SinkHelper eventsSinkHelper = (_DDwgThumbnailEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (eventsSinkHelper.m_ClickDelegate != null && eventsSinkHelper.m_ClickDelegate.Equals(value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventsSinkHelper.m_dwCookie);
              // With two helpers, removing one sees count 2 and keeps the connection point;
              // removing the other then sees count 1 and releases it.
              if (count <= 1)
              {
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
              }
              break;
            }
          }
          while (++index < count);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// Mirrors Click but matches on the double-click delegate; both events share the one helper
    /// list.
    /// </summary>
    public event _DDwgThumbnailEvents_DblClickEventHandler DblClick
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _DDwgThumbnailEvents_SinkHelper sinkHelper = new _DDwgThumbnailEvents_SinkHelper();
          this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
          sinkHelper.m_DblClickDelegate = value;
          this.m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          int index = 0;
          if (0 >= count)
            return;
          do
          {
            _DDwgThumbnailEvents_SinkHelper eventsSinkHelper = (_DDwgThumbnailEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (eventsSinkHelper.m_DblClickDelegate != null && eventsSinkHelper.m_DblClickDelegate.Equals(value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
              }
              break;
            }
          }
          while (++index < count);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }

    public void Dispose()
    {
      // Invoking Object.Finalize through reflection dispatches virtually, so the type's own
      // finalizer runs now; SuppressFinalize then stops the collector from running it again.
      typeof (object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }
}
