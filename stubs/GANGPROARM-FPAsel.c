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
	Unit *u = &S.u[n];
	if (n < 1 || n > MAX_FPA || u->open) return;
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
