/*
 * Stand-in for the gang programmer's selector library GANGPROARM-FPAsel.dll (a device: the FPA
 * units over USB and their six target MCUs each cannot be had here). It simulates a bench of FPA
 * units with their targets' flash and RAM, and holds only the exports that GANGPROX's form calls.
 * Every answer is computed from the calls made so far and the files it is given.
 * Built with gcc into GANGPROARM-FPAsel.dll beside GANGPROX.exe (see GANGPROX.csproj).
 */
#include <ctype.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define MAX_FPA 64
#define GANG 6
#define ACTIVE 0x3F
#define FLASH_MAX 0x20000
#define RAM_MAX 0x5000

typedef struct { const char *key[4]; unsigned fs, fe, rs, re, sector, comm; } Device;	/* key: vendor, family, group, name */
static const Device DB[] = {
	{{"ST", "STM32F0", "STM32F030", "STM32F030F4"}, 0x08000000, 0x08003FFF, 0x20000000, 0x20000FFF, 0x400, 0x20},
	{{"ST", "STM32F0", "STM32F030", "STM32F030K6"}, 0x08000000, 0x08007FFF, 0x20000000, 0x20000FFF, 0x400, 0x20},
	{{"ST", "STM32F1", "STM32F103", "STM32F103C8"}, 0x08000000, 0x0800FFFF, 0x20000000, 0x20004FFF, 0x400, 0x30},
	{{"ST", "STM32F1", "STM32F103", "STM32F103RB"}, 0x08000000, 0x0801FFFF, 0x20000000, 0x20004FFF, 0x400, 0x30},
	{{"NXP", "LPC11xx", "LPC111x", "LPC1114"}, 0x00000000, 0x00007FFF, 0x10000000, 0x10001FFF, 0x1000, 0x20},
};
#define NDB ((int)(sizeof DB / sizeof DB[0]))

typedef struct { const char *name; unsigned min, max, def; } Param;
static const Param CFG[] = {
	{"Interface", 0x10, 0x22, 0x20},
	{"PowerFromFpaEn", 0, 1, 0},
	{"VccFromFPAin_mV", 1800, 3600, 3300},
};
#define NCFG ((int)(sizeof CFG / sizeof CFG[0]))
enum { INTERFACE, POWER_EN, VCC_MV };

typedef struct {
	int open, sn, dev, powered, target_open, progress, opcode;
	unsigned cfg[NCFG];
	char report[1024];
	unsigned char flash[GANG][FLASH_MAX], gang[GANG][FLASH_MAX], ram[GANG][RAM_MAX];
} Unit;

static struct {
	Unit u[MAX_FPA + 1];
	int sel, trace, result, code_loaded;
	const unsigned char *src;	/* what a write programs: the data or the code buffer */
	unsigned char data[FLASH_MAX], code[FLASH_MAX];
} S;

#define EXPORT __attribute__((visibility("default")))

__attribute__((constructor)) static void boot(void)
{
	memset(S.data, 0xFF, FLASH_MAX);
	memset(S.code, 0xFF, FLASH_MAX);
}

/* The selected units: the one selected, or every open unit when the index is 0. */
static Unit *next(Unit *u)
{
	int n = u ? (int)(u - S.u) + 1 : 1;
	if (S.sel) return !u && S.u[S.sel].open ? &S.u[S.sel] : NULL;
	for (; n <= MAX_FPA; n++)
		if (S.u[n].open) return &S.u[n];
	return NULL;
}
#define first() next(NULL)
#define EACH(u) for (u = first(); u; u = next(u))
/* r = the AND of expr over the selected units; 0 with none. */
#define AND_EACH(r, u, expr) do { int m_ = ACTIVE, n_ = 0; EACH(u) { m_ &= (expr); n_++; } r = n_ ? m_ : 0; } while (0)

/* One line a call in DLLtrace.txt while the trace is on; gives back the call's result. */
static int T(int r, const char *fmt, ...)
{
	FILE *f;
	va_list a;
	if (S.trace && (f = fopen("DLLtrace.txt", "a"))) {
		va_start(a, fmt);
		vfprintf(f, fmt, a);
		va_end(a);
		fprintf(f, " = %d\n", r);
		fclose(f);
	}
	return r;
}

static void say(Unit *u, int append, const char *fmt, ...)
{
	va_list a;
	size_t n = append ? strlen(u->report) : 0;
	va_start(a, fmt);
	vsnprintf(u->report + n, sizeof u->report - n, fmt, a);
	va_end(a);
}

static const Device *dev(void)
{
	Unit *u = first();
	return &DB[u ? u->dev : 0];
}

static void set_dev(Unit *u, int d)
{
	if (u->dev == d) return;
	u->dev = d;
	memset(u->flash, 0xFF, sizeof u->flash);
	memset(u->gang, 0xFF, sizeof u->gang);
	memset(u->ram, 0, sizeof u->ram);
}

static int param(const char *name)
{
	int i;
	for (i = 0; i < NCFG; i++)
		if (!strcmp(CFG[i].name, name)) return i;
	return -1;
}

static void set_param(Unit *u, int i, unsigned v)
{
	u->cfg[i] = v < CFG[i].min ? CFG[i].min : v > CFG[i].max ? CFG[i].max : v;
}

static void init_unit(Unit *u)
{
	int i;
	for (i = 0; i < NCFG; i++) u->cfg[i] = CFG[i].def;
	set_dev(u, 0);
	u->powered = u->target_open = 0;
}

static void open_unit(int n, int sn)
{
	Unit *u;
	if (n < 1 || n > MAX_FPA || S.u[n].open) return;
	u = &S.u[n];
	u->open = 1;
	u->sn = sn;
	u->dev = -1;
	u->progress = u->opcode = 0;
	init_unit(u);
	say(u, 0, "FPA-%d (SN %08d) opened.\r\n", n, sn);
}

/* The MCU database is kept grouped, so an entry starts a new item of level l when it differs from the
   one before it in any of the levels 0..l. */
static int same(int a, int b, int levels)
{
	int l;
	for (l = 0; l < levels; l++)
		if (strcmp(DB[a].key[l], DB[b].key[l])) return 0;
	return 1;
}

static int starts_item(int d, int l)
{
	return d == 0 || !same(d, d - 1, l + 1);
}

/* The device that starts item n of level l under the parent of device cur, or -1. */
static int nth_item(int cur, int l, int n)
{
	int d;
	for (d = 0; d < NDB; d++)
		if (same(d, cur, l) && starts_item(d, l) && n-- == 0) return d;
	return -1;
}

/* The index of device cur's item of level l within its parent. */
static int item_index(int cur, int l)
{
	int d, n = -1;
	for (d = 0; d <= cur; d++)
		if (same(d, cur, l) && starts_item(d, l)) n++;
	return n;
}

static int find_device(const char *name)
{
	int d;
	for (d = 0; d < NDB; d++)
		if (!strcmp(DB[d].key[3], name)) return d;
	return -1;
}

static char *trim(char *s)
{
	char *e;
	while (isspace((unsigned char)*s)) s++;
	for (e = s + strlen(s); e > s && isspace((unsigned char)e[-1]); ) *--e = 0;
	return s;
}

/* Splits "name = value" into trimmed parts; 0 when the line has no '='. */
static int split(char *line, char **name, char **value)
{
	char *eq = strchr(line, '=');
	if (!eq) return 0;
	*eq = 0;
	*name = trim(line);
	*value = trim(eq + 1);
	return 1;
}

/* ---- Units and selection ---- */

EXPORT void F_Trace_ON(void)
{
	S.trace = 1;
	T(1, "F_Trace_ON()");
}

EXPORT void F_Trace_OFF(void)
{
	T(1, "F_Trace_OFF()");
	S.trace = 0;
}

EXPORT int F_CloseInstances(void)
{
	int n;
	for (n = 1; n <= MAX_FPA; n++) S.u[n].open = 0;
	S.sel = 0;
	return T(1, "F_CloseInstances()");
}

EXPORT int F_OpenInstancesAndFPAs(const char *s)
{
	char line[256], *name, *value;
	int n, count = 0;
	FILE *f;
	for (n = 1; n <= MAX_FPA; n++) S.u[n].open = 0;
	S.sel = 0;
	if (!strcmp(s, "*# *"))
		open_unit(1, 20260001);
	else if ((f = fopen(s, "r"))) {
		while (fgets(line, sizeof line, f))
			if (*trim(line) != ';' && split(line, &name, &value) && sscanf(name, "FPA-%d", &n) == 1)
				open_unit(n, !strcmp(value, "*# *") ? 20260001 : atoi(value));
		fclose(f);
	}
	for (n = 1; n <= MAX_FPA; n++) count += S.u[n].open;
	return T(count, "F_OpenInstancesAndFPAs(\"%s\")", s);
}

EXPORT int F_Set_FPA_index(unsigned char fpa)
{
	int r = fpa == 0 || (fpa <= MAX_FPA && S.u[fpa].open);
	if (r) S.sel = fpa;
	return T(r, "F_Set_FPA_index(%d)", fpa);
}

EXPORT int F_Get_FPA_SN(unsigned char fpa)
{
	return T(fpa >= 1 && fpa <= MAX_FPA && S.u[fpa].open ? S.u[fpa].sn : 0, "F_Get_FPA_SN(%d)", fpa);
}

EXPORT int F_DLLTypeVer(void)
{
	return T(0x0102, "F_DLLTypeVer()");
}

EXPORT int F_Multi_DLLTypeVer(void)
{
	return T(0x0101, "F_Multi_DLLTypeVer()");
}

EXPORT const char *F_Report_Message(void)
{
	Unit *u = first();
	T(u != NULL, "F_Report_Message()");
	return u ? u->report : "No FPA is open.\r\n";
}

/* ---- Initialization, configuration, power ---- */

EXPORT int F_Use_Config_INI(unsigned char use)
{
	return T(1, "F_Use_Config_INI(%d)", use);
}

EXPORT int F_Initialization(void)
{
	Unit *u;
	int r = 0;
	EACH(u) {
		init_unit(u);
		say(u, 0, "FPA-%d (SN %08d) initialized: %s selected, targets 0x%02X unpowered.\r\n",
			(int)(u - S.u), u->sn, DB[u->dev].key[3], ACTIVE);
		r = 1;
	}
	return T(r, "F_Initialization()");
}

EXPORT const char *F_Get_Config_Name_List(int index)
{
	T(index >= 0 && index < NCFG, "F_Get_Config_Name_List(%d)", index);
	return index >= 0 && index < NCFG ? CFG[index].name : "";
}

EXPORT unsigned F_Get_Config_Value_By_Name(const char *name, int mode)
{
	int i = param(name);
	Unit *u = first();
	unsigned r = 0;
	if (i >= 0)
		switch (mode) {
		case 0: r = 1; break;
		case 1: r = u ? u->cfg[i] : CFG[i].def; break;
		case 2: r = CFG[i].min; break;
		case 3: r = CFG[i].max; break;
		case 4: r = CFG[i].def; break;
		}
	return (unsigned)T((int)r, "F_Get_Config_Value_By_Name(\"%s\", %d)", name, mode);
}

EXPORT int F_Set_Config_Value_By_Name(const char *name, unsigned v)
{
	int i = param(name), r = 0;
	Unit *u;
	if (i >= 0) EACH(u) {
		set_param(u, i, v);
		r = 1;
	}
	return T(r, "F_Set_Config_Value_By_Name(\"%s\", %u)", name, v);
}

EXPORT int F_Power_Target(int on)
{
	Unit *u;
	int r;
	AND_EACH(r, u, (u->powered = on && u->cfg[POWER_EN]) || !on);
	EACH(u) {
		if (!on) say(u, 0, "Targets' power OFF.\r\n");
		else if (u->powered) say(u, 0, "Targets powered from the FPA at %u mV.\r\n", u->cfg[VCC_MV]);
		else say(u, 0, "Power from the FPA is disabled (PowerFromFpaEn = 0): targets not powered.\r\n");
	}
	return T(r, "F_Power_Target(%d)", on);
}

EXPORT int F_Get_Targets_Vcc(void)
{
	Unit *u = first();
	return T(u && u->powered ? (int)u->cfg[VCC_MV] : 0, "F_Get_Targets_Vcc()");
}

EXPORT int F_Reset_Target(void)
{
	Unit *u;
	int r = 0;
	EACH(u) {
		memset(u->ram, 0, sizeof u->ram);
		say(u, 0, "Targets 0x%02X reset: RAM cleared, flash kept.\r\n", ACTIVE);
		r = 1;
	}
	return T(r, "F_Reset_Target()");
}

/* ---- MCU database ---- */

EXPORT const char *F_Get_MCU_Name_list(int type, int index)
{
	Unit *u = first();
	int d = type >= 0 && type < 4 && index >= 0 ? nth_item(u ? u->dev : 0, type, index) : -1;
	T(d >= 0, "F_Get_MCU_Name_list(%d, %d)", type, index);
	return d >= 0 ? DB[d].key[type] : "";
}

EXPORT int F_Set_MCU_Family_Group(int type, int index)
{
	Unit *u;
	int d, r = 0;
	EACH(u) {
		d = type >= 0 && type < 3 && index >= 0 ? nth_item(u->dev, type, index) : -1;
		if (d >= 0) set_dev(u, d);
		r = d >= 0;
	}
	return T(r, "F_Set_MCU_Family_Group(%d, %d)", type, index);
}

EXPORT int F_Set_MCU_Name(const char *name)
{
	Unit *u;
	int d = find_device(name);
	if (d >= 0) EACH(u) set_dev(u, d);
	return T(d >= 0, "F_Set_MCU_Name(\"%s\")", name);
}

EXPORT int F_Get_Device_Info(int i)
{
	Unit *u = first();
	const Device *m = dev();
	int d = u ? u->dev : 0, r = 0;
	if (i >= 0 && i < 20) r = i < (int)strlen(m->key[3]) ? m->key[3][i] : 0;
	switch (i) {
	case 20: r = item_index(d, 1); break;
	case 21: r = item_index(d, 2); break;
	case 22: r = item_index(d, 3); break;
	case 24: r = m->fs; break;
	case 25: r = m->fe; break;
	case 28: r = m->rs; break;
	case 29: r = m->re; break;
	case 30: r = item_index(d, 0); break;
	case 33: r = m->comm; break;
	}
	return T(r, "F_Get_Device_Info(%d)", i);
}

/* Lines "name = value": MCU = device, or a configuration parameter. Nothing is applied unless every
   line is good. */
EXPORT int F_ConfigFileLoad(const char *path)
{
	char line[256], *name, *value, *end;
	int n = 0, k, i, d = -1, set[NCFG] = {0}, r = 1;
	unsigned v, val[NCFG];
	Unit *u;
	FILE *f = fopen(path, "r");
	if (!f) return T(535, "F_ConfigFileLoad(\"%s\")", path);
	while (r == 1 && fgets(line, sizeof line, f)) {
		n++;
		if (!*trim(line) || *line == ';') continue;
		if (!split(line, &name, &value)) r = 554;
		else if (!strcmp(name, "MCU")) {
			if ((d = find_device(value)) < 0) r = 554;
		} else if ((i = param(name)) < 0) r = 554;
		else {
			v = strtoul(value, &end, strncasecmp(value, "0x", 2) ? 10 : 16);
			if (!*value || *end) r = 554;
			set[i] = 1;
			val[i] = v;
		}
	}
	fclose(f);
	EACH(u) {
		if (r != 1) {
			say(u, 0, "Setup file %s: line %d is malformed; nothing applied.\r\n", path, n);
			continue;
		}
		if (d >= 0) set_dev(u, d);
		for (k = 0; k < NCFG; k++)
			if (set[k]) set_param(u, k, val[k]);
		say(u, 0, "Setup file %s loaded: %s, Interface 0x%X, PowerFromFpaEn %u.\r\n",
			path, DB[u->dev].key[3], u->cfg[INTERFACE], u->cfg[POWER_EN]);
	}
	return T(r, "F_ConfigFileLoad(\"%s\")", path);
}

/* ---- Memories ---- */

static int flash_size(const Device *m)
{
	return (int)(m->fe - m->fs + 1);
}

/* The offset of [addr, addr + size) in the flash, or -1 when it is not all inside. */
static int in_flash(const Device *m, int addr, int size)
{
	unsigned a = (unsigned)addr;
	return size >= 0 && a >= m->fs && a <= m->fe && size <= (int)(m->fe - a) + 1 ? (int)(a - m->fs) : -1;
}

static int target_open(Unit *u)
{
	if (!u->target_open) say(u, 0, "Target device is not open: call F_Open_Target_Device first.\r\n");
	return u->target_open;
}

/* One step of an operation on byte i of target t's flash; 0 when the target fails there. */
typedef int (*Step)(Unit *u, int t, int i);
static int erase(Unit *u, int t, int i) { u->flash[t][i] = 0xFF; return 1; }
static int blank(Unit *u, int t, int i) { return u->flash[t][i] == 0xFF; }
static int program(Unit *u, int t, int i) { return (u->flash[t][i] &= S.src[i]) == S.src[i]; }
static int verify(Unit *u, int t, int i) { return u->flash[t][i] == S.src[i]; }
static int read_out(Unit *u, int t, int i) { u->gang[t][i] = u->flash[t][i]; return 1; }

/* Runs a step over flash offsets [lo, hi) of the targets in mask, which drop out at their first
   failure, and reports the outcome. An encapsulated function (op code > 0) goes in ten parts, with its
   progress and a short pause after each. Returns the targets that passed. */
static int run(Unit *u, const char *name, int op, Step f, int lo, int hi, int mask)
{
	int t, i, k, parts = op ? 10 : 1, fail[GANG];
	unsigned fs = DB[u->dev].fs;
	if (op) u->opcode = op;
	for (t = 0; t < GANG; t++) fail[t] = -1;
	for (k = 0; k < parts; k++) {
		for (t = 0; t < GANG; t++)
			for (i = lo + (hi - lo) * k / parts; mask >> t & 1 && i < lo + (hi - lo) * (k + 1) / parts; i++)
				if (!f(u, t, i)) {
					mask &= ~(1 << t);
					fail[t] = i;
				}
		if (op) {
			u->progress = (k + 1) * 100 / parts;
			usleep(5000);
		}
	}
	say(u, 1, "%s 0x%08X-0x%08X: targets 0x%02X passed.\r\n", name, fs + lo, fs + hi - 1, mask);
	for (t = 0; t < GANG; t++)
		if (fail[t] >= 0)
			say(u, 1, "  target %d failed at 0x%08X.\r\n", t + 1, fs + fail[t]);
	return mask;
}

/* Clears the code buffer; gives back err. */
static int no_code(int err)
{
	memset(S.code, 0xFF, FLASH_MAX);
	S.code_loaded = 0;
	return err;
}

static int hex(const char *s, int digits)
{
	int v = 0;
	for (; digits--; s++)
		v = v * 16 + (isdigit((unsigned char)*s) ? *s - '0' : toupper((unsigned char)*s) - 'A' + 10);
	return v;
}

/* Byte i (0-based) of a record's hex digits, after the first skip characters. */
#define BYTE(s, skip, i) hex((s) + (skip) + 2 * (i), 2)

static int put_code(unsigned addr, int b)
{
	int at = in_flash(dev(), (int)addr, 1);
	if (at >= 0) S.code[at] = (unsigned char)b;
	return at >= 0;
}

enum { CODE_OK = 1, NO_FILE = 535, BAD_NAME = 536, BAD_LINE = 537, OUTSIDE_FLASH = 538 };

static int valid_hex(const char *s, int skip, int bytes)
{
	int i;
	if ((int)strlen(s) < skip + 2 * bytes) return 0;
	for (i = skip; i < skip + 2 * bytes; i++)
		if (!isxdigit((unsigned char)s[i])) return 0;
	return 1;
}

/* Intel HEX: records 00 data, 01 end, 02 segment and 04 linear base address. */
static int intel_hex(const char *s, unsigned *base)
{
	int n, type, i, sum = 0;
	unsigned addr;
	if (*s != ':' || !valid_hex(s, 1, 5) || !valid_hex(s, 1, 5 + (n = BYTE(s, 1, 0)))) return BAD_LINE;
	for (i = 0; i < n + 5; i++) sum += BYTE(s, 1, i);
	if (sum & 0xFF) return BAD_LINE;
	addr = (unsigned)hex(s + 3, 4);
	type = BYTE(s, 1, 3);
	if (type == 2) *base = (unsigned)hex(s + 9, 4) << 4;
	if (type == 4) *base = (unsigned)hex(s + 9, 4) << 16;
	for (i = 0; type == 0 && i < n; i++)
		if (!put_code(*base + addr + i, BYTE(s, 9, i))) return OUTSIDE_FLASH;
	return type == 1 ? 0 : CODE_OK;
}

/* Motorola S-record: S1, S2 and S3 carry data after a 2, 3 or 4 byte address. */
static int s_record(const char *s)
{
	int n, i, sum = 0, alen;
	unsigned addr = 0;
	if (*s != 'S' || !valid_hex(s, 2, 1) || !valid_hex(s, 2, 1 + (n = BYTE(s, 2, 0)))) return BAD_LINE;
	if (s[1] < '1' || s[1] > '3') return CODE_OK;
	for (i = 0; i <= n; i++) sum += BYTE(s, 2, i);
	if ((sum & 0xFF) != 0xFF) return BAD_LINE;
	alen = s[1] - '0' + 1;
	for (i = 0; i < alen; i++) addr = addr << 8 | (unsigned)BYTE(s, 4, i);
	for (i = alen; i < n - 1; i++)
		if (!put_code(addr + i - alen, BYTE(s, 4, i))) return OUTSIDE_FLASH;
	return CODE_OK;
}

/* TI-txt: "@address" lines, then lines of hex bytes, "q" at the end. */
static int ti_txt(char *s, unsigned *addr)
{
	char *tok, *end;
	if (*s == '@') {
		*addr = (unsigned)strtoul(s + 1, &end, 16);
		return end > s + 1 && !*trim(end) ? CODE_OK : BAD_LINE;
	}
	if (tolower((unsigned char)*s) == 'q') return 0;
	for (tok = strtok(s, " \t"); tok; tok = strtok(NULL, " \t")) {
		if (strlen(tok) != 2 || !valid_hex(tok, 0, 1)) return BAD_LINE;
		if (!put_code((*addr)++, hex(tok, 2))) return OUTSIDE_FLASH;
	}
	return CODE_OK;
}

static int read_code(const char *path)
{
	const char *ext = strrchr(path, '.');
	char line[1100];
	unsigned base = 0, addr = dev()->fs;
	int c, r = CODE_OK;
	FILE *f;
	if (!ext || (strcasecmp(ext, ".hex") && strcasecmp(ext, ".s19") && strcasecmp(ext, ".s28") && strcasecmp(ext, ".s37")
		&& strcasecmp(ext, ".srec") && strcasecmp(ext, ".txt") && strcasecmp(ext, ".bin")))
		return no_code(BAD_NAME);
	if (!(f = fopen(path, "rb"))) return no_code(NO_FILE);
	no_code(0);
	if (!strcasecmp(ext, ".bin"))
		while (r == CODE_OK && (c = fgetc(f)) != EOF)
			r = put_code(addr++, c) ? CODE_OK : OUTSIDE_FLASH;
	else
		while (r == CODE_OK && fgets(line, sizeof line, f)) {
			if (!*trim(line)) continue;
			r = !strcasecmp(ext, ".hex") ? intel_hex(line, &base) : !strcasecmp(ext, ".txt") ? ti_txt(line, &addr) : s_record(line);
		}
	fclose(f);
	if (r != CODE_OK && r != 0) return no_code(r);
	S.code_loaded = 1;
	return CODE_OK;
}

EXPORT int F_ReadCodeFile(const char *path)
{
	int r = read_code(path);
	Unit *u;
	EACH(u) {
		if (r == CODE_OK) say(u, 0, "Code file %s loaded.\r\n", path);
		else say(u, 0, "Code file %s not loaded (error %d): %s.\r\n", path, r, r == NO_FILE ? "cannot be opened"
			: r == BAD_NAME ? "unknown extension" : r == BAD_LINE ? "malformed line" : "data outside the flash");
	}
	return T(r, "F_ReadCodeFile(\"%s\")", path);
}

EXPORT int F_Open_Target_Device(void)
{
	Unit *u;
	int r;
	AND_EACH(r, u, (u->target_open = 1) * ACTIVE);
	EACH(u) say(u, 0, "Targets 0x%02X opened: %s.\r\n", ACTIVE, DB[u->dev].key[3]);
	return T(r, "F_Open_Target_Device()");
}

EXPORT int F_Close_Target_Device(void)
{
	Unit *u;
	int r;
	AND_EACH(r, u, (u->target_open = 0) + 1);
	EACH(u) say(u, 0, "Targets closed.\r\n");
	return T(r, "F_Close_Target_Device()");
}

EXPORT int F_Get_Active_Targets_Mask(void)
{
	return T(first() ? ACTIVE : 0, "F_Get_Active_Targets_Mask()");
}

EXPORT int F_Segment_Erase(int addr)
{
	Unit *u;
	int r, at, sector;
	AND_EACH(r, u, !target_open(u) ? 0 : (at = in_flash(&DB[u->dev], addr, 1)) < 0
		? (say(u, 0, "Address 0x%08X is outside the flash.\r\n", addr), 0)
		: (sector = (int)DB[u->dev].sector, say(u, 0, ""), run(u, "Segment erase", 0, erase, at - at % sector, at - at % sector + sector, ACTIVE)));
	return T(r, "F_Segment_Erase(0x%X)", addr);
}

EXPORT int F_Sectors_Blank_Check(int start, int stop)
{
	Unit *u;
	int r, at;
	AND_EACH(r, u, !target_open(u) ? 0 : (at = in_flash(&DB[u->dev], start, stop - start + 1)) < 0
		? (say(u, 0, "Range 0x%08X-0x%08X is outside the flash.\r\n", start, stop), 0)
		: (say(u, 0, ""), run(u, "Blank check", 0, blank, at, at + stop - start + 1, ACTIVE)));
	return T(r, "F_Sectors_Blank_Check(0x%X, 0x%X)", start, stop);
}

EXPORT int F_Put_Byte_to_Buffer(int addr, unsigned char b)
{
	int at = in_flash(dev(), addr, 1);
	if (at >= 0) S.data[at] = b;
	return T(at >= 0, "F_Put_Byte_to_Buffer(0x%X, 0x%02X)", addr, b);
}

EXPORT int F_Copy_Buffer_to_Flash(int start, int size)
{
	Unit *u;
	int r, at;
	S.src = S.data;
	AND_EACH(r, u, !target_open(u) ? 0 : (at = in_flash(&DB[u->dev], start, size)) < 0
		? (say(u, 0, "Block 0x%08X (%d bytes) is outside the flash.\r\n", start, size), 0)
		: (say(u, 0, ""), run(u, "Flash write", 0, program, at, at + size, ACTIVE)));
	return T(r, "F_Copy_Buffer_to_Flash(0x%X, %d)", start, size);
}

EXPORT int F_Copy_Flash_to_Gang_Buffer(int start, int size)
{
	Unit *u;
	int r, at;
	AND_EACH(r, u, !target_open(u) ? 0 : (at = in_flash(&DB[u->dev], start, size)) < 0
		? (say(u, 0, "Block 0x%08X (%d bytes) is outside the flash.\r\n", start, size), 0)
		: (say(u, 0, ""), run(u, "Flash read", 0, read_out, at, at + size, ACTIVE)));
	return T(r, "F_Copy_Flash_to_Gang_Buffer(0x%X, %d)", start, size);
}

EXPORT int F_Get_Byte_from_Gang_Buffer(unsigned char target, int addr)
{
	Unit *u = first();
	int at = u ? in_flash(&DB[u->dev], addr, 1) : -1;
	return T(at >= 0 && target >= 1 && target <= GANG ? u->gang[target - 1][at] : 0,
		"F_Get_Byte_from_Gang_Buffer(%d, 0x%X)", target, addr);
}

/* The offset of [addr, addr + size) in the RAM, or -1 when it is not all inside. */
static int in_ram(Unit *u, int addr, int size)
{
	const Device *m = &DB[u->dev];
	unsigned a = (unsigned)addr;
	if (size >= 0 && a >= m->rs && a <= m->re && size <= (int)(m->re - a) + 1) return (int)(a - m->rs);
	say(u, 0, "Block 0x%08X (%d bytes) is outside the RAM.\r\n", addr, size);
	return -1;
}

EXPORT int F_Write_Bytes_Block_to_RAM(int addr, int size, const unsigned char *data)
{
	Unit *u;
	int r, t, at, err = addr % 4 ? 543 : size % 4 ? 544 : 0;
	if (err) {
		EACH(u) say(u, 0, "RAM write 0x%08X (%d bytes): %s.\r\n", addr, size,
			err == 543 ? "address not 32-bit word aligned" : "size not a multiple of four");
		return T(err, "F_Write_Bytes_Block_to_RAM(0x%X, %d)", addr, size);
	}
	AND_EACH(r, u, !target_open(u) || in_ram(u, addr, size) < 0 ? 0
		: (say(u, 0, "RAM write 0x%08X (%d bytes): targets 0x%02X.\r\n", addr, size, ACTIVE), ACTIVE));
	if (r == ACTIVE) EACH(u)
		for (t = 0, at = in_ram(u, addr, size); t < GANG; t++) memcpy(u->ram[t] + at, data, size);
	return T(r, "F_Write_Bytes_Block_to_RAM(0x%X, %d)", addr, size);
}

EXPORT int F_Gang_Read_Bytes_Block(int addr, int size, unsigned char *out)
{
	Unit *u;
	int r, i, t, at;
	AND_EACH(r, u, !target_open(u) || in_ram(u, addr, size) < 0 ? 0
		: (say(u, 0, "RAM read 0x%08X (%d bytes): targets 0x%02X.\r\n", addr, size, ACTIVE), ACTIVE));
	if (r && (u = first()))
		for (i = 0, at = in_ram(u, addr, size); i < size; i++)
			for (t = 0; t < GANG; t++) out[i * GANG + t] = u->ram[t][at + i];
	return T(r, "F_Gang_Read_Bytes_Block(0x%X, %d)", addr, size);
}

/* ---- Encapsulated functions: they connect by themselves and keep a progress for the form ---- */

enum { VERIFY_ACCESS = 1, FLASH_ERASE, FLASH_BLANK_CHECK, FLASH_WRITE = 5, FLASH_VERIFY };

static int whole(Unit *u, const char *name, int op, Step f, int mask)
{
	u->progress = 0;
	return run(u, name, op, f, 0, flash_size(&DB[u->dev]), mask);
}

static int verify_access(Unit *u)
{
	say(u, 0, "");
	return run(u, "Verify access", VERIFY_ACCESS, blank, 0, 0, ACTIVE);
}

static int memory_erase(Unit *u)
{
	say(u, 0, "");
	return whole(u, "Flash erase", FLASH_ERASE, erase, ACTIVE);
}

static int memory_blank_check(Unit *u)
{
	say(u, 0, "");
	return whole(u, "Flash blank check", FLASH_BLANK_CHECK, blank, ACTIVE);
}

static int memory_write(Unit *u)
{
	say(u, 0, "");
	if (!S.code_loaded) {
		say(u, 0, "Flash write: no code file loaded.\r\n");
		return 0;
	}
	return whole(u, "Flash write", FLASH_WRITE, program, ACTIVE);
}

static int memory_verify(Unit *u)
{
	say(u, 0, "");
	return whole(u, "Flash verify", FLASH_VERIFY, verify, ACTIVE);
}

static int auto_program(Unit *u)
{
	int m = memory_erase(u);
	if (!S.code_loaded) {
		say(u, 1, "Auto program: no code file loaded.\r\n");
		return 0;
	}
	m = whole(u, "Flash blank check", FLASH_BLANK_CHECK, blank, m);
	m = whole(u, "Flash write", FLASH_WRITE, program, m);
	return whole(u, "Flash verify", FLASH_VERIFY, verify, m);
}

static int encapsulated(int (*f)(Unit *u))
{
	Unit *u;
	int r;
	S.src = S.code;
	AND_EACH(r, u, f(u));
	return S.result = r;
}

EXPORT int F_Verify_Access_to_MCU(void)
{
	return T(encapsulated(verify_access), "F_Verify_Access_to_MCU()");
}

EXPORT int F_Memory_Erase(int mode)
{
	return T(encapsulated(memory_erase), "F_Memory_Erase(%d)", mode);
}

EXPORT int F_Memory_Blank_Check(void)
{
	return T(encapsulated(memory_blank_check), "F_Memory_Blank_Check()");
}

EXPORT int F_Memory_Write(int mode)
{
	return T(encapsulated(memory_write), "F_Memory_Write(%d)", mode);
}

EXPORT int F_Memory_Verify(int mode)
{
	return T(encapsulated(memory_verify), "F_Memory_Verify(%d)", mode);
}

EXPORT int F_AutoProgram(int mode)
{
	return T(encapsulated(auto_program), "F_AutoProgram(%d)", mode);
}

EXPORT int F_Get_Targets_Result(void)
{
	return T(S.result, "F_Get_Targets_Result()");
}

EXPORT int F_GetProgressBar(unsigned char fpa)
{
	return T(fpa >= 1 && fpa <= MAX_FPA ? S.u[fpa].progress : 0, "F_GetProgressBar(%d)", fpa);
}

EXPORT int F_GetLastOpCode(unsigned char fpa)
{
	return T(fpa >= 1 && fpa <= MAX_FPA ? S.u[fpa].opcode : 0, "F_GetLastOpCode(%d)", fpa);
}
