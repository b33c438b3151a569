/*
 * stubs/win32: stand-in for the Windows host when the program runs under Mono on Linux.
 *
 * One shared library (libwin32.so) that answers the program's own P/Invoke declarations for
 * shell32, shlwapi, ole32, user32, gdi32, kernel32, msi and winmm; src/App.config maps those DLL
 * names to it with Mono dllmap entries, and the library maps ole32.dll for Mono's corlib itself
 * when it is loaded. Over this machine's file system it does the real work the start and the jobs
 * need: item ID lists (one SHITEMID per path component, the namespace root is "/"), the IL* and
 * SH* path calls, a COM IShellFolder/IEnumIDList that Mono calls through its vtable,
 * SHFileOperation, StrCmpLogicalW, the local/global memory calls, a blank icon for
 * ExtractAssociatedIcon (on Mono an icon handle is a libgdiplus image), registered clipboard
 * formats, PostMessage and ShowWindow through Mono's WinForms (by the embedding API of the mono
 * process), the multimedia timer (a thread per timer), and the COM classes that the program
 * creates (shell link, Internet shortcut, Active Desktop). GDI is a renderer and is not rebuilt:
 * its device-context calls give a handle and success and draw nothing. MsiQueryProductState
 * answers "installed"; every other called function gives Windows' "nothing done" answer (FALSE,
 * NULL, 0, or E_NOTIMPL), so the program's own error paths report it. Strings: LPWSTR is UTF-16;
 * Mono passes ANSI strings as UTF-8. Memory the program frees with Marshal.FreeCoTaskMem (ID
 * lists, STRRET strings) comes from malloc, as Mono's CoTaskMem does. Calls that set the last
 * error set errno to the Win32 code, which is what Mono reads for Marshal.GetLastWin32Error.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stddef.h>
#include <ftw.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/syscall.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

typedef uint16_t WCHAR;
typedef int32_t HRESULT;
typedef uint32_t DWORD, UINT, ULONG;
typedef int BOOL;
typedef uint8_t IDL; /* an item ID list: SHITEMIDs {WORD cb; BYTE flags; char name[]; 0}, then cb 0 */
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK           ((HRESULT)0)
#define S_FALSE        ((HRESULT)1)
#define E_NOTIMPL      ((HRESULT)0x80004001)
#define E_NOINTERFACE  ((HRESULT)0x80004002)
#define E_POINTER      ((HRESULT)0x80004003)
#define E_FAIL         ((HRESULT)0x80004005)
#define E_INVALIDARG   ((HRESULT)0x80070057)
#define HR_WIN32(e)    ((HRESULT)(0x80070000u | (e)))

#define ERROR_FILE_NOT_FOUND  2
#define ERROR_INVALID_HANDLE  6
#define ERROR_ALREADY_EXISTS  183
#define ERROR_NOT_LOCKED      158
#define ERROR_MOD_NOT_FOUND   126

#define SFGAO_DROPTARGET      0x00000100u
#define SFGAO_LINK            0x00010000u
#define SFGAO_HIDDEN          0x00080000u
#define SFGAO_STREAM          0x00400000u
#define SFGAO_FILESYSANCESTOR 0x10000000u
#define SFGAO_FOLDER          0x20000000u
#define SFGAO_FILESYSTEM      0x40000000u

#define SHGDN_INFOLDER   0x0001
#define SHGDN_FORPARSING 0x8000
#define SHCONTF_FOLDERS       0x0020
#define SHCONTF_NONFOLDERS    0x0040
#define SHCONTF_INCLUDEHIDDEN 0x0080

#define ITEM_DIR 1 /* the flags byte of a SHITEMID */

static const GUID IID_IUnknown     = {0x00000000, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IShellFolder = {0x000214E6, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IEnumIDList  = {0x000214F2, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

static int guid_eq(const GUID *a, const GUID *b) { return a && memcmp(a, b, sizeof *a) == 0; }

static DWORD win32_error(int e)
{
	switch (e) {
	case 0: return 0;
	case ENOENT: return ERROR_FILE_NOT_FOUND;
	case ENOTDIR: return 3;            /* ERROR_PATH_NOT_FOUND */
	case EACCES: case EPERM: case EROFS: return 5;
	case EEXIST: return ERROR_ALREADY_EXISTS;
	case ENOTEMPTY: return 145;        /* ERROR_DIR_NOT_EMPTY */
	case EXDEV: return 17;             /* ERROR_NOT_SAME_DEVICE */
	case ENOSPC: return 112;           /* ERROR_DISK_FULL */
	case EINVAL: return 87;            /* ERROR_INVALID_PARAMETER */
	default: return 31;                /* ERROR_GEN_FAILURE */
	}
}

/* ---- strings ---------------------------------------------------------------------------- */

static size_t wlen(const WCHAR *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static char *to_utf8(const WCHAR *s)
{
	size_t n = wlen(s);
	char *out = malloc(n * 3 + 1), *p = out;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) {
			*p++ = (char)c;
		} else if (c < 0x800) {
			*p++ = (char)(0xC0 | c >> 6);
			*p++ = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			*p++ = (char)(0xE0 | c >> 12);
			*p++ = (char)(0x80 | (c >> 6 & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		} else {
			*p++ = (char)(0xF0 | c >> 18);
			*p++ = (char)(0x80 | (c >> 12 & 0x3F));
			*p++ = (char)(0x80 | (c >> 6 & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		}
	}
	*p = 0;
	return out;
}

static WCHAR *to_utf16(const char *s)
{
	const uint8_t *u = (const uint8_t *)s;
	WCHAR *out = malloc((strlen(s) + 1) * sizeof(WCHAR)), *p = out;
	while (*u) {
		uint32_t c = *u++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more)
			c &= 0x3F >> more;
		for (; more && (*u & 0xC0) == 0x80; more--)
			c = c << 6 | (*u++ & 0x3F);
		if (c >= 0x10000) {
			*p++ = (WCHAR)(0xD800 + ((c - 0x10000) >> 10));
			*p++ = (WCHAR)(0xDC00 + (c & 0x3FF));
		} else {
			*p++ = (WCHAR)c;
		}
	}
	*p = 0;
	return out;
}

/* Copies s into a caller's buffer of cch characters; fails when it doesn't fit. */
static BOOL put_utf16(const char *s, WCHAR *buf, size_t cch)
{
	WCHAR *w = to_utf16(s);
	size_t n = wlen(w);
	BOOL ok = buf && n < cch;
	if (ok)
		memcpy(buf, w, (n + 1) * sizeof(WCHAR));
	free(w);
	return ok;
}

/* Logical order as Explorer sorts names: case-insensitive, digit runs by value ("a2" < "a10"). */
static int logical_cmp(const WCHAR *a, const WCHAR *b)
{
	while (*a && *b) {
		if (*a >= '0' && *a <= '9' && *b >= '0' && *b <= '9') {
			while (*a == '0') a++;
			while (*b == '0') b++;
			size_t na = 0, nb = 0;
			while (a[na] >= '0' && a[na] <= '9') na++;
			while (b[nb] >= '0' && b[nb] <= '9') nb++;
			if (na != nb)
				return na < nb ? -1 : 1;
			for (; na; na--, a++, b++)
				if (*a != *b)
					return *a < *b ? -1 : 1;
			continue;
		}
		WCHAR ca = *a >= 'A' && *a <= 'Z' ? *a + 32 : *a;
		WCHAR cb = *b >= 'A' && *b <= 'Z' ? *b + 32 : *b;
		if (ca != cb)
			return ca < cb ? -1 : 1;
		a++, b++;
	}
	return *a ? 1 : *b ? -1 : 0;
}

EXPORT int StrCmpLogicalW(const WCHAR *a, const WCHAR *b)
{
	static const WCHAR empty[1] = {0};
	return logical_cmp(a ? a : empty, b ? b : empty);
}

/* ---- paths and item ID lists ------------------------------------------------------------ */

static unsigned item_cb(const IDL *p) { return p[0] | p[1] << 8; }
static const char *item_name(const IDL *p) { return (const char *)p + 3; }
static int item_eq(const IDL *a, const IDL *b) { return strcmp(item_name(a), item_name(b)) == 0; }

static size_t idl_size(const IDL *p)
{
	size_t n = 0;
	while (item_cb(p + n))
		n += item_cb(p + n);
	return n + 2;
}

static int is_dir(const char *path)
{
	struct stat st;
	return stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

/* An absolute path with '/' or '\\' separators (as Windows takes both), "." and ".." resolved,
   relative names taken from base; "/" for the root. */
static char *norm_path(const char *base, const char *name)
{
	size_t bl = strlen(base), nl = strlen(name);
	char *out = malloc(bl + nl + 3), *src = malloc(bl + nl + 3);
	int abs = name[0] == '/' || name[0] == '\\';
	sprintf(src, "%s/%s", abs ? "" : base, name);
	size_t o = 0;
	for (char *c = src; *c;) {
		while (*c == '/' || *c == '\\') c++;
		size_t n = strcspn(c, "/\\");
		if (n == 0 || (n == 1 && c[0] == '.')) {
		} else if (n == 2 && c[0] == '.' && c[1] == '.') {
			while (o > 0 && out[--o] != '/');
		} else {
			out[o++] = '/';
			memcpy(out + o, c, n);
			o += n;
		}
		c += n;
	}
	if (o == 0)
		out[o++] = '/';
	out[o] = 0;
	free(src);
	return out;
}

/* folder/name, taking name literally. */
static char *join(const char *folder, const char *name)
{
	char *s = malloc(strlen(folder) + strlen(name) + 2);
	sprintf(s, "%s%s%s", folder, strcmp(folder, "/") ? "/" : "", name);
	return s;
}

/* The ID list of the components of the normalized path full that follow its first skip bytes;
   real fills each item's folder flag from the file system. */
static IDL *make_idl(const char *full, size_t skip, int real)
{
	size_t len = strlen(full);
	IDL *p = malloc(len * 4 + 4);
	char *prefix = strdup(full);
	size_t o = 0;
	for (const char *c = full + skip; *c;) {
		while (*c == '/') c++;
		size_t n = strcspn(c, "/");
		if (!n)
			break;
		unsigned cb = (unsigned)n + 4;
		size_t end = (size_t)(c - full) + n;
		p[o] = cb & 0xFF;
		p[o + 1] = cb >> 8;
		prefix[end] = 0;
		p[o + 2] = real && is_dir(prefix) ? ITEM_DIR : 0;
		prefix[end] = full[end];
		memcpy(p + o + 3, c, n);
		p[o + 3 + n] = 0;
		o += cb;
		c += n;
	}
	p[o] = p[o + 1] = 0;
	free(prefix);
	return p;
}

/* base joined with the names of the list's items. */
static char *idl_path(const char *base, const IDL *idl)
{
	size_t o = strlen(base);
	char *s = malloc(o + (idl ? idl_size(idl) : 0) + 2);
	memcpy(s, base, o + 1);
	for (const IDL *p = idl; p && item_cb(p); p += item_cb(p)) {
		if (s[o - 1] != '/')
			s[o++] = '/';
		strcpy(s + o, item_name(p));
		o += strlen(item_name(p));
	}
	return s;
}

static const char *last_name(const char *path)
{
	const char *s = strrchr(path, '/');
	return s && s[1] ? s + 1 : path;
}

static ULONG attributes(const char *path)
{
	const char *name = last_name(path);
	const char *ext = strrchr(name, '.');
	ULONG a = name[0] == '.' ? SFGAO_HIDDEN : 0;
	struct stat st;
	if (stat(path, &st) == 0 && S_ISDIR(st.st_mode))
		return a | SFGAO_FOLDER | SFGAO_FILESYSANCESTOR | SFGAO_FILESYSTEM | SFGAO_DROPTARGET;
	if (lstat(path, &st) != 0)
		return a;
	if (ext && (strcasecmp(ext, ".lnk") == 0 || strcasecmp(ext, ".url") == 0))
		a |= SFGAO_LINK;
	return a | SFGAO_FILESYSTEM | SFGAO_STREAM;
}

/* Parses name (absolute, or relative to the folder base) into an ID list relative to base. */
static HRESULT parse_name(const char *base, const char *name, IDL **ppidl, ULONG *attrs)
{
	char *full = norm_path(base, name);
	size_t bl = strcmp(base, "/") == 0 ? 0 : strlen(base);
	struct stat st;
	HRESULT hr = S_OK;
	if (strncmp(full, base, bl) != 0 || (full[bl] != '/' && full[bl] != 0))
		hr = E_INVALIDARG;
	else if (lstat(full, &st) != 0)
		hr = HR_WIN32(ERROR_FILE_NOT_FOUND);
	else {
		*ppidl = make_idl(full, bl, 1);
		if (attrs && *attrs)
			*attrs &= attributes(full);
	}
	free(full);
	return hr;
}

EXPORT UINT ILGetSize(const IDL *p) { return p ? (UINT)idl_size(p) : 0; }

EXPORT void ILFree(IDL *p) { free(p); }

EXPORT IDL *ILClone(const IDL *p)
{
	if (!p)
		return NULL;
	size_t n = idl_size(p);
	return memcpy(malloc(n), p, n);
}

EXPORT IDL *ILCloneFirst(const IDL *p)
{
	if (!p)
		return NULL;
	unsigned cb = item_cb(p);
	IDL *c = malloc(cb + 2);
	memcpy(c, p, cb);
	c[cb] = c[cb + 1] = 0;
	return c;
}

EXPORT IDL *ILCombine(const IDL *a, const IDL *b)
{
	if (!a || !b)
		return ILClone(a ? a : b);
	size_t na = idl_size(a) - 2, nb = idl_size(b);
	IDL *c = malloc(na + nb);
	memcpy(c, a, na);
	memcpy(c + na, b, nb);
	return c;
}

EXPORT IDL *ILGetNext(const IDL *p) { return p && item_cb(p) ? (IDL *)p + item_cb(p) : NULL; }

EXPORT IDL *ILFindLastID(const IDL *p)
{
	if (!p)
		return NULL;
	const IDL *last = p;
	for (; item_cb(p); p += item_cb(p))
		last = p;
	return (IDL *)last;
}

EXPORT BOOL ILRemoveLastID(IDL *p)
{
	if (!p || !item_cb(p))
		return 0;
	IDL *last = ILFindLastID(p);
	last[0] = last[1] = 0;
	return 1;
}

EXPORT BOOL ILIsEqual(const IDL *a, const IDL *b)
{
	if (!a || !b)
		return 0;
	for (; item_cb(a) && item_cb(b); a += item_cb(a), b += item_cb(b))
		if (!item_eq(a, b))
			return 0;
	return !item_cb(a) && !item_cb(b);
}

/* The rest of child after the items of parent, or NULL when parent is not its prefix. */
static const IDL *after_prefix(const IDL *parent, const IDL *child)
{
	for (; item_cb(parent); parent += item_cb(parent), child += item_cb(child))
		if (!item_cb(child) || !item_eq(parent, child))
			return NULL;
	return child;
}

EXPORT IDL *ILFindChild(const IDL *parent, const IDL *child)
{
	return parent && child ? (IDL *)after_prefix(parent, child) : NULL;
}

EXPORT BOOL ILIsParent(const IDL *parent, const IDL *below, BOOL fImmediate)
{
	const IDL *rest = parent && below ? after_prefix(parent, below) : NULL;
	if (!rest || !item_cb(rest))
		return 0;
	return !fImmediate || !item_cb(rest + item_cb(rest));
}

EXPORT IDL *SHSimpleIDListFromPath(const WCHAR *path)
{
	if (!path || (path[0] != '/' && path[0] != '\\'))
		return NULL;
	char *s = to_utf8(path), *full = norm_path("/", s);
	IDL *p = make_idl(full, 0, 0);
	free(s);
	free(full);
	return p;
}

EXPORT HRESULT SHParseDisplayName(const WCHAR *name, void *pbc, IDL **ppidl, ULONG sfgaoIn, ULONG *psfgaoOut)
{
	if (!ppidl || !name)
		return E_INVALIDARG;
	*ppidl = NULL;
	if (name[0] && name[0] != '/' && name[0] != '\\')
		return E_INVALIDARG;
	char *s = to_utf8(name);
	ULONG attrs = sfgaoIn;
	HRESULT hr = parse_name("/", s, ppidl, &attrs);
	free(s);
	if (psfgaoOut)
		*psfgaoOut = hr == S_OK && sfgaoIn ? attrs : 0;
	return hr;
}

static char *special_path(int csidl);

EXPORT BOOL SHGetPathFromIDList(const IDL *pidl, WCHAR *buf)
{
	if (!pidl || !buf)
		return 0;
	/* The empty list is the desktop, whose path is the user's Desktop folder as on Windows; "/"
	   would have the program watch the whole file system with all its subfolders. */
	char *path = item_cb(pidl) ? idl_path("/", pidl) : special_path(0);
	BOOL ok = put_utf16(path, buf, 260);
	free(path);
	return ok;
}

/* The CSIDL folders under the user's home; NULL for the others. */
static char *special_path(int csidl)
{
	const char *sub;
	switch (csidl & 0xFF) {
	case 0x00: sub = "Desktop"; break;
	case 0x05: sub = "Documents"; break;
	case 0x27: sub = "Pictures"; break;
	default: return NULL;
	}
	const char *home = getenv("HOME");
	char *s = malloc(strlen(home ? home : "") + strlen(sub) + 2);
	sprintf(s, "%s/%s", home ? home : "", sub);
	char *full = norm_path("/", s);
	free(s);
	return full;
}

/* CSIDL_DESKTOP is the namespace root, the empty list. */
EXPORT HRESULT SHGetFolderLocation(void *hwnd, int csidl, void *token, DWORD reserved, IDL **ppidl)
{
	if (!ppidl)
		return E_INVALIDARG;
	*ppidl = NULL;
	if ((csidl & 0xFF) == 0) {
		*ppidl = calloc(1, 2);
		return S_OK;
	}
	char *s = special_path(csidl);
	HRESULT hr = !s ? E_INVALIDARG : parse_name("/", s, ppidl, NULL);
	free(s);
	return hr;
}

/* ---- COM objects: IShellFolder over a folder, IEnumIDList over its children -------------- */

typedef struct Obj {
	const void *vtbl;
	volatile int ref;
	const GUID *iid;
	void (*destroy)(struct Obj *);
} Obj;

static HRESULT obj_qi(Obj *o, const GUID *riid, void **ppv)
{
	if (!ppv)
		return E_POINTER;
	if (guid_eq(riid, &IID_IUnknown) || guid_eq(riid, o->iid)) {
		__sync_add_and_fetch(&o->ref, 1);
		*ppv = o;
		return S_OK;
	}
	*ppv = NULL;
	return E_NOINTERFACE;
}

static ULONG obj_addref(Obj *o) { return (ULONG)__sync_add_and_fetch(&o->ref, 1); }

static ULONG obj_release(Obj *o)
{
	int r = __sync_sub_and_fetch(&o->ref, 1);
	if (r == 0)
		o->destroy(o);
	return (ULONG)r;
}

typedef struct {
	Obj obj;
	char **names;
	uint8_t *dirs;
	size_t count, pos;
} Enum;

typedef struct {
	Obj obj;
	char *path;
} Folder;

typedef union {
	WCHAR *pOleStr;
	UINT uOffset;
	char cStr[260];
} STRRET_DATA;

typedef struct {
	UINT uType; /* 0: STRRET_WSTR */
	STRRET_DATA u;
} STRRET;

static void enum_destroy(Obj *o)
{
	Enum *e = (Enum *)o;
	for (size_t i = 0; i < e->count; i++)
		free(e->names[i]);
	free(e->names);
	free(e->dirs);
	free(e);
}

static HRESULT enum_next(Enum *e, ULONG celt, IDL **rgelt, ULONG *fetched)
{
	ULONG n = 0;
	for (; n < celt && e->pos < e->count; n++, e->pos++) {
		const char *name = e->names[e->pos];
		size_t len = strlen(name);
		IDL *p = malloc(len + 6);
		p[0] = (len + 4) & 0xFF;
		p[1] = (len + 4) >> 8;
		p[2] = e->dirs[e->pos] ? ITEM_DIR : 0;
		memcpy(p + 3, name, len + 1);
		p[len + 4] = p[len + 5] = 0;
		rgelt[n] = p;
	}
	if (fetched)
		*fetched = n;
	return n == celt ? S_OK : S_FALSE;
}

static HRESULT not_implemented() { return E_NOTIMPL; }

static const void *const enum_vtbl[] = {
	obj_qi, obj_addref, obj_release, enum_next,
	not_implemented /* Skip */, not_implemented /* Reset */, not_implemented /* Clone */,
};

static const void *const folder_vtbl[13];

static void folder_destroy(Obj *o)
{
	free(((Folder *)o)->path);
	free(o);
}

static Folder *new_folder(char *path)
{
	Folder *f = calloc(1, sizeof *f);
	f->obj.vtbl = folder_vtbl;
	f->obj.ref = 1;
	f->obj.iid = &IID_IShellFolder;
	f->obj.destroy = folder_destroy;
	f->path = path;
	return f;
}

static HRESULT folder_parse(Folder *f, void *hwnd, void *pbc, const WCHAR *name, ULONG *eaten, IDL **ppidl, ULONG *attrs)
{
	if (!ppidl || !name)
		return E_INVALIDARG;
	*ppidl = NULL;
	char *s = to_utf8(name);
	HRESULT hr = parse_name(f->path, s, ppidl, attrs);
	free(s);
	if (eaten)
		*eaten = (ULONG)wlen(name);
	return hr;
}

static HRESULT folder_enum(Folder *f, void *hwnd, DWORD flags, Enum **ppenum)
{
	*ppenum = NULL;
	DIR *d = opendir(f->path);
	if (!d)
		return HR_WIN32(win32_error(errno));
	Enum *e = calloc(1, sizeof *e);
	size_t cap = 0;
	for (struct dirent *de; (de = readdir(d));) {
		const char *n = de->d_name;
		if (strcmp(n, ".") == 0 || strcmp(n, "..") == 0 || (n[0] == '.' && !(flags & SHCONTF_INCLUDEHIDDEN)))
			continue;
		char *child = join(f->path, n);
		int dir = is_dir(child);
		free(child);
		if (!(flags & (dir ? SHCONTF_FOLDERS : SHCONTF_NONFOLDERS)))
			continue;
		if (e->count == cap) {
			cap = cap ? cap * 2 : 64;
			e->names = realloc(e->names, cap * sizeof *e->names);
			e->dirs = realloc(e->dirs, cap);
		}
		e->names[e->count] = strdup(n);
		e->dirs[e->count++] = (uint8_t)dir;
	}
	closedir(d);
	e->obj.vtbl = enum_vtbl;
	e->obj.ref = 1;
	e->obj.iid = &IID_IEnumIDList;
	e->obj.destroy = enum_destroy;
	*ppenum = e;
	return S_OK;
}

static HRESULT folder_bind(Folder *f, const IDL *pidl, void *pbc, const GUID *riid, void **ppv)
{
	if (!ppv)
		return E_POINTER;
	*ppv = NULL;
	if (!guid_eq(riid, &IID_IShellFolder) && !guid_eq(riid, &IID_IUnknown))
		return E_NOINTERFACE;
	char *path = idl_path(f->path, pidl);
	if (!is_dir(path)) {
		HRESULT hr = access(path, F_OK) == 0 ? E_INVALIDARG : HR_WIN32(ERROR_FILE_NOT_FOUND);
		free(path);
		return hr;
	}
	*ppv = new_folder(path);
	return S_OK;
}

/* Column 0 (name): folders first, then the logical order of the names, item by item. */
static HRESULT folder_compare(Folder *f, intptr_t lParam, const IDL *a, const IDL *b)
{
	int r = 0;
	for (; !r && item_cb(a) && item_cb(b); a += item_cb(a), b += item_cb(b)) {
		r = (b[2] & ITEM_DIR) - (a[2] & ITEM_DIR);
		if (!r) {
			WCHAR *wa = to_utf16(item_name(a)), *wb = to_utf16(item_name(b));
			r = logical_cmp(wa, wb);
			free(wa);
			free(wb);
		}
		if (!r)
			r = strcmp(item_name(a), item_name(b));
	}
	if (!r)
		r = item_cb(a) ? 1 : item_cb(b) ? -1 : 0;
	return (HRESULT)(uint16_t)(int16_t)(r < 0 ? -1 : r > 0);
}

static HRESULT folder_attributes(Folder *f, UINT cidl, const IDL **apidl, ULONG *inout)
{
	if (!inout || (cidl && !apidl))
		return E_INVALIDARG;
	for (UINT i = 0; i < cidl; i++) {
		char *path = idl_path(f->path, apidl[i]);
		*inout &= attributes(path);
		free(path);
	}
	return S_OK;
}

static HRESULT folder_ui_object(Folder *f, void *hwnd, UINT cidl, const IDL **apidl, const GUID *riid, UINT *reserved, void **ppv)
{
	if (ppv)
		*ppv = NULL;
	return E_NOTIMPL;
}

static HRESULT folder_name(Folder *f, const IDL *pidl, DWORD flags, STRRET *name)
{
	if (!name)
		return E_INVALIDARG;
	char *path = idl_path(f->path, pidl);
	int full = (flags & SHGDN_FORPARSING) && !(flags & SHGDN_INFOLDER);
	name->uType = 0;
	name->u.pOleStr = to_utf16(full ? path : last_name(path));
	free(path);
	return S_OK;
}

/* Renames the item in this folder; ppidlOut gets the item under its new name. */
static HRESULT folder_set_name(Folder *f, void *hwnd, const IDL *pidl, const WCHAR *name, DWORD flags, IDL **ppidlOut)
{
	if (ppidlOut)
		*ppidlOut = NULL;
	if (!pidl || !item_cb(pidl) || !name || !name[0])
		return E_INVALIDARG;
	char *s = to_utf8(name), *from = idl_path(f->path, pidl), *to = NULL;
	HRESULT hr = S_OK;
	if (strpbrk(s, "/\\"))
		hr = E_INVALIDARG;
	else {
		to = join(f->path, s);
		if (access(to, F_OK) == 0)
			hr = HR_WIN32(ERROR_ALREADY_EXISTS);
		else if (rename(from, to) != 0)
			hr = HR_WIN32(win32_error(errno));
		else if (ppidlOut)
			*ppidlOut = make_idl(to, strcmp(f->path, "/") ? strlen(f->path) : 0, 1);
	}
	free(s);
	free(from);
	free(to);
	return hr;
}

static const void *const folder_vtbl[13] = {
	obj_qi, obj_addref, obj_release,
	folder_parse, folder_enum, folder_bind, not_implemented /* BindToStorage */, folder_compare,
	not_implemented /* CreateViewObject */, folder_attributes, folder_ui_object, folder_name, folder_set_name,
};

EXPORT HRESULT SHGetDesktopFolder(void **ppv)
{
	if (!ppv)
		return E_INVALIDARG;
	*ppv = new_folder(strdup("/"));
	return S_OK;
}

/* The folder that holds the list's last item (the root binds to itself). */
EXPORT HRESULT SHBindToParent(const IDL *pidl, const GUID *riid, void **ppv, const IDL **ppidlLast)
{
	if (!ppv)
		return E_POINTER;
	*ppv = NULL;
	if (!pidl)
		return E_INVALIDARG;
	if (!guid_eq(riid, &IID_IShellFolder) && !guid_eq(riid, &IID_IUnknown))
		return E_NOINTERFACE;
	const IDL *last = ILFindLastID(pidl);
	size_t n = (size_t)(last - pidl);
	IDL *parent = malloc(n + 2);
	memcpy(parent, pidl, n);
	parent[n] = parent[n + 1] = 0;
	*ppv = new_folder(idl_path("/", parent));
	free(parent);
	if (ppidlLast)
		*ppidlLast = last;
	return S_OK;
}

EXPORT HRESULT StrRetToBuf(STRRET *sr, const IDL *pidl, WCHAR *buf, UINT cch)
{
	if (!sr || !buf || !cch || sr->uType != 0)
		return E_FAIL;
	size_t n = wlen(sr->u.pOleStr);
	if (n >= cch)
		n = cch - 1;
	memcpy(buf, sr->u.pOleStr, n * sizeof(WCHAR));
	buf[n] = 0;
	free(sr->u.pOleStr);
	sr->u.pOleStr = NULL;
	return S_OK;
}

/* ---- ole32: the COM classes that the program creates ----------------------------------- */

/* Mono's corlib makes a COM object through CoCreateInstance in "ole32.dll", which the program's
   dllmap doesn't reach: when this library is loaded (at the program's first mapped call), it maps
   that name to itself for every assembly, through the mono process's mono_dllmap_insert. */
__attribute__((constructor)) static void map_ole32(void)
{
	void (*insert)(void *, const char *, const char *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_dllmap_insert");
	Dl_info self;
	if (insert && dladdr((void *)map_ole32, &self) && self.dli_fname)
		insert(NULL, "ole32.dll", NULL, self.dli_fname, NULL);
}

static const GUID CLSID_ShellLink         = {0x00021401, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID CLSID_InternetShortcut  = {0xFBF23B40, 0xE3F0, 0x101B, {0x84, 0x88, 0x00, 0xAA, 0x00, 0x3E, 0x56, 0xF8}};
static const GUID CLSID_ActiveDesktop     = {0x75048700, 0xEF1F, 0x11D0, {0x98, 0x88, 0x00, 0x60, 0x97, 0xDE, 0xAC, 0xF9}};
static const GUID IID_IShellLinkW         = {0x000214F9, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IUniformResourceLocatorW = {0xCABB0DA0, 0xDA57, 0x11CF, {0x99, 0x74, 0x00, 0x20, 0xAF, 0xD7, 0x97, 0x62}};
static const GUID IID_IActiveDesktop      = {0xF490EB00, 0x1240, 0x11D1, {0x98, 0x88, 0x00, 0x60, 0x97, 0xDE, 0xAC, 0xF9}};
static const GUID IID_IPersistFile        = {0x0000010B, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

/* A shell link, an Internet shortcut or the Active Desktop: its main interface, with IPersistFile
   beside it for the two shortcuts, over a target (the link's path, the URL, the wallpaper) and the
   link's arguments. */
typedef struct {
	Obj obj;
	const void *persist; /* IPersistFile's vtable, NULL for the desktop */
	char *target, *args;
} Shortcut;

static Shortcut *of_persist(void *p) { return (Shortcut *)((char *)p - offsetof(Shortcut, persist)); }

static HRESULT shortcut_qi(Shortcut *s, const GUID *riid, void **ppv)
{
	if (ppv && s->persist && guid_eq(riid, &IID_IPersistFile)) {
		obj_addref(&s->obj);
		*ppv = &s->persist;
		return S_OK;
	}
	return obj_qi(&s->obj, riid, ppv);
}

static void shortcut_destroy(Obj *o)
{
	Shortcut *s = (Shortcut *)o;
	free(s->target);
	free(s->args);
	free(s);
}

static HRESULT set_string(char **field, const WCHAR *value)
{
	free(*field);
	*field = to_utf8(value);
	return S_OK;
}

/* Copies the string into a caller's buffer of cch characters, cut to fit. */
static HRESULT get_string(const char *s, WCHAR *buf, int cch)
{
	if (!buf || cch <= 0)
		return E_INVALIDARG;
	WCHAR *w = to_utf16(s ? s : "");
	size_t n = wlen(w);
	if (n >= (size_t)cch)
		n = (size_t)cch - 1;
	memcpy(buf, w, n * sizeof(WCHAR));
	buf[n] = 0;
	free(w);
	return S_OK;
}

/* IShellLinkW: the path and the arguments; Resolve leaves the target where the link says. */
static HRESULT link_get_path(Shortcut *s, WCHAR *buf, int cch, void *fd, DWORD flags)
{
	HRESULT hr = get_string(s->target, buf, cch);
	return hr == S_OK && (!s->target || !s->target[0]) ? S_FALSE : hr;
}
static HRESULT link_get_args(Shortcut *s, WCHAR *buf, int cch) { return get_string(s->args, buf, cch); }
static HRESULT link_set_args(Shortcut *s, const WCHAR *args) { return set_string(&s->args, args); }
static HRESULT link_resolve(Shortcut *s, void *hwnd, DWORD flags) { return S_OK; }
static HRESULT link_set_path(Shortcut *s, const WCHAR *path) { return set_string(&s->target, path); }

static const void *const link_vtbl[21] = {
	shortcut_qi, obj_addref, obj_release, link_get_path,
	not_implemented /* GetIDList */, not_implemented /* SetIDList */,
	not_implemented /* GetDescription */, not_implemented /* SetDescription */,
	not_implemented /* GetWorkingDirectory */, not_implemented /* SetWorkingDirectory */,
	link_get_args, link_set_args, not_implemented /* GetHotkey */, not_implemented /* SetHotkey */,
	not_implemented /* GetShowCmd */, not_implemented /* SetShowCmd */,
	not_implemented /* GetIconLocation */, not_implemented /* SetIconLocation */,
	not_implemented /* SetRelativePath */, link_resolve, link_set_path,
};

/* IUniformResourceLocatorW: the URL; GetURL's string is the caller's to free with CoTaskMemFree. */
static HRESULT url_set(Shortcut *s, const WCHAR *url, DWORD flags) { return set_string(&s->target, url); }

static HRESULT url_get(Shortcut *s, WCHAR **url)
{
	if (!url)
		return E_POINTER;
	*url = s->target && s->target[0] ? to_utf16(s->target) : NULL;
	return *url ? S_OK : S_FALSE;
}

static const void *const url_vtbl[5] = { shortcut_qi, obj_addref, obj_release, url_set, url_get };

/* IActiveDesktop: there is no desktop here to draw the wallpaper on; SetWallpaper keeps the path. */
static HRESULT desktop_apply(Shortcut *s, DWORD flags) { return S_OK; }
static HRESULT desktop_set_wallpaper(Shortcut *s, const WCHAR *path, DWORD reserved) { return set_string(&s->target, path); }

static const void *const desktop_vtbl[6] = {
	shortcut_qi, obj_addref, obj_release, desktop_apply, not_implemented /* GetWallpaper */, desktop_set_wallpaper,
};

/* IPersistFile over the file forms: the .url text form ("[InternetShortcut]" with its "URL=" line)
   and, for a link, the stand-in's own plain form in the same shape ("[ShellLink]" with "Path=" and
   "Arguments="), not Windows' binary one. */
static HRESULT persist_qi(void *p, const GUID *riid, void **ppv) { return shortcut_qi(of_persist(p), riid, ppv); }
static ULONG persist_addref(void *p) { return obj_addref(&of_persist(p)->obj); }
static ULONG persist_release(void *p) { return obj_release(&of_persist(p)->obj); }

static HRESULT persist_load(void *p, const WCHAR *name, DWORD mode)
{
	Shortcut *s = of_persist(p);
	int url = s->obj.vtbl == url_vtbl, in = 0, found = 0;
	char *path = to_utf8(name), *line = NULL, *eq, **field;
	size_t cap = 0;
	FILE *f = fopen(path, "r");
	free(path);
	if (!f)
		return HR_WIN32(win32_error(errno));
	while (getline(&line, &cap, f) > 0) {
		line[strcspn(line, "\r\n")] = 0;
		eq = strchr(line, '=');
		if (line[0] == '[')
			in = strcasecmp(line, url ? "[InternetShortcut]" : "[ShellLink]") == 0;
		else if (in && eq) {
			*eq = 0;
			field = strcasecmp(line, url ? "URL" : "Path") == 0 ? &s->target
				: !url && strcasecmp(line, "Arguments") == 0 ? &s->args : NULL;
			if (field) {
				free(*field);
				*field = strdup(eq + 1);
				found |= field == &s->target;
			}
		}
	}
	free(line);
	fclose(f);
	return found ? S_OK : E_FAIL;
}

static HRESULT persist_save(void *p, const WCHAR *name, BOOL remember)
{
	Shortcut *s = of_persist(p);
	if (!name)
		return E_INVALIDARG;
	char *path = to_utf8(name);
	FILE *f = fopen(path, "w");
	free(path);
	if (!f)
		return HR_WIN32(win32_error(errno));
	if (s->obj.vtbl == url_vtbl)
		fprintf(f, "[InternetShortcut]\nURL=%s\n", s->target ? s->target : "");
	else
		fprintf(f, "[ShellLink]\nPath=%s\nArguments=%s\n", s->target ? s->target : "", s->args ? s->args : "");
	return fclose(f) == 0 ? S_OK : HR_WIN32(win32_error(errno));
}

static const void *const persist_vtbl[9] = {
	persist_qi, persist_addref, persist_release, not_implemented /* GetClassID */, not_implemented /* IsDirty */,
	persist_load, persist_save, not_implemented /* SaveCompleted */, not_implemented /* GetCurFile */,
};

/* The three classes above; any other is not registered. */
EXPORT HRESULT CoCreateInstance(const GUID *clsid, void *outer, DWORD context, const GUID *riid, void **ppv)
{
	static const struct { const GUID *clsid, *iid; const void *const *vtbl; int persist; } classes[] = {
		{&CLSID_ShellLink, &IID_IShellLinkW, link_vtbl, 1},
		{&CLSID_InternetShortcut, &IID_IUniformResourceLocatorW, url_vtbl, 1},
		{&CLSID_ActiveDesktop, &IID_IActiveDesktop, desktop_vtbl, 0},
	};
	if (!ppv)
		return E_POINTER;
	*ppv = NULL;
	for (size_t i = 0; i < sizeof classes / sizeof *classes; i++) {
		if (!guid_eq(clsid, classes[i].clsid))
			continue;
		Shortcut *s = calloc(1, sizeof *s);
		s->obj.vtbl = classes[i].vtbl;
		s->obj.ref = 1;
		s->obj.iid = classes[i].iid;
		s->obj.destroy = shortcut_destroy;
		s->persist = classes[i].persist ? persist_vtbl : NULL;
		HRESULT hr = shortcut_qi(s, riid, ppv);
		obj_release(&s->obj);
		return hr;
	}
	return (HRESULT)0x80040154; /* REGDB_E_CLASSNOTREG */
}

typedef struct {
	void *hIcon;
	int iIcon;
	DWORD dwAttributes;
	char szDisplayName[260];
	char szTypeName[80];
} SHFILEINFOA;

/* Display name, type name and attributes; there is no system image list, so icon requests fail. */
EXPORT uintptr_t SHGetFileInfo(const void *pathOrIdl, DWORD fileAttr, SHFILEINFOA *psfi, UINT cb, UINT flags)
{
	enum { ICON = 0x100, DISPLAYNAME = 0x200, TYPENAME = 0x400, ATTRIBUTES = 0x800, SYSICONINDEX = 0x4000,
		PIDL = 0x8, USEFILEATTRIBUTES = 0x10 };
	if (!pathOrIdl || !psfi || (flags & (ICON | SYSICONINDEX)))
		return 0;
	char *path = flags & PIDL ? idl_path("/", pathOrIdl) : strdup(pathOrIdl);
	int dir = flags & USEFILEATTRIBUTES ? (fileAttr & 0x10) != 0 : is_dir(path);
	uintptr_t ok = (flags & USEFILEATTRIBUTES) || access(path, F_OK) == 0;
	if (ok && (flags & DISPLAYNAME))
		snprintf(psfi->szDisplayName, sizeof psfi->szDisplayName, "%s", last_name(path));
	if (ok && (flags & TYPENAME)) {
		const char *ext = strrchr(last_name(path), '.');
		if (dir || !ext || !ext[1])
			snprintf(psfi->szTypeName, sizeof psfi->szTypeName, "%s", dir ? "File folder" : "File");
		else {
			snprintf(psfi->szTypeName, sizeof psfi->szTypeName, "%s File", ext + 1);
			for (char *c = psfi->szTypeName; *c != ' '; c++)
				*c = (char)(*c >= 'a' && *c <= 'z' ? *c - 32 : *c);
		}
	}
	if (ok && (flags & ATTRIBUTES))
		psfi->dwAttributes = attributes(path);
	free(path);
	return ok;
}

/* ---- SHFileOperation -------------------------------------------------------------------- */

typedef struct {
	void *hwnd;
	UINT wFunc;
	const WCHAR *pFrom;
	const WCHAR *pTo;
	uint16_t fFlags;
	BOOL fAnyOperationsAborted;
	void *hNameMappings;
	const WCHAR *lpszProgressTitle;
} SHFILEOPSTRUCTW;

enum { FO_MOVE = 1, FO_COPY, FO_DELETE, FO_RENAME };
enum { FOF_MULTIDESTFILES = 0x1, FOF_RENAMEONCOLLISION = 0x8, FOF_NOCONFIRMATION = 0x10, FOF_ALLOWUNDO = 0x40 };

/* The paths of a double-null-terminated list, normalized; returns their count. */
static size_t path_list(const WCHAR *list, char ***out)
{
	size_t n = 0;
	*out = NULL;
	for (const WCHAR *p = list; p && *p; p += wlen(p) + 1) {
		char *s = to_utf8(p);
		*out = realloc(*out, (n + 1) * sizeof **out);
		(*out)[n++] = norm_path("/", s);
		free(s);
	}
	return n;
}

static int remove_entry(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
	return remove(path);
}

static int remove_tree(const char *path)
{
	return nftw(path, remove_entry, 16, FTW_DEPTH | FTW_PHYS);
}

static int copy_tree(const char *from, const char *to)
{
	struct stat st;
	if (stat(from, &st) != 0)
		return -1;
	if (S_ISDIR(st.st_mode)) {
		DIR *d = opendir(from);
		if (!d || mkdir(to, st.st_mode & 07777) != 0) {
			if (d)
				closedir(d);
			return -1;
		}
		int r = 0;
		for (struct dirent *de; r == 0 && (de = readdir(d));) {
			if (strcmp(de->d_name, ".") == 0 || strcmp(de->d_name, "..") == 0)
				continue;
			char *a = join(from, de->d_name), *b = join(to, de->d_name);
			r = copy_tree(a, b);
			free(a);
			free(b);
		}
		closedir(d);
		return r;
	}
	FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wbx") : NULL;
	char buf[65536];
	size_t n;
	int r = in && out ? 0 : -1;
	while (r == 0 && (n = fread(buf, 1, sizeof buf, in)) > 0)
		if (fwrite(buf, 1, n, out) != n)
			r = -1;
	if (in && ferror(in))
		r = -1;
	if (out && fclose(out) != 0)
		r = -1;
	if (in)
		fclose(in);
	if (r == 0) {
		struct timespec times[2] = {st.st_atim, st.st_mtim};
		chmod(to, st.st_mode & 07777);
		utimensat(AT_FDCWD, to, times, 0);
	}
	return r;
}

/* A free name in folder for base: "name - Copy.ext" (copy in place), else "name (2).ext", ... */
static char *free_name(const char *folder, const char *base, int copyInPlace)
{
	const char *dot = strrchr(base, '.');
	size_t stem = dot && dot != base ? (size_t)(dot - base) : strlen(base);
	char *name = malloc(strlen(base) + 32), *path = NULL;
	for (int i = copyInPlace ? 1 : 2;; i++) {
		snprintf(name, strlen(base) + 32, "%.*s%s", (int)stem, base, copyInPlace ? " - Copy" : "");
		if (i > 1)
			sprintf(name + strlen(name), " (%d)", i);
		strcat(name, base + stem);
		free(path);
		path = join(folder, name);
		if (access(path, F_OK) != 0)
			break;
	}
	free(name);
	return path;
}

/* Moves path into the user's trash (freedesktop.org layout); -1 with errno when it can't. */
static int move_to_trash(const char *path)
{
	const char *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
	char root[4096], files[4200], info[4200];
	if (data && data[0])
		snprintf(root, sizeof root, "%s/Trash", data);
	else
		snprintf(root, sizeof root, "%s/.local/share/Trash", home ? home : "");
	snprintf(files, sizeof files, "%s/files", root);
	snprintf(info, sizeof info, "%s/info", root);
	char *base = norm_path("/", root);
	for (char *c = base + 1;; c++)
		if (*c == '/' || !*c) {
			char keep = *c;
			*c = 0;
			mkdir(base, 0700);
			if (!(*c = keep))
				break;
		}
	free(base);
	mkdir(files, 0700);
	mkdir(info, 0700);
	char *target = join(files, last_name(path));
	if (access(target, F_OK) == 0) {
		free(target);
		target = free_name(files, last_name(path), 0);
	}
	char infoPath[4400];
	snprintf(infoPath, sizeof infoPath, "%s/%s.trashinfo", info, last_name(target));
	FILE *f = fopen(infoPath, "wx");
	if (!f) {
		free(target);
		return -1;
	}
	char date[32];
	time_t now = time(NULL);
	strftime(date, sizeof date, "%Y-%m-%dT%H:%M:%S", localtime(&now));
	fputs("[Trash Info]\nPath=", f);
	for (const unsigned char *c = (const unsigned char *)path; *c; c++)
		fprintf(f, strchr("/-_.~", *c) || (*c >= '0' && *c <= '9') || ((*c | 32) >= 'a' && (*c | 32) <= 'z') ? "%c" : "%%%02X", *c);
	fprintf(f, "\nDeletionDate=%s\n", date);
	fclose(f);
	int r = rename(path, target);
	if (r != 0) {
		int e = errno;
		unlink(infoPath);
		errno = e;
	}
	free(target);
	return r;
}

/* Deletes path, to the trash with FOF_ALLOWUNDO; where the trash is on another device, for good,
   as Windows does on drives without a recycle bin. Returns the Win32 error. */
static int delete_item(const char *path, int undo)
{
	if (undo && move_to_trash(path) == 0)
		return 0;
	if (undo && errno != EXDEV)
		return (int)win32_error(errno);
	return remove_tree(path) == 0 ? 0 : (int)win32_error(errno);
}

/* Copies or moves src to dest: into it when it is a folder, else to that name. */
static int copy_or_move(const char *src, const char *dest, UINT func, UINT flags)
{
	char *dst = is_dir(dest) ? join(dest, last_name(src)) : strdup(dest);
	size_t sl = strlen(src);
	int err = 0, inPlace = strcmp(dst, src) == 0;
	errno = 0;
	if (strncmp(dst, src, sl) == 0 && dst[sl] == '/') {
		err = 87; /* into itself */
	} else if (inPlace && func == FO_MOVE) {
	} else if (access(dst, F_OK) == 0 && (flags & FOF_RENAMEONCOLLISION)) {
		char *folder = strdup(dst);
		*strrchr(folder, '/') = 0;
		char *name = free_name(folder[0] ? folder : "/", last_name(dst), inPlace);
		free(folder);
		free(dst);
		dst = name;
	} else if (access(dst, F_OK) == 0 && (inPlace || !(flags & FOF_NOCONFIRMATION) || remove_tree(dst) != 0)) {
		err = ERROR_ALREADY_EXISTS;
	}
	if (!err && !(inPlace && func == FO_MOVE)) {
		if (func == FO_MOVE && rename(src, dst) == 0)
			;
		else if (func == FO_MOVE && errno != EXDEV)
			err = (int)win32_error(errno);
		else if (copy_tree(src, dst) != 0 || (func == FO_MOVE && remove_tree(src) != 0))
			err = (int)win32_error(errno ? errno : EIO);
	}
	free(dst);
	return err;
}

/* Copy, move, rename or delete the listed paths, as Explorer does; 0 when all went well, else
   the Win32 code of the first failure. */
EXPORT int SHFileOperation(SHFILEOPSTRUCTW *op)
{
	if (!op)
		return 87;
	char **from, **to;
	size_t nFrom = path_list(op->pFrom, &from), nTo = path_list(op->pTo, &to);
	int err = nFrom ? 0 : 87, multi = (op->fFlags & FOF_MULTIDESTFILES) != 0;
	op->fAnyOperationsAborted = 0;
	if (!err && (op->wFunc == FO_COPY || op->wFunc == FO_MOVE) && nFrom > 1 && !multi && nTo && !is_dir(to[0]))
		mkdir(to[0], 0777);
	for (size_t i = 0; i < nFrom && !err; i++) {
		const char *dest = i < nTo && multi ? to[i] : nTo ? to[0] : NULL;
		if (access(from[i], F_OK) != 0)
			err = ERROR_FILE_NOT_FOUND;
		else if (op->wFunc == FO_DELETE)
			err = delete_item(from[i], (op->fFlags & FOF_ALLOWUNDO) != 0);
		else if (!dest || (op->wFunc != FO_COPY && op->wFunc != FO_MOVE && op->wFunc != FO_RENAME))
			err = 87;
		else if (op->wFunc != FO_RENAME)
			err = copy_or_move(from[i], dest, op->wFunc, op->fFlags);
		else if (access(dest, F_OK) == 0)
			err = ERROR_ALREADY_EXISTS;
		else if (rename(from[i], dest) != 0)
			err = (int)win32_error(errno);
	}
	for (size_t i = 0; i < nFrom; i++)
		free(from[i]);
	for (size_t i = 0; i < nTo; i++)
		free(to[i]);
	free(from);
	free(to);
	return err;
}

/* ---- memory: handles lead a block of the given size, with a lock count ------------------- */

typedef struct {
	uint32_t magic;
	int locks;
	size_t size;
	uint64_t pad;
} Block;

#define BLOCK_MAGIC 0x4D454D42u

static Block *block(void *h)
{
	Block *b = h;
	if (b && b->magic == BLOCK_MAGIC)
		return b;
	errno = ERROR_INVALID_HANDLE;
	return NULL;
}

static void *mem_alloc(size_t size)
{
	Block *b = calloc(1, sizeof(Block) + size);
	if (!b) {
		errno = 8; /* ERROR_NOT_ENOUGH_MEMORY */
		return NULL;
	}
	b->magic = BLOCK_MAGIC;
	b->size = size;
	return b;
}

static void *mem_free(void *h)
{
	Block *b = block(h);
	if (!b)
		return h;
	b->magic = 0;
	free(b);
	return NULL;
}

static void *mem_lock(void *h)
{
	Block *b = block(h);
	if (!b)
		return NULL;
	b->locks++;
	return b + 1;
}

static BOOL mem_unlock(void *h)
{
	Block *b = block(h);
	if (!b)
		return 0;
	if (b->locks == 0) {
		errno = ERROR_NOT_LOCKED;
		return 0;
	}
	BOOL still = --b->locks > 0;
	errno = 0;
	return still;
}

EXPORT void *GlobalAlloc(UINT flags, size_t size) { return mem_alloc(size); }
EXPORT void *GlobalFree(void *h) { return mem_free(h); }
EXPORT void *GlobalLock(void *h) { return mem_lock(h); }
EXPORT BOOL GlobalUnlock(void *h) { return mem_unlock(h); }
EXPORT void *LocalAlloc(UINT flags, UINT size) { return mem_alloc(size); }
EXPORT void *LocalFree(void *h) { return mem_free(h); }
EXPORT void *LocalLock(void *h) { return mem_lock(h); }
EXPORT BOOL LocalUnlock(void *h) { return mem_unlock(h); }

EXPORT UINT LocalSize(void *h)
{
	Block *b = block(h);
	return b ? (UINT)b->size : 0;
}

/* ---- icons, installer, messages ----------------------------------------------------------- */

static void *gdiplus(const char *name)
{
	void *lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
	return lib ? dlsym(lib, name) : NULL;
}

/* A blank 32x32 icon: a libgdiplus bitmap, which is what Icon.FromHandle takes on Mono. */
EXPORT void *ExtractAssociatedIcon(void *hInst, const WCHAR *path, uint16_t *piIcon)
{
	int (*create)(int, int, int, int, void *, void **) = gdiplus("GdipCreateBitmapFromScan0");
	int (*startup)(uintptr_t *, const void *, void *) = gdiplus("GdiplusStartup");
	struct { UINT version; void *callback; BOOL noThread, noCodecs; } input = {1, NULL, 0, 0};
	uintptr_t token;
	void *bmp = NULL;
	if (!create || !startup)
		return NULL;
	if (create(32, 32, 0, 0x26200A /* PixelFormat32bppARGB */, NULL, &bmp) == 18 /* not started */
	    && startup(&token, &input, NULL) == 0)
		create(32, 32, 0, 0x26200A, NULL, &bmp);
	if (piIcon)
		*piIcon = 0;
	return bmp;
}

EXPORT BOOL DestroyIcon(void *icon)
{
	int (*dispose)(void *) = gdiplus("GdipDisposeImage");
	return icon && dispose && dispose(icon) == 0;
}

/* The XNA stand-in is present: INSTALLSTATE_DEFAULT. */
EXPORT int MsiQueryProductState(const char *product) { return 5; }

/* Calls a method of a class of Mono's WinForms through the embedding API that the mono process
   exports: on obj (NULL for a static method), through obj's override when virt is set. Returns 1
   when it ran without an exception; *ret gets its result. */
static int winforms(const char *cls, const char *name, void *obj, int virt, void **args, int nargs, void **ret)
{
	void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
	void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
	void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	void *(*virtual_method)(void *, void *) = dlsym(RTLD_DEFAULT, "mono_object_get_virtual_method");
	void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	void *image = image_loaded && class_from_name && method_from_name && virtual_method && invoke
		? image_loaded("System.Windows.Forms") : NULL;
	void *klass = image ? class_from_name(image, "System.Windows.Forms", cls) : NULL;
	void *method = klass ? method_from_name(klass, name, nargs) : NULL, *exc = NULL, *r;
	if (method && virt)
		method = virtual_method(obj, method);
	if (!method)
		return 0;
	r = invoke(method, obj, args, &exc);
	if (ret)
		*ret = r;
	return !exc;
}

static int unboxed_bool(void *boxed)
{
	void *(*unbox)(void *) = dlsym(RTLD_DEFAULT, "mono_object_unbox");
	return boxed && unbox && *(uint8_t *)unbox(boxed);
}

/* Queues the message for the window through Mono's WinForms (XplatUI.PostMessage). */
EXPORT int PostMessage(void *hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
	void *args[4] = {&hwnd, &msg, &wParam, &lParam}, *ret = NULL;
	return winforms("XplatUI", "PostMessage", NULL, 0, args, 4, &ret) && unboxed_bool(ret);
}

/* Shows or hides the window's control through its SetVisibleCore, so that its Visible follows.
   Control's own maps the window without activating it, as SW_SHOWNA (8) and SW_SHOWNOACTIVATE (4)
   ask; the other show commands take the control's override (a Form's activates it). Returns
   whether the window was visible before. */
EXPORT BOOL ShowWindow(void *hwnd, int cmd)
{
	void *control = NULL, *was = NULL, *args[1] = {&hwnd};
	uint8_t show = cmd != 0; /* SW_HIDE */
	if (!winforms("Control", "FromHandle", NULL, 0, args, 1, &control) || !control
	    || !winforms("Control", "get_Visible", control, 0, NULL, 0, &was))
		return 0;
	args[0] = &show;
	winforms("Control", "SetVisibleCore", control, show && cmd != 4 && cmd != 8, args, 1, NULL);
	return unboxed_bool(was);
}

/* Registers the clipboard format's name: one id for each name (its case aside, as on Windows),
   from 0xC000 up. */
EXPORT UINT RegisterClipboardFormat(const WCHAR *format)
{
	static char **names;
	static UINT count;
	static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
	if (!format || !format[0]) {
		errno = 87;
		return 0;
	}
	char *name = to_utf8(format);
	UINT i = 0;
	pthread_mutex_lock(&lock);
	while (i < count && strcasecmp(names[i], name) != 0)
		i++;
	if (i == count) {
		names = realloc(names, (count + 1) * sizeof *names);
		names[count++] = name;
	} else {
		free(name);
	}
	pthread_mutex_unlock(&lock);
	return 0xC000 + i;
}

/* ---- process and thread ids -------------------------------------------------------------- */

EXPORT DWORD GetCurrentProcessId(void) { return (DWORD)getpid(); }
EXPORT int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }

/* ---- nothing done ------------------------------------------------------------------------- */

/* Returns 0 with the last error ERROR_CALL_NOT_IMPLEMENTED. */
#define NOTHING(ret, name, ...) EXPORT ret name(__VA_ARGS__) { errno = 120; return 0; }

/* kernel32 (modules are Windows DLLs, which can't be loaded here) */
EXPORT void *LoadLibrary(const char *name) { errno = ERROR_MOD_NOT_FOUND; return NULL; }
EXPORT void *GetProcAddress(void *module, const char *name) { errno = 127; return NULL; }
NOTHING(BOOL, FreeLibrary, void *module)
NOTHING(DWORD, SetThreadExecutionState, DWORD flags)

/* shell32, ole32 */
EXPORT void SHChangeNotify(int event, UINT flags, const void *item1, const void *item2) { }
EXPORT int SHGetIconOverlayIndexW(const WCHAR *path, int index) { return -1; }

/* user32 */
NOTHING(BOOL, GetClientRect, void *hwnd, void *rect)
NOTHING(BOOL, GetComboBoxInfo, void *hwnd, void *info)
NOTHING(void *, GetFocus, void)
NOTHING(void *, SetFocus, void *hwnd)
NOTHING(void *, GetCapture, void)
NOTHING(void *, GetParent, void *hwnd)
NOTHING(BOOL, AddClipboardFormatListener, void *hwnd)
NOTHING(BOOL, RemoveClipboardFormatListener, void *hwnd)
NOTHING(void *, GetClipboardOwner, void)
EXPORT DWORD GetWindowThreadProcessId(void *hwnd, DWORD *pid) { if (pid) *pid = 0; return 0; }
NOTHING(intptr_t, SendMessage, void *hwnd, int msg, intptr_t wParam, intptr_t lParam)
NOTHING(BOOL, SetWindowText, void *hwnd, const WCHAR *text)
NOTHING(BOOL, SetWindowPos, void *hwnd, void *after, int x, int y, int cx, int cy, UINT flags)
NOTHING(int, GetUpdateRgn, void *hwnd, void *rgn, BOOL erase)
NOTHING(BOOL, EnumWindows, void *proc, intptr_t lParam)
NOTHING(BOOL, EnumChildWindows, void *parent, void *proc, intptr_t lParam)
NOTHING(BOOL, GetWindowRect, void *hwnd, void *rect)
NOTHING(void *, SetWindowsHookEx, int id, void *proc, void *module, int thread)
NOTHING(BOOL, UnhookWindowsHookEx, void *hook)
NOTHING(intptr_t, CallNextHookEx, void *hook, int code, intptr_t wParam, intptr_t lParam)

/* ---- device contexts: GDI is a renderer, not rebuilt here -------------------------------- */

/* The screen's DC and memory DCs are handles that keep the object selected into them; a DIB
   section is the pixel memory that the program fills; nothing is drawn or shown. A window's DC
   stays unavailable: the program draws on it through Graphics.FromHdc, which on Mono takes a
   libgdiplus graphics. */
typedef struct { void *selected; } DC;
static DC screen_dc;
static int stock_bitmap; /* what a new memory DC holds */

EXPORT void *GetDC(void *hwnd)
{
	if (hwnd)
		errno = 120;
	return hwnd ? NULL : &screen_dc;
}

EXPORT int ReleaseDC(void *hwnd, void *hdc) { return hdc == &screen_dc; }

EXPORT void *CreateCompatibleDC(void *hdc)
{
	DC *dc = malloc(sizeof *dc);
	dc->selected = &stock_bitmap;
	return dc;
}

EXPORT int DeleteDC(void *hdc)
{
	if (!hdc || hdc == &screen_dc)
		return 0;
	free(hdc);
	return 1;
}

/* Returns the object selected before. */
EXPORT void *SelectObject(void *hdc, void *obj)
{
	DC *dc = hdc;
	void *old = dc && obj ? dc->selected : NULL;
	if (old)
		dc->selected = obj;
	return old;
}

typedef struct { DWORD biSize; int32_t biWidth, biHeight; uint16_t biPlanes, biBitCount; } BITMAPINFOHEADER;

/* The section's handle is its pixel memory: rows of whole DWORDs, as Windows lays them out. */
EXPORT void *CreateDIBSection(void *hdc, const BITMAPINFOHEADER *info, UINT usage, void **bits, void *section, DWORD offset)
{
	size_t stride = info ? ((size_t)abs(info->biWidth) * info->biBitCount + 31) / 32 * 4 : 0;
	void *p = stride && info->biHeight ? calloc(1, stride * (size_t)abs(info->biHeight)) : NULL;
	if (!p)
		errno = 87;
	if (bits)
		*bits = p;
	return p;
}

/* The program deletes only the DIB sections it makes. */
EXPORT int DeleteObject(void *obj)
{
	free(obj);
	return obj != NULL;
}

EXPORT BOOL UpdateLayeredWindow(void *hwnd, void *dst, void *pt, void *size, void *src, void *srcPt, DWORD key, void *blend, DWORD flags)
{
	return hwnd != NULL;
}

/* ---- winmm: the multimedia timer ---------------------------------------------------------- */

/* Each timer is a thread that sleeps to its next deadline and calls the callback (Mono attaches
   the thread when it enters the managed delegate). timeKillEvent only marks the timer dead and the
   thread ends at its next wake-up: it doesn't wait for a callback in progress, which may itself be
   waiting on the thread that kills the timer. */
typedef void (*TimeProc)(UINT id, UINT msg, uintptr_t user, uintptr_t dw1, uintptr_t dw2);
typedef struct Timer { struct Timer *next; UINT id, delay, periodic; volatile int alive; TimeProc proc; uintptr_t user; } Timer;
static Timer *timers;
static UINT last_timer;
static pthread_mutex_t timers_lock = PTHREAD_MUTEX_INITIALIZER;

EXPORT UINT timeGetDevCaps(UINT *caps, UINT size)
{
	if (!caps || size < 2 * sizeof(UINT))
		return 11; /* MMSYSERR_INVALPARAM */
	caps[0] = 1; /* wPeriodMin, ms */
	caps[1] = 1000000; /* wPeriodMax */
	return 0;
}

static void *timer_run(void *arg)
{
	Timer *t = arg, **p;
	struct timespec at, now;
	clock_gettime(CLOCK_MONOTONIC, &at);
	while (t->alive) {
		at.tv_nsec += (long)(t->delay % 1000) * 1000000;
		at.tv_sec += t->delay / 1000 + at.tv_nsec / 1000000000;
		at.tv_nsec %= 1000000000;
		clock_gettime(CLOCK_MONOTONIC, &now);
		if (at.tv_sec < now.tv_sec || (at.tv_sec == now.tv_sec && at.tv_nsec < now.tv_nsec))
			at = now; /* a late tick isn't made up with a burst */
		while (clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &at, NULL) == EINTR)
			;
		if (!t->alive)
			break;
		t->proc(t->id, 0, t->user, 0, 0);
		if (!t->periodic)
			break;
	}
	pthread_mutex_lock(&timers_lock);
	for (p = &timers; *p != t; p = &(*p)->next)
		;
	*p = t->next;
	pthread_mutex_unlock(&timers_lock);
	free(t);
	return NULL;
}

/* fuEvent: TIME_PERIODIC is bit 0; the callback kinds other than a function aren't asked for. */
EXPORT UINT timeSetEvent(UINT delay, UINT resolution, TimeProc proc, uintptr_t user, UINT type)
{
	Timer *t = calloc(1, sizeof *t);
	pthread_t thread;
	pthread_attr_t attr;
	UINT id;
	int err;
	if (!t || !proc || delay == 0) {
		free(t);
		return 0;
	}
	t->delay = delay, t->periodic = type & 1, t->alive = 1, t->proc = proc, t->user = user;
	pthread_mutex_lock(&timers_lock);
	if (++last_timer == 0)
		++last_timer;
	t->id = id = last_timer;
	t->next = timers;
	timers = t;
	pthread_attr_init(&attr);
	pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
	err = pthread_create(&thread, &attr, timer_run, t);
	pthread_attr_destroy(&attr);
	if (err) {
		timers = t->next;
		free(t);
	}
	pthread_mutex_unlock(&timers_lock);
	return err ? 0 : id;
}

EXPORT UINT timeKillEvent(UINT id)
{
	Timer *t;
	pthread_mutex_lock(&timers_lock);
	for (t = timers; t && (t->id != id || !t->alive); t = t->next)
		;
	if (t)
		t->alive = 0;
	pthread_mutex_unlock(&timers_lock);
	return t ? 0 : 11; /* MMSYSERR_INVALPARAM */
}
