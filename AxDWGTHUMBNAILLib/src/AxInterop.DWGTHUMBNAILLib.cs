/*
 * Hosts a COM ActiveX control in Windows Forms by deriving from AxHost and forwarding each
 * property and method to the COM interface stored in ocx. AxHost fills ocx through
 * AttachInterfaces, and most members throw InvalidActiveXStateException until it is set. Events
 * travel the other way: CreateSink connects an AxDwgThumbnailEventMulticaster to the control's
 * event interface, the COM object calls its Click or DblClick, and those call RaiseClick or
 * RaiseDblClick to invoke managed handlers. DetachSink later breaks that connection through the
 * stored cookie. StringDecoder turns Base64 literals into the strings passed to AxHost and to the
 * exceptions.
 */
using System;
using System.Text;

/// <summary>
/// Shared by every member below that needs a literal string; it keeps no state.
/// </summary>
internal class StringDecoder
{
    /// <summary>
    /// Base64 text is turned into bytes, and each pair of bytes is read as one UTF-16 little-endian
    /// character, so bytes 0x41 0x00 give "A". Convert.FromBase64String throws FormatException for
    /// malformed input and ArgumentNullException for null.
    /// </summary>
    internal static string DecodeBase64Unicode(string value)
    {
        byte[] bytes = Convert.FromBase64String(value);
        return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }
}

namespace AxDWGTHUMBNAILLib
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Security.Permissions;

    /// <summary>
    /// DefaultProperty marks DwgFileName as the property the designer selects first, and
    /// ClsidAttribute records the COM class this wrapper is bound to.
    /// </summary>
    [DefaultProperty("DwgFileName")]
    [DesignTimeVisible(true)]
    [ClsidAttribute("{4d318a33-5a8e-11d0-873f-0000c06b6f77}")]
    public class AxDwgThumbnail : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; every forwarding member checks it before touching
        /// the COM object.
        /// </summary>
        private DWGTHUMBNAILLib._DDwgThumbnail ocx;
        /// <summary>
        /// The event sink handed to the COM connection point; it must stay referenced while
        /// connected so events keep arriving.
        /// </summary>
        private AxDwgThumbnailEventMulticaster eventMulticaster;
        /// <summary>
        /// Returned when the sink connects, and used by DetachSink to disconnect it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Delegate chains behind ClickEvent and DblClick; they are null while no handler is
        /// attached.
        /// </summary>
        private EventHandler ClickHandler;
        private EventHandler DblClickHandler;

        /// <summary>
        /// AxHost's string constructor takes the class id of the control to create, supplied here
        /// as decoded text.
        /// </summary>
        public AxDwgThumbnail() 
            : base(StringDecoder.DecodeBase64Unicode("ewA0AGQAMwAxADgAYQAzADMALQA1AGEAOABlAC0AMQAxAGQAMAAtADgANwAzAGYALQAwADAAMAAwAGMAMAA2AGIANgBmADcANwB9AA=="))
        {
            // Lets AxHost show the control's about box by calling the AboutBox method below.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        static AxDwgThumbnail() 
        {
        }

        /// <summary>
        /// DispId -501 is the standard OLE dispatch id for back color, and ComAliasName shows that
        /// the COM side carries it as an unsigned 32-bit OLE color.
        /// </summary>
        [
        ComAliasName("System.UInt32"),
        DispId(-501),        
        Browsable(true),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override Color BackColor 
        {
            get
            {
                // The COM value is read only once the control exists and AxHost considers its
                // properties valid; otherwise the managed value set on the base control is
                // returned.
                if (ocx != null && PropsValid())
                {
                    return AxHost.GetColorFromOleColor(ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // The base control is updated first, so the value is kept even when the COM object
                // is not yet attached; the OLE conversion stores red, for example, as 0x000000FF
                // because OLE colors are laid out as 0x00BBGGRR.
                base.BackColor = value;
                if (ocx != null)
                {
                    ocx.BackColor = AxHost.GetOleColorFromColor(value);
                }

            }
        }

        [
        DispId(-504),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual short BorderStyle
        {
            get
            {
                // Unlike BackColor and Enabled, this property has no fallback, so reading or
                // writing it before the control is attached throws instead of returning a default.
                if (ocx == null)
                {
                    // The decoded text becomes the member name the exception reports, together
                    // with whether a get or a set failed.
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("QgBvAHIAZABlAHIAUwB0AHkAbABlAA=="), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderStyle;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("QgBvAHIAZABlAHIAUwB0AHkAbABlAA=="), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle=value;
            }

        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(-520)        
        ]
        public virtual short Appearance
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("QQBwAHAAZQBhAHIAYQBuAGMAZQA="), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Appearance;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("QQBwAHAAZQBhAHIAYQBuAGMAZQA="), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Appearance=value;
            }

        }

        /// <summary>
        /// DispId 0 is the COM default-value id, so clients that use the control's value without
        /// naming a property reach this one.
        /// </summary>
        [
        DispId(0),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual string DwgFileName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("RAB3AGcARgBpAGwAZQBOAGEAbQBlAA=="), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DwgFileName;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("RAB3AGcARgBpAGwAZQBOAGEAbQBlAA=="), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DwgFileName=value;
            }

        }

        /// <summary>
        /// Colors are converted in both directions, from an OLE color to a Color when read and back
        /// when written, because the COM side holds an unsigned 32-bit value.
        /// </summary>
        [
        DispId(1),        
        ComAliasName("System.UInt32"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual Color BitmapBackColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("QgBpAHQAbQBhAHAAQgBhAGMAawBDAG8AbABvAHIA"), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(ocx.BitmapBackColor);
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("QgBpAHQAbQBhAHAAQgBhAGMAawBDAG8AbABvAHIA"), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BitmapBackColor=AxHost.GetOleColorFromColor(value);
            }

        }

        [
        DispId(2),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual int StretchBltMode
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("UwB0AHIAZQB0AGMAaABCAGwAdABNAG8AZABlAA=="), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StretchBltMode;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("UwB0AHIAZQB0AGMAaABCAGwAdABNAG8AZABlAA=="), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.StretchBltMode=value;
            }

        }

        [
        DispId(3),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool NoMagnify
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("TgBvAE0AYQBnAG4AaQBmAHkA"), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.NoMagnify;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("TgBvAE0AYQBnAG4AaQBmAHkA"), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.NoMagnify=value;
            }

        }

        [
        DispId(4),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool HasFocusRect
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("SABhAHMARgBvAGMAdQBzAFIAZQBjAHQA"), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HasFocusRect;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("SABhAHMARgBvAGMAdQBzAFIAZQBjAHQA"), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HasFocusRect=value;
            }

        }

        [
        DispId(6),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual string TooltipText
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("VABvAG8AbAB0AGkAcABUAGUAeAB0AA=="), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TooltipText;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("VABvAG8AbAB0AGkAcABUAGUAeAB0AA=="), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TooltipText=value;
            }

        }

        [
        DispId(7),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool ShowTooltip
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("UwBoAG8AdwBUAG8AbwBsAHQAaQBwAA=="), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowTooltip;
            }

            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("UwBoAG8AdwBUAG8AbwBsAHQAaQBwAA=="), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowTooltip=value;
            }

        }

        /// <summary>
        /// This follows the same pattern as BackColor: it falls back to base.Enabled when the COM
        /// object is missing or its properties are not valid, and the setter always updates the
        /// base control first.
        /// </summary>
        [
        DispId(-514),        
        Browsable(true),        
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override bool Enabled 
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return ocx.Enabled;
                }
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                if (ocx != null)
                {
                    ocx.Enabled = value;
                }

            }
        }

        /// <summary>
        /// Read-only; the COM picture object is converted to a managed Image by
        /// AxHost.GetPictureFromIPicture on every read.
        /// </summary>
        [
        ComAliasName("stdole.StdPicture"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(5)        
        ]
        public virtual Image Picture
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("UABpAGMAdAB1AHIAZQA="), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetPictureFromIPicture(ocx.Picture);
            }
        }

        /// <summary>
        /// The Synchronized accessors lock on this instance, so concurrent subscribe and
        /// unsubscribe calls cannot lose a handler while the delegate chain is being combined.
        /// </summary>
        public event System.EventHandler ClickEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ClickHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ClickHandler -= value;
            }
        }

        public event System.EventHandler DblClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                DblClickHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                DblClickHandler -= value;
            }
        }

        /// <summary>
        /// 'new' hides Control.Refresh, so calls made through this type go to the COM control's
        /// Refresh and not to the managed repaint.
        /// </summary>
        public new virtual void Refresh()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("UgBlAGYAcgBlAHMAaAA="), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }

        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringDecoder.DecodeBase64Unicode("QQBiAG8AdQB0AEIAbwB4AA=="), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Any exception is caught and dropped, so a control whose event interface cannot connect
        /// still works, but raises no Click or DblClick and may leave cookie null.
        /// </summary>
        protected override void CreateSink()
        {
            // Create a new instance of our event multicaster
            //
            try 
            {
                eventMulticaster = new AxDWGTHUMBNAILLib.AxDwgThumbnailEventMulticaster(this);
                // Subscribes the multicaster to the COM object's _DDwgThumbnailEvents connection
                // point; this needs ocx to be set already.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(DWGTHUMBNAILLib._DDwgThumbnailEvents));
            }
            catch(Exception ) 
            {
            }
        }

        /// <summary>
        /// If CreateSink failed, cookie can be null here; the exception from Disconnect is then
        /// absorbed by the catch.
        /// </summary>
        protected override void DetachSink()
        {
            try 
            {
                cookie.Disconnect();
            }
            catch (Exception ) 
            {
            }
        }

        /// <summary>
        /// A failed cast leaves ocx null, which turns later property or method calls into
        /// InvalidActiveXStateException instead of a crash here.
        /// </summary>
        protected override void AttachInterfaces() 
        {
            try 
            {
                this.ocx = (DWGTHUMBNAILLib._DDwgThumbnail) this.GetOcx();
            }
            catch(Exception ) 
            {
            }
        }

        /// <summary>
        /// Invoked from the multicaster when the COM object reports a click; the null check skips
        /// the call when no handler is subscribed.
        /// </summary>
        internal void RaiseClick(object sender, System.EventArgs e)
        {
            if (ClickHandler != null)
            {
                ClickHandler(sender, e);
            }
        }

        internal void RaiseDblClick(object sender, System.EventArgs e)
        {
           if (DblClickHandler != null)
           {
              DblClickHandler(sender, e);
           }
        }
    }

    /// <summary>
    /// ClassInterface None exposes only the implemented event interface to COM, which is what the
    /// connection point expects from a sink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDwgThumbnailEventMulticaster : DWGTHUMBNAILLib._DDwgThumbnailEvents
    {        
        private AxDwgThumbnail parent;

        public AxDwgThumbnailEventMulticaster(AxDwgThumbnail parent)
        {
            this.parent = parent;
        }
        static AxDwgThumbnailEventMulticaster() 
        {
        }

        /// <summary>
        /// A fresh EventArgs is made for each notification, and the wrapper control, not the COM
        /// object, is passed as sender, so handlers see the Windows Forms control; DblClick below
        /// follows the same route.
        /// </summary>
        public virtual void Click() 
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseClick(parent, e);
        }

        public virtual void DblClick() 
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseDblClick(parent, e);
        }
    }
}
