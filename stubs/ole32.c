/* Stand-in, not the real thing: Windows' COM activation and the DWG thumbnail ActiveX control,
 * built into libole32.so so that Mono's calls to "ole32.dll" reach it through LD_LIBRARY_PATH.
 * The control renders previews of DWG drawings; this one draws nothing. It keeps each property as
 * it was set on that object, Picture gives no picture, Refresh and AboutBox do nothing visible.
 * Only what the interop assembly calls is here, in the vtable slots that Mono calls (see README).
 */
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { void **vtbl; } Unknown; /* any COM interface pointer */
typedef uint16_t *BSTR;                  /* UTF-16 text, its byte length in the 4 bytes before */

#define S_OK 0
#define E_NOTIMPL ((HRESULT) 0x80004001)
#define E_NOINTERFACE ((HRESULT) 0x80004002)
#define E_INVALIDARG ((HRESULT) 0x80070057)
#define REGDB_E_CLASSNOTREG ((HRESULT) 0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT) 0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT) 0x80040202)
#define QUERY(p, iid, out) ((HRESULT (*)(void *, const GUID *, void **)) ((Unknown *) (p))->vtbl[0])(p, iid, out)
#define RELEASE(p) ((uint32_t (*)(void *)) ((Unknown *) (p))->vtbl[2])(p)

static const GUID CLSID_DwgThumbnail = {0x4D318A33, 0x5A8E, 0x11D0, {0x87, 0x3F, 0, 0, 0xC0, 0x6B, 0x6F, 0x77}};
static const GUID IID_DDwgThumbnail = {0x6307A291, 0x67B8, 0x11D0, {0x87, 0x44, 0, 0, 0xC0, 0x6B, 0x6F, 0x77}};
static const GUID IID_DDwgThumbnailEvents = {0x6307A292, 0x67B8, 0x11D0, {0x87, 0x44, 0, 0, 0xC0, 0x6B, 0x6F, 0x77}};
static const GUID IID_IUnknown = {0, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 0x07}};

typedef struct { Unknown *events; uint32_t cookie; } Sink;

typedef struct {
  void **control_vtbl;   /* IUnknown, IDispatch, then _DDwgThumbnail's members */
  void **container_vtbl; /* IConnectionPointContainer, the same object */
  void **point_vtbl;     /* IConnectionPoint: an object of its own that lives as long as the control */
  uint32_t refs;
  uint32_t back_color, bitmap_back_color;
  int16_t border_style, appearance, no_magnify, has_focus_rect, show_tooltip, enabled;
  int32_t stretch_blt_mode;
  BSTR dwg_file_name, tooltip_text;
  Sink *sinks;
  int sink_count;
  uint32_t last_cookie;
} Control;

#define OF(p, face) ((Control *) ((char *) (p) - offsetof(Control, face)))

static int same(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static BSTR copy_bstr(const BSTR s)
{
  if (s == NULL)
    return NULL;
  uint32_t bytes = ((const uint32_t *) s)[-1];
  uint32_t *p = malloc(4 + bytes + 2);
  p[0] = bytes;
  memcpy(p + 1, s, bytes);
  memset((char *) (p + 1) + bytes, 0, 2);
  return (BSTR) (p + 1);
}

static void free_bstr(BSTR s)
{
  if (s != NULL)
    free((uint32_t *) s - 1);
}

static uint32_t add_ref(Control *c) { return __atomic_add_fetch(&c->refs, 1, __ATOMIC_SEQ_CST); }

static uint32_t release(Control *c)
{
  uint32_t refs = __atomic_sub_fetch(&c->refs, 1, __ATOMIC_SEQ_CST);
  if (refs != 0)
    return refs;
  for (int i = 0; i < c->sink_count; i++)
    RELEASE(c->sinks[i].events);
  free(c->sinks);
  free_bstr(c->dwg_file_name);
  free_bstr(c->tooltip_text);
  free(c);
  return 0;
}

static HRESULT query(Control *c, const GUID *iid, void **out)
{
  if (same(iid, &IID_IUnknown) || same(iid, &IID_IDispatch) || same(iid, &IID_DDwgThumbnail))
    *out = &c->control_vtbl;
  else if (same(iid, &IID_IConnectionPointContainer))
    *out = &c->container_vtbl;
  else {
    *out = NULL;
    return E_NOINTERFACE;
  }
  add_ref(c);
  return S_OK;
}

static HRESULT not_implemented(void) { return E_NOTIMPL; }

/* The control: its properties hold what was set. */
static HRESULT control_query(void *p, const GUID *iid, void **out) { return query(OF(p, control_vtbl), iid, out); }
static uint32_t control_add_ref(void *p) { return add_ref(OF(p, control_vtbl)); }
static uint32_t control_release(void *p) { return release(OF(p, control_vtbl)); }

#define PROPERTY(type, field) \
  static type get_##field(void *p) { return OF(p, control_vtbl)->field; } \
  static void put_##field(void *p, type value) { OF(p, control_vtbl)->field = value; }
#define STRING_PROPERTY(field) \
  static BSTR get_##field(void *p) { return copy_bstr(OF(p, control_vtbl)->field); } \
  static void put_##field(void *p, BSTR value) \
  { \
    Control *c = OF(p, control_vtbl); \
    free_bstr(c->field); \
    c->field = copy_bstr(value); \
  }

PROPERTY(uint32_t, back_color)
PROPERTY(int16_t, border_style)
PROPERTY(int16_t, appearance)
STRING_PROPERTY(dwg_file_name)
PROPERTY(uint32_t, bitmap_back_color)
PROPERTY(int32_t, stretch_blt_mode)
PROPERTY(int16_t, no_magnify)
PROPERTY(int16_t, has_focus_rect)
STRING_PROPERTY(tooltip_text)
PROPERTY(int16_t, show_tooltip)
PROPERTY(int16_t, enabled)

static void *get_picture(void *p) { return NULL; }
static void draw_nothing(void *p) {}

static void *control_vtbl[] = {
  control_query, control_add_ref, control_release,
  not_implemented, not_implemented, not_implemented, not_implemented, /* IDispatch: unused by Mono */
  get_back_color, put_back_color, get_border_style, put_border_style, get_appearance, put_appearance,
  get_dwg_file_name, put_dwg_file_name, get_bitmap_back_color, put_bitmap_back_color,
  get_stretch_blt_mode, put_stretch_blt_mode, get_no_magnify, put_no_magnify,
  get_has_focus_rect, put_has_focus_rect, get_tooltip_text, put_tooltip_text,
  get_show_tooltip, put_show_tooltip, get_enabled, put_enabled, get_picture,
  draw_nothing /* Refresh */, draw_nothing /* AboutBox */
};

/* IConnectionPointContainer: the control's one connection point is for _DDwgThumbnailEvents. */
static HRESULT container_query(void *p, const GUID *iid, void **out) { return query(OF(p, container_vtbl), iid, out); }
static uint32_t container_add_ref(void *p) { return add_ref(OF(p, container_vtbl)); }
static uint32_t container_release(void *p) { return release(OF(p, container_vtbl)); }

static HRESULT find_connection_point(void *p, const GUID *iid, void **out)
{
  Control *c = OF(p, container_vtbl);
  if (!same(iid, &IID_DDwgThumbnailEvents)) {
    *out = NULL;
    return CONNECT_E_NOCONNECTION;
  }
  *out = &c->point_vtbl;
  add_ref(c);
  return S_OK;
}

static void *container_vtbl[] = {
  container_query, container_add_ref, container_release, not_implemented /* EnumConnectionPoints */,
  find_connection_point
};

/* IConnectionPoint: keeps each advised sink under a cookie of its own. */
static HRESULT point_query(void *p, const GUID *iid, void **out)
{
  if (!same(iid, &IID_IUnknown) && !same(iid, &IID_IConnectionPoint)) {
    *out = NULL;
    return E_NOINTERFACE;
  }
  *out = p;
  add_ref(OF(p, point_vtbl));
  return S_OK;
}
static uint32_t point_add_ref(void *p) { return add_ref(OF(p, point_vtbl)); }
static uint32_t point_release(void *p) { return release(OF(p, point_vtbl)); }

static HRESULT advise(void *p, Unknown *sink, uint32_t *cookie)
{
  Control *c = OF(p, point_vtbl);
  void *events;
  if (QUERY(sink, &IID_DDwgThumbnailEvents, &events) != S_OK)
    return CONNECT_E_CANNOTCONNECT;
  c->sinks = realloc(c->sinks, (c->sink_count + 1) * sizeof(Sink));
  c->sinks[c->sink_count++] = (Sink) {events, *cookie = ++c->last_cookie};
  return S_OK;
}

static HRESULT unadvise(void *p, uint32_t cookie)
{
  Control *c = OF(p, point_vtbl);
  for (int i = 0; i < c->sink_count; i++) {
    if (c->sinks[i].cookie != cookie)
      continue;
    RELEASE(c->sinks[i].events);
    memmove(c->sinks + i, c->sinks + i + 1, (--c->sink_count - i) * sizeof(Sink));
    return S_OK;
  }
  return CONNECT_E_NOCONNECTION;
}

static void *point_vtbl[] = {
  point_query, point_add_ref, point_release, not_implemented /* GetConnectionInterface */,
  not_implemented /* GetConnectionPointContainer */, advise, unadvise, not_implemented /* EnumConnections */
};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
  *out = NULL;
  if (!same(clsid, &CLSID_DwgThumbnail))
    return REGDB_E_CLASSNOTREG;
  Control *c = calloc(1, sizeof(Control));
  c->control_vtbl = control_vtbl;
  c->container_vtbl = container_vtbl;
  c->point_vtbl = point_vtbl;
  c->refs = 1;
  HRESULT hr = query(c, iid, out);
  release(c);
  return hr;
}

/* Stands in for the user's mouse on the control: the control given raises Click (DISPID -600) or
 * DblClick (-601) on every sink advised to it. */
HRESULT StubRaiseEvent(Unknown *control, int32_t dispid)
{
  void *face;
  if (dispid != -600 && dispid != -601)
    return E_INVALIDARG;
  if (QUERY(control, &IID_DDwgThumbnail, &face) != S_OK)
    return E_NOINTERFACE;
  Control *c = OF(face, control_vtbl);
  for (int i = 0; i < c->sink_count; i++) /* Click is slot 7 of _DDwgThumbnailEvents, DblClick 8 */
    ((void (*)(void *)) c->sinks[i].events->vtbl[dispid == -600 ? 7 : 8])(c->sinks[i].events);
  release(c);
  return S_OK;
}
