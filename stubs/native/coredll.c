/*
 * Stand-in for the Windows CE system library coredll.dll, built as libcoredll.so so that Mono
 * finds it for [DllImport("coredll.dll")]. Only the calls the program makes: events, power
 * status, device power, the desktop window, the tray icon, local memory (ordinals #33 and #36)
 * and icons. Strings arrive as UTF-8, as Mono marshals them. Handles are small numbers.
 */
#include <dirent.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_ITEMS 64
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu
#define EVENT_SET 3
#define LMEM_ZEROINIT 0x40

void say(const char *fmt, ...)
{
	va_list args;
	va_start(args, fmt);
	vprintf(fmt, args);
	va_end(args);
	fflush(stdout);
}

/* ---- events ---- */
static struct { int used, manual, state; char name[260]; } events[MAX_ITEMS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;

/* A name that is already in use gives the same event again. */
long CreateEvent(void *attributes, int manualReset, int initialState, const char *name)
{
	long h = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < MAX_ITEMS && name && *name; i++)
		if (events[i].used && strcmp(events[i].name, name) == 0)
			h = i + 1;
	for (int i = 0; i < MAX_ITEMS && !h; i++)
		if (!events[i].used) {
			events[i].used = 1;
			events[i].manual = manualReset;
			events[i].state = initialState;
			snprintf(events[i].name, sizeof events[i].name, "%s", name ? name : "");
			h = i + 1;
		}
	pthread_mutex_unlock(&lock);
	return h;
}

int EventModify(long h, int func)
{
	if (h < 1 || h > MAX_ITEMS || !events[h - 1].used)
		return 0;
	pthread_mutex_lock(&lock);
	events[h - 1].state = (func == EVENT_SET);
	pthread_cond_broadcast(&changed);
	pthread_mutex_unlock(&lock);
	return 1;
}

/* 0 when the event is set (an auto-reset event is reset by taking it), else WAIT_TIMEOUT. */
unsigned WaitForSingleObject(long h, unsigned ms)
{
	if (h < 1 || h > MAX_ITEMS || !events[h - 1].used)
		return WAIT_FAILED;
	struct timespec until;
	clock_gettime(CLOCK_REALTIME, &until);
	until.tv_sec += ms / 1000;
	until.tv_nsec += (ms % 1000) * 1000000L;
	if (until.tv_nsec >= 1000000000L) {
		until.tv_sec++;
		until.tv_nsec -= 1000000000L;
	}
	pthread_mutex_lock(&lock);
	int timedOut = 0;
	while (!events[h - 1].state && !timedOut)
		timedOut = ms != INFINITE ? pthread_cond_timedwait(&changed, &lock, &until) != 0
			: pthread_cond_wait(&changed, &lock) != 0;
	int taken = events[h - 1].state;
	if (taken && !events[h - 1].manual)
		events[h - 1].state = 0;
	pthread_mutex_unlock(&lock);
	return taken ? 0 : WAIT_TIMEOUT;
}

/* ---- power ---- */
typedef struct {
	unsigned char ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
	int BatteryLifeTime, BatteryFullLifeTime;
	unsigned char Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
	int BackupBatteryLifeTime, BackupBatteryFullLifeTime;
	int BatteryVoltage, BatteryCurrent, BatteryAverageCurrent, BatteryAverageInterval;
	int BatterymAHourConsumed, BatteryTemperature, BackupBatteryVoltage;
	unsigned char BatteryChemistry;
} SYSTEM_POWER_STATUS_EX;

static int read_supply(const char *supply, const char *file, char *buf, int size)
{
	char path[512];
	snprintf(path, sizeof path, "/sys/class/power_supply/%s/%s", supply, file);
	FILE *f = fopen(path, "r");
	if (!f)
		return 0;
	int ok = fgets(buf, size, f) != NULL;
	fclose(f);
	buf[strcspn(buf, "\n")] = 0;
	return ok;
}

/* Read from /sys/class/power_supply; without it, AC is on line and the battery unknown. */
int GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX *status, int update)
{
	memset(status, 0, sizeof *status);
	status->ACLineStatus = 1;
	status->BatteryFlag = status->BackupBatteryFlag = 255;
	status->BatteryLifePercent = status->BackupBatteryLifePercent = 255;
	status->BatteryLifeTime = status->BatteryFullLifeTime = -1;
	status->BackupBatteryLifeTime = status->BackupBatteryFullLifeTime = -1;
	DIR *dir = opendir("/sys/class/power_supply");
	struct dirent *e;
	char type[64], value[64];
	while (dir && (e = readdir(dir)) != NULL) {
		if (e->d_name[0] == '.' || !read_supply(e->d_name, "type", type, sizeof type))
			continue;
		if (strcmp(type, "Mains") == 0 && read_supply(e->d_name, "online", value, sizeof value))
			status->ACLineStatus = atoi(value) ? 1 : 0;
		if (strcmp(type, "Battery") == 0 && read_supply(e->d_name, "capacity", value, sizeof value)) {
			int percent = atoi(value);
			status->BatteryLifePercent = percent;
			status->BatteryFlag = percent < 5 ? 4 : percent < 20 ? 2 : 1;
			if (read_supply(e->d_name, "status", value, sizeof value) && strcmp(value, "Charging") == 0)
				status->BatteryFlag = 8;
		}
	}
	if (dir)
		closedir(dir);
	return 1;
}

/* Each device keeps the state it was last set to, D0 until then. */
static struct { char name[64]; unsigned state; } devices[MAX_ITEMS];

static unsigned *device_state(const char *name)
{
	int i = 0;
	while (i < MAX_ITEMS - 1 && devices[i].name[0] && strcmp(devices[i].name, name) != 0)
		i++;
	if (!devices[i].name[0])
		snprintf(devices[i].name, sizeof devices[i].name, "%s", name);
	return &devices[i].state;
}

unsigned GetDevicePower(const char *device, unsigned flags, unsigned *state)
{
	*state = *device_state(device);
	return 0;
}

unsigned SetDevicePower(const char *device, unsigned flags, unsigned state)
{
	*device_state(device) = state;
	return 0;
}

/* ---- windows ---- */
static long foreground;

long GetDesktopWindow(void)
{
	return 1;
}

long GetForegroundWindow(void)
{
	return foreground;
}

int SetForegroundWindow(long hwnd)
{
	foreground = hwnd;
	say("SetForegroundWindow: window %ld comes to the front\n", hwnd);
	return 1;
}

/* ---- tray icon ---- */
typedef struct {
	unsigned cbSize;
	void *hWnd;
	unsigned uID, uFlags, uCallbackMessage;
	void *hIcon;
} NOTIFYICONDATA;

static struct { void *hWnd; unsigned uID; } icons[MAX_ITEMS];

/* NIM_ADD (0) fails for an icon that is there, NIM_MODIFY (1) and NIM_DELETE (2) for one that is not. */
int Shell_NotifyIcon(unsigned message, NOTIFYICONDATA *data)
{
	static const char *names[] = { "add", "modify", "delete" };
	int found = -1, empty = -1;
	for (int i = 0; i < MAX_ITEMS; i++) {
		if (icons[i].hWnd == data->hWnd && icons[i].uID == data->uID && data->hWnd)
			found = i;
		if (!icons[i].hWnd && empty < 0)
			empty = i;
	}
	if (message > 2 || (message == 0 ? found >= 0 || empty < 0 : found < 0))
		return 0;
	if (message == 0) {
		icons[empty].hWnd = data->hWnd;
		icons[empty].uID = data->uID;
	}
	if (message == 2)
		icons[found].hWnd = NULL;
	say("Shell_NotifyIcon: %s window %p id %u callback message 0x%x\n",
		names[message], data->hWnd, data->uID, data->uCallbackMessage);
	return 1;
}

/* ---- memory and icons: LocalAlloc and LocalFree are exported as #33 and #36 ---- */
void *LocalAlloc(unsigned flags, int bytes)
{
	return (flags & LMEM_ZEROINIT) ? calloc(1, bytes) : malloc(bytes);
}

void *LocalFree(void *memory)
{
	free(memory);
	return NULL;
}

static long next_icon = 1;

/* Gives a small icon handle for a file that can be read. */
unsigned ExtractIconEx(const char *file, int index, int large, long *small, unsigned count)
{
	FILE *f = fopen(file, "rb");
	if (!f || !small || count < 1)
		return 0;
	fclose(f);
	*small = __sync_fetch_and_add(&next_icon, 1);
	return 1;
}

long DestroyIcon(long icon)
{
	return icon != 0;
}
