/*
 * Native stand-in for the few Windows functions the program calls by P/Invoke and Mono on Linux
 * does not have: user32 MapVirtualKey, GetKeyNameTextW, GetAsyncKeyState
 * (src/ISBoxer_Toolkit/ISKey.cs) and WinMM PlaySound (Pages/MappedKeyActions/SoundActionPage.cs).
 * The program's config file maps user32.dll and WinMM.dll to this library with <dllmap>.
 *
 * The keyboard is a US layout: one table of set-1 scan codes (0x1xx = extended key), Windows
 * virtual-key codes, the key names GetKeyNameText gives on that layout, and the X11 keysym of
 * the key. Key state is read from the X server named by $DISPLAY (libX11 is loaded at run time,
 * so no X11 headers are needed to build). Without a display every key reads as up.
 * PlaySound has no audio output here: stopping (a null name) succeeds, playing returns FALSE.
 *
 * Build: gcc -shared -fPIC -O2 -o libISBoxerNative.so isboxer_native.c -ldl -lpthread
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>

typedef struct
{
	unsigned int sc;      /* scan code, 0x100 set for an extended (E0) key */
	unsigned int vk;      /* Windows virtual-key code */
	const char *name;     /* GetKeyNameText name; NULL marks a row used only to map vk to sc */
	unsigned long keysym; /* X11 keysym of the key, 0 if none */
} KeyRow;

/*
 * Lookup rules: scan code -> vk and scan code -> name use the first row with that scan code
 * (and a name); vk -> scan code uses the first row with that vk. So the extended navigation keys
 * come before the numeric keypad rows (VK_HOME is the extended Home key, 0x147), and the keypad
 * keys map to their navigation codes as on Windows with Num Lock off (0x47 gives VK_HOME).
 */
static const KeyRow keys[] =
{
	{ 0x001, 0x1B, "Esc", 0xff1b },
	{ 0x002, 0x31, "1", 0x31 }, { 0x003, 0x32, "2", 0x32 }, { 0x004, 0x33, "3", 0x33 },
	{ 0x005, 0x34, "4", 0x34 }, { 0x006, 0x35, "5", 0x35 }, { 0x007, 0x36, "6", 0x36 },
	{ 0x008, 0x37, "7", 0x37 }, { 0x009, 0x38, "8", 0x38 }, { 0x00A, 0x39, "9", 0x39 },
	{ 0x00B, 0x30, "0", 0x30 },
	{ 0x00C, 0xBD, "-", 0x2d },
	{ 0x00D, 0xBB, "=", 0x3d },
	{ 0x00E, 0x08, "Backspace", 0xff08 },
	{ 0x00F, 0x09, "Tab", 0xff09 },
	{ 0x010, 0x51, "Q", 0x71 }, { 0x011, 0x57, "W", 0x77 }, { 0x012, 0x45, "E", 0x65 },
	{ 0x013, 0x52, "R", 0x72 }, { 0x014, 0x54, "T", 0x74 }, { 0x015, 0x59, "Y", 0x79 },
	{ 0x016, 0x55, "U", 0x75 }, { 0x017, 0x49, "I", 0x69 }, { 0x018, 0x4F, "O", 0x6f },
	{ 0x019, 0x50, "P", 0x70 },
	{ 0x01A, 0xDB, "[", 0x5b },
	{ 0x01B, 0xDD, "]", 0x5d },
	{ 0x01C, 0x0D, "Enter", 0xff0d },
	{ 0x01D, 0xA2, "Ctrl", 0xffe3 },
	{ 0x01E, 0x41, "A", 0x61 }, { 0x01F, 0x53, "S", 0x73 }, { 0x020, 0x44, "D", 0x64 },
	{ 0x021, 0x46, "F", 0x66 }, { 0x022, 0x47, "G", 0x67 }, { 0x023, 0x48, "H", 0x68 },
	{ 0x024, 0x4A, "J", 0x6a }, { 0x025, 0x4B, "K", 0x6b }, { 0x026, 0x4C, "L", 0x6c },
	{ 0x027, 0xBA, ";", 0x3b },
	{ 0x028, 0xDE, "'", 0x27 },
	{ 0x029, 0xC0, "`", 0x60 },
	{ 0x02A, 0xA0, "Shift", 0xffe1 },
	{ 0x02B, 0xDC, "\\", 0x5c },
	{ 0x02C, 0x5A, "Z", 0x7a }, { 0x02D, 0x58, "X", 0x78 }, { 0x02E, 0x43, "C", 0x63 },
	{ 0x02F, 0x56, "V", 0x76 }, { 0x030, 0x42, "B", 0x62 }, { 0x031, 0x4E, "N", 0x6e },
	{ 0x032, 0x4D, "M", 0x6d },
	{ 0x033, 0xBC, ",", 0x2c },
	{ 0x034, 0xBE, ".", 0x2e },
	{ 0x035, 0xBF, "/", 0x2f },
	{ 0x036, 0xA1, "Right Shift", 0xffe2 },
	{ 0x037, 0x6A, "Num *", 0xffaa },
	{ 0x038, 0xA4, "Alt", 0xffe9 },
	{ 0x039, 0x20, "Space", 0x20 },
	{ 0x03A, 0x14, "Caps Lock", 0xffe5 },
	{ 0x03B, 0x70, "F1", 0xffbe }, { 0x03C, 0x71, "F2", 0xffbf }, { 0x03D, 0x72, "F3", 0xffc0 },
	{ 0x03E, 0x73, "F4", 0xffc1 }, { 0x03F, 0x74, "F5", 0xffc2 }, { 0x040, 0x75, "F6", 0xffc3 },
	{ 0x041, 0x76, "F7", 0xffc4 }, { 0x042, 0x77, "F8", 0xffc5 }, { 0x043, 0x78, "F9", 0xffc6 },
	{ 0x044, 0x79, "F10", 0xffc7 },
	{ 0x045, 0x13, "Pause", 0xff13 },
	{ 0x046, 0x91, "Scroll Lock", 0xff14 },
	{ 0x057, 0x7A, "F11", 0xffc8 },
	{ 0x058, 0x7B, "F12", 0xffc9 },
	{ 0x064, 0x7C, "F13", 0xffca }, { 0x065, 0x7D, "F14", 0xffcb }, { 0x066, 0x7E, "F15", 0xffcc },
	{ 0x067, 0x7F, "F16", 0xffcd }, { 0x068, 0x80, "F17", 0xffce }, { 0x069, 0x81, "F18", 0xffcf },
	{ 0x06A, 0x82, "F19", 0xffd0 }, { 0x06B, 0x83, "F20", 0xffd1 }, { 0x06C, 0x84, "F21", 0xffd2 },
	{ 0x06D, 0x85, "F22", 0xffd3 }, { 0x06E, 0x86, "F23", 0xffd4 }, { 0x076, 0x87, "F24", 0xffd5 },

	/* extended keys */
	{ 0x11C, 0x0D, "Num Enter", 0xff8d },
	{ 0x11D, 0xA3, "Right Ctrl", 0xffe4 },
	{ 0x135, 0x6F, "Num /", 0xffaf },
	{ 0x137, 0x2C, "Prnt Scrn", 0xff61 },
	{ 0x138, 0xA5, "Right Alt", 0xffea },
	{ 0x145, 0x90, "Num Lock", 0xff7f },
	{ 0x146, 0x03, "Break", 0xff6b },
	{ 0x147, 0x24, "Home", 0xff50 },
	{ 0x148, 0x26, "Up", 0xff52 },
	{ 0x149, 0x21, "Page Up", 0xff55 },
	{ 0x14B, 0x25, "Left", 0xff51 },
	{ 0x14D, 0x27, "Right", 0xff53 },
	{ 0x14F, 0x23, "End", 0xff57 },
	{ 0x150, 0x28, "Down", 0xff54 },
	{ 0x151, 0x22, "Page Down", 0xff56 },
	{ 0x152, 0x2D, "Insert", 0xff63 },
	{ 0x153, 0x2E, "Delete", 0xffff },
	{ 0x15B, 0x5B, "Left Windows", 0xffeb },
	{ 0x15C, 0x5C, "Right Windows", 0xffec },
	{ 0x15D, 0x5D, "Application", 0xff67 },

	/* numeric keypad (Num Lock off) */
	{ 0x047, 0x24, "Num 7", 0xff95 },
	{ 0x048, 0x26, "Num 8", 0xff97 },
	{ 0x049, 0x21, "Num 9", 0xff9a },
	{ 0x04A, 0x6D, "Num -", 0xffad },
	{ 0x04B, 0x25, "Num 4", 0xff96 },
	{ 0x04C, 0x0C, "Num 5", 0xff9d },
	{ 0x04D, 0x27, "Num 6", 0xff98 },
	{ 0x04E, 0x6B, "Num +", 0xffab },
	{ 0x04F, 0x23, "Num 1", 0xff9c },
	{ 0x050, 0x28, "Num 2", 0xff99 },
	{ 0x051, 0x22, "Num 3", 0xff9b },
	{ 0x052, 0x2D, "Num 0", 0xff9e },
	{ 0x053, 0x2E, "Num Del", 0xff9f },

	/* virtual keys that only map to a scan code */
	{ 0x047, 0x67, NULL, 0xffb7 }, { 0x048, 0x68, NULL, 0xffb8 }, { 0x049, 0x69, NULL, 0xffb9 },
	{ 0x04B, 0x64, NULL, 0xffb4 }, { 0x04C, 0x65, NULL, 0xffb5 }, { 0x04D, 0x66, NULL, 0xffb6 },
	{ 0x04F, 0x61, NULL, 0xffb1 }, { 0x050, 0x62, NULL, 0xffb2 }, { 0x051, 0x63, NULL, 0xffb3 },
	{ 0x052, 0x60, NULL, 0xffb0 }, { 0x053, 0x6E, NULL, 0xffae },
	{ 0x02A, 0x10, NULL, 0 },  /* VK_SHIFT   -> left Shift */
	{ 0x01D, 0x11, NULL, 0 },  /* VK_CONTROL -> left Ctrl */
	{ 0x038, 0x12, NULL, 0 },  /* VK_MENU    -> left Alt */
};

#define KEY_COUNT (sizeof(keys) / sizeof(keys[0]))

static const KeyRow *row_by_sc(unsigned int sc, int named)
{
	size_t i;
	for (i = 0; i < KEY_COUNT; i++)
		if (keys[i].sc == sc && (!named || keys[i].name != NULL))
			return &keys[i];
	return NULL;
}

static const KeyRow *row_by_vk(unsigned int vk)
{
	size_t i;
	for (i = 0; i < KEY_COUNT; i++)
		if (keys[i].vk == vk)
			return &keys[i];
	return NULL;
}

/* 0xE0xx, 0xE1xx (Windows' extended prefixes) and 0x1xx all mean "extended". */
static unsigned int normalize_sc(unsigned int code)
{
	unsigned int high = (code >> 8) & 0xFF;
	return (code & 0xFF) | ((high == 0xE0 || high == 0xE1 || high == 0x01) ? 0x100 : 0);
}

/* VK_SHIFT, VK_CONTROL or VK_MENU for a left or right one (0xA0-0xA5); any other vk as it is. */
static unsigned int either_side_vk(unsigned int vk)
{
	return (vk >= 0xA0 && vk <= 0xA5) ? 0x10 + (vk - 0xA0) / 2 : vk;
}

/* uMapType values of MapVirtualKey that ISKey.cs uses */
#define MAPVK_VK_TO_VSC     0
#define MAPVK_VSC_TO_VK_EX  3
#define MAPVK_VK_TO_VSC_EX  4

unsigned int MapVirtualKey(unsigned int code, unsigned int type)
{
	const KeyRow *row;
	switch (type)
	{
	case MAPVK_VK_TO_VSC:
	case MAPVK_VK_TO_VSC_EX:
		row = row_by_vk(code);
		if (row == NULL)
			return 0;
		if ((row->sc & 0x100) == 0)
			return row->sc;
		/* the plain form drops the extended flag; the _EX form gives it as 0xE0 in the high byte */
		return type == MAPVK_VK_TO_VSC ? (row->sc & 0xFF) : (0xE000 | (row->sc & 0xFF));

	case MAPVK_VSC_TO_VK_EX:
		row = row_by_sc(normalize_sc(code), 0);
		return row == NULL ? 0 : row->vk;
	}
	return 0;
}

/*
 * lParam as in WM_KEYDOWN: bits 16-23 scan code, bit 24 extended. The name is written as UTF-16 (what the P/Invoke's Unicode StringBuilder
 * expects) and NUL-terminated; the return value is its length, 0 if the key has no name.
 */
int GetKeyNameTextW(unsigned int lParam, uint16_t *buffer, int size)
{
	unsigned int sc = (lParam >> 16) & 0xFF;
	unsigned int ext = (lParam >> 24) & 1;
	const KeyRow *row;
	int n = 0;

	if (buffer == NULL || size <= 0)
		return 0;
	row = row_by_sc(sc | (ext << 8), 1);
	if (row != NULL)
		for (; row->name[n] != '\0' && n < size - 1; n++)
			buffer[n] = (unsigned char)row->name[n];
	buffer[n] = 0;
	return n;
}

/* ---- key state from the X server ---- */

typedef void *(*XOpenDisplay_t)(const char *);
typedef int (*XQueryKeymap_t)(void *, char[32]);
typedef unsigned char (*XKeysymToKeycode_t)(void *, unsigned long);

static pthread_mutex_t x_lock = PTHREAD_MUTEX_INITIALIZER;
static int x_tried = 0;
static void *x_display = NULL;
static XQueryKeymap_t x_query_keymap = NULL;
static XKeysymToKeycode_t x_keysym_to_keycode = NULL;

/* Called with x_lock held. */
static int x_open(void)
{
	if (!x_tried)
	{
		void *lib;
		x_tried = 1;
		lib = dlopen("libX11.so.6", RTLD_LAZY | RTLD_LOCAL);
		if (lib != NULL)
		{
			XOpenDisplay_t open_display = (XOpenDisplay_t)dlsym(lib, "XOpenDisplay");
			x_query_keymap = (XQueryKeymap_t)dlsym(lib, "XQueryKeymap");
			x_keysym_to_keycode = (XKeysymToKeycode_t)dlsym(lib, "XKeysymToKeycode");
			if (open_display != NULL && x_query_keymap != NULL && x_keysym_to_keycode != NULL)
				x_display = open_display(NULL);
		}
	}
	return x_display != NULL;
}

static int keysym_down(const char keymap[32], unsigned long keysym)
{
	unsigned char keycode;
	if (keysym == 0)
		return 0;
	keycode = x_keysym_to_keycode(x_display, keysym);
	return keycode != 0 && (keymap[keycode >> 3] & (1 << (keycode & 7))) != 0;
}

static int vk_down(unsigned int vk)
{
	char keymap[32];
	size_t i;
	int down = 0;

	pthread_mutex_lock(&x_lock);
	if (x_open())
	{
		x_query_keymap(x_display, keymap);
		for (i = 0; i < KEY_COUNT && !down; i++)
		{
			/* VK_SHIFT, VK_CONTROL and VK_MENU are down when either side is down */
			if (keys[i].vk == vk || either_side_vk(keys[i].vk) == vk)
				down = keysym_down(keymap, keys[i].keysym);
		}
	}
	pthread_mutex_unlock(&x_lock);
	return down;
}

/* The high bit (a negative result) means the key is down now. */
short GetAsyncKeyState(unsigned int vk)
{
	return vk_down(vk) ? (short)0x8000 : 0;
}

/* ---- WinMM ---- */

/* With a null name PlaySound stops any sound and succeeds; there is nothing to stop here. There is
 * no audio output, so any sound to play fails, as PlaySound does when it cannot play. */
int PlaySound(const char *name, int module, int flags)
{
	(void)module;
	(void)flags;
	return name == NULL ? 1 : 0;
}
