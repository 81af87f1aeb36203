/*
 * Stand-in for the Tizen native ad library "adlib": every entry point that
 * src/Tizen/AdLib/AdProvider.Native.cs imports, with the C layout of its structs.
 * No ad network is reached: it keeps the library's state (initialised or not, the
 * targeting values, each banner and the interstitial) and answers by it with the
 * library's error codes, calling the listeners back as an ad server's answer would.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum {
    NO_ERROR, INTERNAL_ERROR, NOT_INITIALIZED, INVALID_AD_HANDLE,
    INVALID_PARAMETERS, INVALID_REQUEST
};

enum { LOADED = 1, OPENED = 3, CLOSED = 4 };  /* response codes of a callback */

typedef struct {
    void *handle;
    int32_t responsecode;
    int32_t error;
} ad_response;

typedef void (*ad_callback)(ad_response response);

typedef struct {
    ad_callback callback;
    ad_response response;
} ad_request;

#define MAX_BANNERS 16

static struct banner {
    int used, size, visible, auto_refresh, refresh_seconds, position, x, y;
    ad_callback listener;
} banners[MAX_BANNERS];

static struct {
    int added, loaded;
    void *window;
    ad_callback listener;
} interstitial;

static int initialised;
static int age, gender;
static char *prefs[8]; /* dob, location, income, education, ethnicity, postal code, area code, interests */

static void keep(int slot, const char *value)
{
    free(prefs[slot]);
    prefs[slot] = value ? strdup(value) : NULL;
}

static void answer(ad_callback callback, void *handle, int code)
{
    ad_response response = { handle, code, NO_ERROR };
    if (callback)
        callback(response);
}

/* The banner behind a handle, or NULL for a handle that was never given out or is destroyed. */
static struct banner *find(void *handle)
{
    intptr_t n = (intptr_t)handle;
    return n >= 1 && n <= MAX_BANNERS && banners[n - 1].used ? &banners[n - 1] : NULL;
}

#define CHECK_BANNER(b, handle) \
    struct banner *b = find(handle); \
    if (!initialised) return NOT_INITIALIZED; \
    if (!b) return INVALID_AD_HANDLE

int init_adlib(const char *site_id, const char *js_namespace, const char *src_url, const char *conf_str)
{
    initialised = 1;
    return NO_ERROR;
}

int deinit_adlib(void)
{
    if (!initialised)
        return NOT_INITIALIZED;
    initialised = 0;
    memset(banners, 0, sizeof banners);
    memset(&interstitial, 0, sizeof interstitial);
    return NO_ERROR;
}

void adlib_set_age_pref(int value) { age = value; }
void adlib_set_gender_pref(int value) { gender = value; }
void adlib_set_dob_pref(const char *value) { keep(0, value); }
void adlib_set_location_pref(const char *value) { keep(1, value); }
void adlib_set_income_pref(const char *value) { keep(2, value); }
void adlib_set_education_pref(const char *value) { keep(3, value); }
void adlib_set_ethnicity_pref(const char *value) { keep(4, value); }
void adlib_set_postal_code_pref(const char *value) { keep(5, value); }
void adlib_set_area_code_pref(const char *value) { keep(6, value); }
void adlib_set_interests_pref(const char *value) { keep(7, value); }

void banner_adview_add(int size, void *window, ad_response *response)
{
    response->handle = NULL;
    response->error = NO_ERROR;
    if (!initialised) {
        response->error = NOT_INITIALIZED;
        return;
    }
    if (size != 10 && size != 15) {
        response->error = INVALID_PARAMETERS;
        return;
    }
    for (int i = 0; i < MAX_BANNERS; i++) {
        if (!banners[i].used) {
            banners[i] = (struct banner){ .used = 1, .size = size, .visible = 1, .refresh_seconds = 30 };
            response->handle = (void *)(intptr_t)(i + 1);
            return;
        }
    }
    response->error = INTERNAL_ERROR;
}

int banner_ad_setListener(void *handle, ad_request *request)
{
    CHECK_BANNER(b, handle);
    b->listener = request->callback;
    return NO_ERROR;
}

int banner_adview_load(void *handle)
{
    CHECK_BANNER(b, handle);
    answer(b->listener, handle, LOADED);
    return NO_ERROR;
}

int banner_adview_setvisibility(void *handle, int value)
{
    CHECK_BANNER(b, handle);
    b->visible = value != 0;
    return NO_ERROR;
}

int banner_adview_enable_auto_refresh(void *handle, int value)
{
    CHECK_BANNER(b, handle);
    b->auto_refresh = value != 0;
    return NO_ERROR;
}

int banner_adview_set_refresh_duration(void *handle, int seconds)
{
    CHECK_BANNER(b, handle);
    if (seconds <= 0)
        return INVALID_PARAMETERS;
    b->refresh_seconds = seconds;
    return NO_ERROR;
}

int banner_adview_ad_set_position(void *handle, int position)
{
    CHECK_BANNER(b, handle);
    if (position < 0 || position > 6)
        return INVALID_PARAMETERS;
    b->position = position;
    return NO_ERROR;
}

int banner_adview_ad_move(void *handle, int x, int y)
{
    CHECK_BANNER(b, handle);
    b->x = x;
    b->y = y;
    return NO_ERROR;
}

int banner_ad_destroy(void *handle)
{
    CHECK_BANNER(b, handle);
    memset(b, 0, sizeof *b);
    return NO_ERROR;
}

int interstitial_adview_add(void *window)
{
    if (!initialised)
        return NOT_INITIALIZED;
    interstitial.added = 1;
    interstitial.loaded = 0;
    interstitial.window = window;
    return NO_ERROR;
}

int interstitial_ad_setListener(ad_request *request)
{
    if (!initialised)
        return NOT_INITIALIZED;
    if (!interstitial.added)
        return INVALID_REQUEST;
    interstitial.listener = request->callback;
    return NO_ERROR;
}

int interstitial_adview_load(void)
{
    if (!initialised)
        return NOT_INITIALIZED;
    if (!interstitial.added)
        return INVALID_REQUEST;
    interstitial.loaded = 1;
    answer(interstitial.listener, interstitial.window, LOADED);
    return NO_ERROR;
}

int interstitial_adview_show(void)
{
    if (!initialised)
        return NOT_INITIALIZED;
    if (!interstitial.loaded)
        return INVALID_REQUEST;
    interstitial.loaded = 0;
    answer(interstitial.listener, interstitial.window, OPENED);
    answer(interstitial.listener, interstitial.window, CLOSED);
    return NO_ERROR;
}
