/*
 * Stand-in for the Windows CE shell library aygshell.dll, built as libaygshell.so so that Mono
 * finds it for [DllImport("aygshell.dll")]: CeSetUserNotification alone. Notifications are kept
 * until their time comes; a background thread then prints the dialog or the program run, or
 * sets the named event for a path \\.\Notifications\NamedEvents\NAME (events live in the
 * coredll stand-in).
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define MAX_NOTIFICATIONS 1024
#define WUA_INVOKE_DIALOG 1
#define WUA_CANCEL 0x80000

void say(const char *fmt, ...);
long CreateEvent(void *attributes, int manualReset, int initialState, const char *name);
int EventModify(long h, int func);

typedef struct { unsigned year, month, day, hour, minute, second; } UNOTIFICATION_TIME;
typedef struct {
	unsigned dwSize;
	int action;
	void *hwndDlgProc;
	const char *app, *text, *sound;
	unsigned whenToTrigger;
	UNOTIFICATION_TIME time;
} UNOTIFICATION_ACTION;

static struct { int used, dialog; char *app, *text; time_t when; } pending[MAX_NOTIFICATIONS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t watcher;
static int watching;

static void fire(int dialog, const char *app, const char *text)
{
	const char *prefix = "\\\\.\\Notifications\\NamedEvents\\";
	if (dialog)
		say("Notification dialog: %s: %s\n", app, text);
	else if (strncmp(app, prefix, strlen(prefix)) == 0) {
		EventModify(CreateEvent(NULL, 0, 0, app + strlen(prefix)), 3);
		say("Notification sets event %s\n", app + strlen(prefix));
	} else
		say("Notification runs %s %s\n", app, text);
}

static void *watch(void *unused)
{
	for (;;) {
		pthread_mutex_lock(&lock);
		for (int i = 0; i < MAX_NOTIFICATIONS; i++)
			if (pending[i].used && pending[i].when <= time(NULL)) {
				fire(pending[i].dialog, pending[i].app, pending[i].text);
				pending[i].used = 0;
			}
		pthread_mutex_unlock(&lock);
		usleep(100000);
	}
	return NULL;
}

/* Handle 0 adds a notification, a known handle replaces it, and the cancel flag removes it. */
long CeSetUserNotification(long h, UNOTIFICATION_ACTION *action)
{
	pthread_mutex_lock(&lock);
	int known = h >= 1 && h <= MAX_NOTIFICATIONS && pending[h - 1].used;
	for (int i = 0; i < MAX_NOTIFICATIONS && !h; i++)
		if (!pending[i].used)
			h = i + 1, known = 1;
	if (!known)
		h = 0;
	else if (action->action & WUA_CANCEL) {
		pending[h - 1].used = 0;
		say("CeSetUserNotification: handle %ld cancelled\n", h);
	} else {
		struct tm t = { 0 };
		t.tm_year = action->time.year - 1900;
		t.tm_mon = action->time.month - 1;
		t.tm_mday = action->time.day;
		t.tm_hour = action->time.hour;
		t.tm_min = action->time.minute;
		t.tm_sec = action->time.second;
		t.tm_isdst = -1;
		free(pending[h - 1].app);
		free(pending[h - 1].text);
		pending[h - 1].used = 1;
		pending[h - 1].dialog = action->action == WUA_INVOKE_DIALOG;
		pending[h - 1].app = strdup(action->app ? action->app : "");
		pending[h - 1].text = strdup(action->text ? action->text : "");
		pending[h - 1].when = mktime(&t);
		say("CeSetUserNotification: handle %ld %s %s \"%s\" at %04u-%02u-%02u %02u:%02u:%02u\n", h,
			pending[h - 1].dialog ? "dialog" : "run", pending[h - 1].app, pending[h - 1].text,
			action->time.year, action->time.month, action->time.day,
			action->time.hour, action->time.minute, action->time.second);
		if (!watching)
			watching = pthread_create(&watcher, NULL, watch, NULL) == 0;
	}
	pthread_mutex_unlock(&lock);
	return h;
}
