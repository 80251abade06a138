/* Stand-in for Lir940PCI.dll, the driver of the LIR-940P and LIR-941P PCI boards: three simulated
   boards (0, 1, 2) whose four channels move back and forth across zero with the time (CLOCK_REALTIME).
   Windows BOOL results are 4-byte ints; a handle is the board number plus one. */
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <time.h>

#define BOARDS 3
#define CHANNELS 4
#define AMPLITUDE 30000.0   /* counts */
#define PERIOD 40.0         /* seconds of one back-and-forth */
#define REFERENCE_GRID 10000 /* a reference mark every so many counts */
#define SIGNAL_PERIOD 3     /* seconds between external signals */

struct channel
{
    int started;
    long cell, tick;          /* reference cell and external-signal tick seen last */
    int latched_ident;        /* 0: nothing latched, 1: external signal, 2: reference mark */
    uint32_t latched;
    uint8_t width, control, pending; /* 941P: data width - 1, control byte, external bits not yet read */
    uint16_t clock_rate, pause_rate;
};

struct board
{
    uint8_t regs[256];        /* register image; the dword at 4*channel is counter | state << 24 */
    struct channel ch[CHANNELS + 1];
    uint32_t spi;
};

static struct board boards[BOARDS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static struct board *board_of(void *handle)
{
    uintptr_t n = (uintptr_t)handle;
    return n >= 1 && n <= BOARDS ? &boards[n - 1] : 0;
}

static int position(struct board *b, int channel)
{
    return (int)lround(AMPLITUDE * sin(2 * M_PI * now() / PERIOD + (b - boards) + channel));
}

static long floor_div(long a, long b)
{
    return a >= 0 ? a / b : -((-a + b - 1) / b);
}

/* Fills the counter bytes of every channel dword in the register image. */
static void refresh_counters(struct board *b)
{
    for (int c = 1; c <= CHANNELS; c++)
    {
        uint32_t counter = (uint32_t)position(b, c) & 0xFFFFFF;
        b->regs[4 * c] = counter;
        b->regs[4 * c + 1] = counter >> 8;
        b->regs[4 * c + 2] = counter >> 16;
    }
}

static int open_board(uint8_t number, void **handle)
{
    if (number >= BOARDS)
        return 0;
    pthread_mutex_lock(&lock);
    for (int c = 1; c <= CHANNELS; c++)
        if (!boards[number].ch[c].width)
        {
            boards[number].ch[c].width = 16;
            boards[number].ch[c].control = 0x02;
        }
    pthread_mutex_unlock(&lock);
    *handle = (void *)(uintptr_t)(number + 1);
    return 1;
}

int Open_Driver_LIR_X(uint8_t number, void **handle) { return open_board(number, handle); }
int Open_Driver_LIR(void **handle) { return open_board(0, handle); }
void Close_Driver_LIR(void *handle) { (void)handle; }

/* 940P: the 24-bit counter of a channel; a latched count (reference mark crossed, external signal)
   is returned once with its ident, and the state bits tell received and lost latches. */
uint32_t UpdateData_LIR(void *handle, uint8_t channel, uint8_t *ident, uint8_t *state)
{
    struct board *b = board_of(handle);
    *ident = 0;
    *state = 0;
    if (!b || channel < 1 || channel > CHANNELS)
        return 0;
    pthread_mutex_lock(&lock);
    struct channel *ch = &b->ch[channel];
    uint8_t *st = &b->regs[4 * channel + 3];
    int pos = position(b, channel);
    long cell = floor_div(pos, REFERENCE_GRID), tick = (long)now() / SIGNAL_PERIOD;
    if (ch->started && cell != ch->cell)
    {
        *st |= ch->latched_ident ? 0x08 : 0x04;
        ch->latched_ident = 2;
        ch->latched = (uint32_t)((cell > ch->cell ? cell : ch->cell) * REFERENCE_GRID) & 0xFFFFFF;
    }
    else if (ch->started && tick != ch->tick)
    {
        *st |= ch->latched_ident ? 0x02 : 0x01;
        ch->latched_ident = 1;
        ch->latched = (uint32_t)pos & 0xFFFFFF;
    }
    ch->started = 1;
    ch->cell = cell;
    ch->tick = tick;
    uint32_t result = (uint32_t)pos & 0xFFFFFF;
    if (ch->latched_ident)
    {
        *ident = ch->latched_ident;
        result = ch->latched;
        ch->latched_ident = 0;
    }
    *state = *st;
    pthread_mutex_unlock(&lock);
    return result;
}

int ClearBlock_LIR(void *handle, uint8_t channel, uint8_t bit)
{
    struct board *b = board_of(handle);
    if (!b || channel < 1 || channel > CHANNELS || bit > 7)
        return 0;
    pthread_mutex_lock(&lock);
    b->regs[4 * channel + 3] &= ~(1 << bit);
    pthread_mutex_unlock(&lock);
    return 1;
}

uint32_t ReadKanalData_LIR(void *handle, uint8_t channel)
{
    struct board *b = board_of(handle);
    return b && channel >= 1 && channel <= CHANNELS ? (uint32_t)position(b, channel) & 0xFFFFFF : 0;
}

int WriteToDynCounter(void *handle, uint8_t value)
{
    struct board *b = board_of(handle);
    if (b)
        b->regs[0] = value;
    return b != 0;
}

int WriteSPI_LIR(void *handle, uint8_t value)
{
    struct board *b = board_of(handle);
    if (b)
        b->spi = value;
    return b != 0;
}

int ReadSPI_LIR(void *handle, uint32_t *value)
{
    struct board *b = board_of(handle);
    if (b)
        *value = b->spi;
    return b != 0;
}

/* The register calls: little-endian reads and writes of the 256-byte image. */
static int read_regs(void *handle, unsigned offset, unsigned size, uint32_t *value)
{
    struct board *b = board_of(handle);
    if (!b || offset + size > sizeof b->regs)
        return 0;
    pthread_mutex_lock(&lock);
    refresh_counters(b);
    *value = 0;
    for (unsigned i = 0; i < size; i++)
        *value |= (uint32_t)b->regs[offset + i] << (8 * i);
    pthread_mutex_unlock(&lock);
    return 1;
}

static int write_regs(void *handle, unsigned offset, unsigned size, uint32_t value)
{
    struct board *b = board_of(handle);
    if (!b || offset + size > sizeof b->regs)
        return 0;
    pthread_mutex_lock(&lock);
    for (unsigned i = 0; i < size; i++)
        b->regs[offset + i] = value >> (8 * i);
    pthread_mutex_unlock(&lock);
    return 1;
}

int ReadBYTE_LIR(void *handle, uint8_t offset, uint8_t *data)
{
    uint32_t v;
    int ok = read_regs(handle, offset, 1, &v);
    if (ok)
        *data = v;
    return ok;
}

int ReadWORD_LIR(void *handle, uint8_t offset, uint16_t *data)
{
    uint32_t v;
    int ok = read_regs(handle, offset, 2, &v);
    if (ok)
        *data = v;
    return ok;
}

int ReadDWORD_LIR(void *handle, uint32_t offset, uint32_t *data) { return read_regs(handle, offset, 4, data); }
int WriteBYTE_LIR(void *handle, uint8_t offset, uint8_t data) { return write_regs(handle, offset, 1, data); }
int WriteWORD_LIR(void *handle, uint8_t offset, uint16_t data) { return write_regs(handle, offset, 2, data); }
int WriteDWORD_LIR(void *handle, uint32_t offset, uint32_t data) { return write_regs(handle, offset, 4, data); }

/* 941P: channel settings written by setup, the absolute position and the status. */
static struct channel *abs_channel(void *handle, uint8_t channel)
{
    struct board *b = board_of(handle);
    return b && channel >= 1 && channel <= CHANNELS ? &b->ch[channel] : 0;
}

int AbsWriteDataWidth(void *handle, uint8_t channel, uint8_t width)
{
    struct channel *ch = abs_channel(handle, channel);
    if (ch && width < 31)
        ch->width = width;
    return ch && width < 31;
}

int AbsWriteClockRate(void *handle, uint8_t channel, uint16_t rate)
{
    struct channel *ch = abs_channel(handle, channel);
    if (ch)
        ch->clock_rate = rate;
    return ch != 0;
}

int AbsWritePauseRate(void *handle, uint8_t channel, uint16_t rate)
{
    struct channel *ch = abs_channel(handle, channel);
    if (ch)
        ch->pause_rate = rate;
    return ch != 0;
}

int AbsWriteControl(void *handle, uint8_t channel, uint8_t control)
{
    struct channel *ch = abs_channel(handle, channel);
    if (ch)
        ch->control = control;
    return ch != 0;
}

/* The position modulo 2^width: the bit above the data (the alarm bit, where used) stays clear. */
int AbsReadKanalData(void *handle, uint8_t channel, uint32_t *counter)
{
    struct channel *ch = abs_channel(handle, channel);
    if (!ch)
        return 0;
    *counter = (uint32_t)position(board_of(handle), channel) & ((1u << ch->width) - 1);
    return 1;
}

/* The mode bits of the control, and the enabled external inputs raised in turn, cleared on read. */
int AbsReadKanalStatus(void *handle, uint8_t channel, uint8_t *status)
{
    struct channel *ch = abs_channel(handle, channel);
    if (!ch)
        return 0;
    pthread_mutex_lock(&lock);
    long tick = (long)now() / SIGNAL_PERIOD;
    if (ch->started && tick != ch->tick)
        ch->pending |= (0x04 << (tick % 4)) & ch->control;
    ch->started = 1;
    ch->tick = tick;
    *status = (ch->control & 0x03) | ch->pending;
    ch->pending = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}
