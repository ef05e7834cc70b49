/*
 * Stand-in for the Windows WGL/GDI entry points that the field viewer (005, OpenGLDrawer/WGL.cs)
 * calls from opengl32, gdi32 and user32: wglCreateContext, wglMakeCurrent, wglDeleteContext,
 * wglSwapBuffers, wglUseFontBitmaps, ChoosePixelFormat, SetPixelFormat, CreateFont, SelectObject,
 * DeleteObject and GetDC, done over GLX/Xlib. HWND and HDC are the X window id that Mono gives
 * as a control's Handle; HGLRC is the GLXContext. The dllmap in RalnoVioFieldViewer.exe.config
 * sends all of opengl32 here, so the gl calls are found in Mesa's libGL.so.1 this library links
 * to; glu32 goes to Mesa's libGLU.so.1.
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <GL/glx.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

typedef struct {                 /* PIXELFORMATDESCRIPTOR, 40 bytes */
    uint16_t nSize, nVersion;
    uint32_t dwFlags;
    uint8_t iPixelType, cColorBits, cRedBits, cRedShift, cGreenBits, cGreenShift, cBlueBits, cBlueShift;
    uint8_t cAlphaBits, cAlphaShift, cAccumBits, cAccumRedBits, cAccumGreenBits, cAccumBlueBits, cAccumAlphaBits;
    uint8_t cDepthBits, cStencilBits, cAuxBuffers, iLayerType, bReserved;
    uint32_t dwLayerMask, dwVisibleMask, dwDamageMask;
} PIXELFORMATDESCRIPTOR;

#define PFD_DOUBLEBUFFER 0x00000001

typedef struct { int height; int weight; char face[64]; XFontStruct *xfont; } GdiFont;

#define MAXDC 64
static struct { Window win; VisualID visual; GdiFont *font; } dcs[MAXDC];
static Display *dpy;

static Display *display(void)
{
    if (!dpy) dpy = XOpenDisplay(NULL);
    return dpy;
}

static int dcslot(Window win, int create)
{
    int i, free = -1;
    for (i = 0; i < MAXDC; i++) {
        if (dcs[i].win == win) return i;
        if (!dcs[i].win && free < 0) free = i;
    }
    if (create && free >= 0) { dcs[free].win = win; return free; }
    return -1;
}

/* user32 GetDC: the window itself is the device context. */
void *GetDC(void *hwnd)
{
    if (!hwnd || !display()) return NULL;
    dcslot((Window)(uintptr_t)hwnd, 1);
    return hwnd;
}

/* gdi32 ChoosePixelFormat: a GLX visual of the window's depth and class, RGBA, with the double
   buffer and the depth bits asked for (closest match); returns its visual id, 0 when none. */
int ChoosePixelFormat(void *hdc, const PIXELFORMATDESCRIPTOR *pfd)
{
    XWindowAttributes wa;
    XVisualInfo tmpl, *vis;
    int i, n, best = -1, bestScore = -1;
    VisualID id = 0;
    if (!hdc || !pfd || !display()) return 0;
    if (!XGetWindowAttributes(dpy, (Window)(uintptr_t)hdc, &wa)) return 0;
    tmpl.screen = XScreenNumberOfScreen(wa.screen);
    tmpl.depth = wa.depth;
    tmpl.class = wa.visual->class;
    vis = XGetVisualInfo(dpy, VisualScreenMask | VisualDepthMask | VisualClassMask, &tmpl, &n);
    for (i = 0; i < n; i++) {
        int gl = 0, rgba = 0, db = 0, depth = 0, score;
        if (glXGetConfig(dpy, &vis[i], GLX_USE_GL, &gl) || !gl) continue;
        glXGetConfig(dpy, &vis[i], GLX_RGBA, &rgba);
        if (!rgba) continue;
        glXGetConfig(dpy, &vis[i], GLX_DOUBLEBUFFER, &db);
        glXGetConfig(dpy, &vis[i], GLX_DEPTH_SIZE, &depth);
        score = (((pfd->dwFlags & PFD_DOUBLEBUFFER) != 0) == (db != 0)) * 4
              + (depth >= (pfd->cDepthBits < 24 ? pfd->cDepthBits : 24)) * 2
              + (vis[i].visualid == XVisualIDFromVisual(wa.visual));
        if (score > bestScore) { bestScore = score; best = i; }
    }
    if (best >= 0) id = vis[best].visualid;
    if (vis) XFree(vis);
    return (int)id;
}

/* gdi32 SetPixelFormat: remembers the chosen visual for the window. */
int SetPixelFormat(void *hdc, int format, const PIXELFORMATDESCRIPTOR *pfd)
{
    int s;
    if (!hdc || format == 0) return 0;
    s = dcslot((Window)(uintptr_t)hdc, 1);
    if (s < 0) return 0;
    dcs[s].visual = (VisualID)format;
    return 1;
}

void *wglCreateContext(void *hdc)
{
    XVisualInfo tmpl, *vi;
    GLXContext ctx;
    int n, s;
    if (!hdc || !display()) return NULL;
    s = dcslot((Window)(uintptr_t)hdc, 0);
    if (s < 0 || !dcs[s].visual) return NULL;
    tmpl.visualid = dcs[s].visual;
    vi = XGetVisualInfo(dpy, VisualIDMask, &tmpl, &n);
    if (!vi) return NULL;
    ctx = glXCreateContext(dpy, vi, NULL, True);
    XFree(vi);
    return ctx;
}

int wglMakeCurrent(void *hdc, void *hglrc)
{
    if (!display()) return 0;
    if (!hglrc) return glXMakeCurrent(dpy, None, NULL) ? 1 : 0;
    if (!hdc) return 0;
    return glXMakeCurrent(dpy, (Window)(uintptr_t)hdc, (GLXContext)hglrc) ? 1 : 0;
}

int wglDeleteContext(void *hglrc)
{
    if (!hglrc || !display()) return 0;
    if (glXGetCurrentContext() == (GLXContext)hglrc) glXMakeCurrent(dpy, None, NULL);
    glXDestroyContext(dpy, (GLXContext)hglrc);
    return 1;
}

/* Nothing to present while no context is current (as before a pixel format is set). */
int wglSwapBuffers(void *hdc)
{
    if (!hdc || !dpy || !glXGetCurrentContext()) return 0;
    glXSwapBuffers(dpy, (Window)(uintptr_t)hdc);
    return 1;
}

/* gdi32 CreateFont: only height, weight and face name matter for the X bitmap font. */
void *CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, unsigned fnWeight,
                 unsigned fdwItalic, unsigned fdwUnderline, unsigned fdwStrikeOut, unsigned fdwCharSet,
                 unsigned fdwOutputPrecision, unsigned fdwClipPrecision, unsigned fdwQuality,
                 unsigned fdwPitchAndFamily, const char *lpszFace)
{
    GdiFont *f = calloc(1, sizeof(GdiFont));
    int i;
    if (!f) return NULL;
    f->height = nHeight < 0 ? -nHeight : nHeight;
    f->weight = (int)fnWeight;
    for (i = 0; lpszFace && lpszFace[i] && i < 63; i++) f->face[i] = (char)tolower((unsigned char)lpszFace[i]);
    return f;
}

static XFontStruct *loadxfont(GdiFont *f)
{
    char name[160];
    XFontStruct *fs;
    const char *wt = f->weight >= 600 ? "bold" : "medium";
    snprintf(name, sizeof name, "-*-%s-%s-r-normal--%d-*-*-*-*-*-iso8859-1", f->face, wt, f->height);
    fs = XLoadQueryFont(dpy, name);
    if (!fs) {
        snprintf(name, sizeof name, "-misc-fixed-%s-r-normal--%d-*-*-*-*-*-iso8859-1", wt, f->height);
        fs = XLoadQueryFont(dpy, name);
    }
    if (!fs) fs = XLoadQueryFont(dpy, "fixed");
    f->xfont = fs;
    return fs;
}

/* gdi32 SelectObject: makes the font current for the device context, returns the previous one. */
void *SelectObject(void *hdc, void *obj)
{
    GdiFont *old;
    int s = dcslot((Window)(uintptr_t)hdc, 1);
    if (s < 0) return NULL;
    old = dcs[s].font;
    dcs[s].font = (GdiFont *)obj;
    return old;
}

int DeleteObject(void *obj)
{
    GdiFont *f = (GdiFont *)obj;
    int i;
    if (!f) return 0;
    for (i = 0; i < MAXDC; i++) if (dcs[i].font == f) dcs[i].font = NULL;
    if (f->xfont && dpy) XFreeFont(dpy, f->xfont);
    free(f);
    return 1;
}

/* One bitmap display list per character of the font selected into hdc (listBase + code).
   glXUseXFont leaves glyphs without pixels (the space) as empty lists; as with WGL they still
   move the raster position by the character's advance (a 1x1 clear bitmap: Mesa's display
   lists drop the move of a bitmap without pixels). */
int wglUseFontBitmaps(void *hdc, unsigned first, unsigned count, unsigned listBase)
{
    int s = dcslot((Window)(uintptr_t)hdc, 0);
    GdiFont *f;
    XFontStruct *fs;
    unsigned c;
    static const GLubyte clear[4] = { 0, 0, 0, 0 };
    if (s < 0 || !(f = dcs[s].font) || !glXGetCurrentContext()) return 0;
    if (!f->xfont && !loadxfont(f)) return 0;
    fs = f->xfont;
    glXUseXFont(fs->fid, (int)first, (int)count, (int)listBase);
    for (c = first; c < first + count; c++) {
        XCharStruct *cs = &fs->max_bounds;
        if (fs->per_char) {
            if (c < fs->min_char_or_byte2 || c > fs->max_char_or_byte2) continue;
            cs = &fs->per_char[c - fs->min_char_or_byte2];
        }
        if (cs->width > 0 && (cs->rbearing == cs->lbearing || cs->ascent + cs->descent <= 0)) {
            glNewList(listBase + (c - first), GL_COMPILE);
            glBitmap(1, 1, 0, 0, (GLfloat)cs->width, 0, clear);
            glEndList();
        }
    }
    return 1;
}
