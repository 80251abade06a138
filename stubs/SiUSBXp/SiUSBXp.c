/* Stand-in for SiUSBXp.dll and the LIR-917 USB interface behind it: two simulated devices whose
   encoder moves back and forth with the time; a reference mark lies at position zero. */
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <time.h>

#define DEVICES 2
#define PACKAGE 13
#define AMPLITUDE 5000.0 /* counts */
#define PERIOD 12.0      /* seconds of one back-and-forth */

#define SI_SUCCESS 0
#define SI_DEVICE_NOT_FOUND 0xFF
#define SI_INVALID_HANDLE 0x01
#define SI_INVALID_PARAMETER 0x06

struct device
{
    int open, started, reference_passed;
    int last;                 /* position at the last request */
    int absolute_zero, relative_zero, reference;
    uint8_t answer[PACKAGE];
    int pending;              /* bytes of the answer not read yet */
};

static struct device devices[DEVICES];
static int read_timeout = 500, write_timeout = 500;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int position(int device)
{
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    return (int)lround(AMPLITUDE * sin(2 * M_PI * (ts.tv_sec + ts.tv_nsec / 1e9) / PERIOD + device));
}

static struct device *device_of(uint32_t handle)
{
    return handle >= 1 && handle <= DEVICES && devices[handle - 1].open ? &devices[handle - 1] : 0;
}

static void put_int32(uint8_t *to, int value)
{
    for (int i = 0; i < 4; i++)
        to[i] = (uint32_t)value >> (8 * i);
}

int32_t SI_GetNumDevices(int32_t *count)
{
    *count = DEVICES;
    return SI_SUCCESS;
}

int32_t SI_GetProductString(int32_t device, char *text, int32_t flags)
{
    (void)flags;
    if (device < 0 || device >= DEVICES)
        return SI_DEVICE_NOT_FOUND;
    strcpy(text, "LIR-917");
    return SI_SUCCESS;
}

int32_t SI_Open(int32_t device, uint32_t *handle)
{
    if (device < 0 || device >= DEVICES)
        return SI_DEVICE_NOT_FOUND;
    pthread_mutex_lock(&lock);
    memset(&devices[device], 0, sizeof devices[device]);
    devices[device].open = 1;
    pthread_mutex_unlock(&lock);
    *handle = device + 1;
    return SI_SUCCESS;
}

int32_t SI_Close(uint32_t handle)
{
    struct device *d = device_of(handle);
    if (!d)
        return SI_INVALID_HANDLE;
    d->open = 0;
    return SI_SUCCESS;
}

/* '3' prepares the answer: status (bit 7: reference mark passed), absolute, relative and the last
   reference point, little-endian int32 each; '1' and '0' zero the absolute and the relative count. */
int32_t SI_Write(uint32_t handle, uint8_t *buffer, int32_t length, int32_t *written, int32_t overlapped)
{
    (void)overlapped;
    struct device *d = device_of(handle);
    if (!d)
        return SI_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    int pos = position(handle - 1);
    if (d->started && (d->last < 0) != (pos < 0))
    {
        d->reference_passed = 1;
        d->reference = -d->absolute_zero;
    }
    d->started = 1;
    d->last = pos;
    for (int i = 0; i < length; i++)
    {
        if (buffer[i] == '3')
        {
            d->answer[0] = d->reference_passed ? 0x80 : 0;
            put_int32(d->answer + 1, pos - d->absolute_zero);
            put_int32(d->answer + 5, pos - d->relative_zero);
            put_int32(d->answer + 9, d->reference);
            d->pending = PACKAGE;
        }
        else if (buffer[i] == '1')
            d->absolute_zero = pos;
        else if (buffer[i] == '0')
            d->relative_zero = pos;
    }
    pthread_mutex_unlock(&lock);
    *written = length;
    return SI_SUCCESS;
}

int32_t SI_Read(uint32_t handle, uint8_t *buffer, int32_t length, int32_t *read, int32_t overlapped)
{
    (void)overlapped;
    struct device *d = device_of(handle);
    if (!d)
        return SI_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    int n = length < d->pending ? length : d->pending;
    memcpy(buffer, d->answer + PACKAGE - d->pending, n);
    d->pending -= n;
    pthread_mutex_unlock(&lock);
    *read = n;
    return SI_SUCCESS;
}

int32_t SI_SetTimeouts(int32_t read, int32_t write)
{
    read_timeout = read;
    write_timeout = write;
    return SI_SUCCESS;
}

int32_t SI_GetTimeouts(int32_t *read, int32_t *write)
{
    *read = read_timeout;
    *write = write_timeout;
    return SI_SUCCESS;
}

int32_t SI_CheckRXQueue(uint32_t handle, uint32_t *bytes, uint32_t *status)
{
    struct device *d = device_of(handle);
    if (!d)
        return SI_INVALID_HANDLE;
    *bytes = d->pending;
    *status = d->pending ? 2 : 0;
    return SI_SUCCESS;
}
