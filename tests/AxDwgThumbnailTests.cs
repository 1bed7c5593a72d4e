/*
 * Checks the AxDwgThumbnail wrapper while no ActiveX control is attached. Members that reach the
 * control throw AxHost.InvalidActiveXStateException, whose text names the access kind and member.
 * BackColor and Enabled instead keep working through the Windows Forms control. The event
 * multicaster raises the wrapper's events with the wrapper as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxDWGTHUMBNAILLib;
using Xunit;

public class AxDwgThumbnailTests
{
  [Fact]
  public void WithNoControlAttachedMembersThrowNamingThemselves()
  {
    // Under Mono the AxHost never creates the control, so ocx stays null.
    using (var ax = new AxDwgThumbnail())
    {
      // Each case pairs the expected exception text, "PropertyGet:" or "PropertySet:" plus the
      // member name, with an action touching that member.
      var cases = new (string, Action)[]
      {
        ("PropertyGet:BorderStyle", () => { var _ = ax.BorderStyle; }),
        ("PropertySet:BorderStyle", () => ax.BorderStyle = 1),
        ("PropertyGet:DwgFileName", () => { var _ = ax.DwgFileName; }),
        ("PropertySet:DwgFileName", () => ax.DwgFileName = "a.dwg"),
        ("PropertyGet:BitmapBackColor", () => { var _ = ax.BitmapBackColor; }),
        ("PropertySet:BitmapBackColor", () => ax.BitmapBackColor = Color.Red),
        ("PropertyGet:NoMagnify", () => { var _ = ax.NoMagnify; }),
        ("PropertySet:NoMagnify", () => ax.NoMagnify = true),
        ("PropertyGet:HasFocusRect", () => { var _ = ax.HasFocusRect; }),
        ("PropertySet:HasFocusRect", () => ax.HasFocusRect = true),
        ("PropertyGet:StretchBltMode", () => { var _ = ax.StretchBltMode; }),
        ("PropertyGet:Picture", () => { var _ = ax.Picture; }),
      };
      // Assert.Throws returns the caught exception, so its ToString is compared with the expected
      // text.
      foreach (var (expected, act) in cases)
        Assert.Equal(expected, Assert.Throws<AxHost.InvalidActiveXStateException>(act).ToString());
    }
  }

  [Fact]
  public void WithNoControlAttachedBackColorAndEnabledAreTheFormsControls()
  {
    using (var ax = new AxDwgThumbnail())
    {
      // Neither assignment throws, although no control is attached.
      ax.BackColor = Color.Navy;
      ax.Enabled = false;
      Assert.Equal(Color.Navy, ax.BackColor);
      Assert.False(ax.Enabled);
    }
  }

  [Fact]
  public void MulticasterRaisesEachEventOnItsControl()
  {
    using (var ax = new AxDwgThumbnail())
    {
      // Handlers append letters, so the result also shows the order the events were raised in.
      var seen = "";
      ax.ClickEvent += (sender, e) => { Assert.Same(ax, sender); seen += "C"; };
      ax.DblClick += (sender, e) => { Assert.Same(ax, sender); seen += "D"; };
      var multicaster = new AxDwgThumbnailEventMulticaster(ax);
      multicaster.Click();
      Assert.Equal("C", seen);
      multicaster.DblClick();
      Assert.Equal("CD", seen);
    }
  }
}
