/* Stand-in for Hilscher's CIF board driver (Cif32dll.dll) that ConID1356 uses in Profibus and
 * DeviceNet mode: a plain stand-in for a board these machines lack. It plays the gateway side of
 * the 64-byte IO image that ConIDHF's SendAndFilterBus expects (byte 0: 0xC0 ready, bit 0 the
 * request toggle, bit 1 the answer toggle; byte 4 the length, byte 8 the module address, the
 * command and data from byte 9) and passes each request to a module of the RWM bus stand-in on
 * the serial line named by RWM_BUS_PORT (default /dev/ttyUSB0), returning its answer.
 * Built by stubs/Stubs.csproj as libCif32dll.so and libcif32dll.dll.so. */
#include <fcntl.h>
#include <poll.h>
#include <string.h>
#include <stdlib.h>
#include <termios.h>
#include <unistd.h>

#define IMAGE 64
#define MASTER 250

/* The board is ready (0xC0) from the start. The two spellings load two copies of this library:
 * the image lives in the one that DevExchangeIO is called in. */
static unsigned char in[IMAGE], out[IMAGE] = { 0xC0 };

static unsigned char crc8(const unsigned char *data, int length)
{
    unsigned char crc = 0;
    for (int i = 0; i < length; i++)
    {
        crc ^= data[i];
        for (int bit = 0; bit < 8; bit++)
            crc = (crc & 0x80) ? (unsigned char)((crc << 1) ^ 0x07) : (unsigned char)(crc << 1);
    }
    return crc;
}

static int open_line(void)
{
    const char *name = getenv("RWM_BUS_PORT");
    int fd = open(name ? name : "/dev/ttyUSB0", O_RDWR | O_NOCTTY);
    if (fd < 0)
        return -1;
    struct termios settings;
    tcgetattr(fd, &settings);
    cfmakeraw(&settings);
    cfsetispeed(&settings, B115200);
    cfsetospeed(&settings, B115200);
    tcsetattr(fd, TCSANOW, &settings);
    tcflush(fd, TCIOFLUSH);
    return fd;
}

/* Sends in[] as a frame to the module at in[8]; fills out[4], out[8] and out[9..] with the
 * answer, or sets the length to 0 when no valid answer comes. */
static void forward(void)
{
    unsigned char frame[IMAGE + 8], answer[300];
    int length = in[4], got = 0;
    out[4] = 0;
    if (length < 2 || length > IMAGE - 9)
        return;
    frame[0] = 0x0F;
    frame[1] = MASTER;
    frame[2] = in[8];
    frame[3] = 0;
    frame[4] = (unsigned char)length;
    frame[5] = 0;
    memcpy(frame + 6, in + 9, length - 1);          /* command and data */
    frame[length + 5] = crc8(frame + 1, length + 4);
    frame[length + 6] = 0xF0;
    int fd = open_line();
    if (fd < 0)
        return;
    if (write(fd, frame, length + 7) == length + 7)
    {
        struct pollfd wait = { fd, POLLIN, 0 };
        while (got < (int)sizeof answer && poll(&wait, 1, 150) > 0)
        {
            int n = read(fd, answer + got, sizeof answer - got);
            if (n <= 0)
                break;
            got += n;
            if (got >= 7 && got >= answer[4] + 7)
                break;
        }
    }
    close(fd);
    int size = got >= 7 ? answer[4] + 7 : 0;
    if (size == 0 || got < size || answer[0] != 0x0F || answer[size - 1] != 0xF0
        || crc8(answer + 1, size - 3) != answer[size - 2] || answer[4] > IMAGE - 9)
        return;
    out[4] = answer[4];
    out[8] = answer[1];
    memcpy(out + 9, answer + 6, answer[4]);          /* command, data and CRC */
}

short DevOpenDriver(unsigned short board) { return 0; }
short DevCloseDriver(unsigned short board) { return 0; }
short DevExitBoard(unsigned short board) { return 0; }

short DevGetBoardInfo(unsigned short board, unsigned short size, unsigned char *info)
{
    memset(info, 0, size);
    strncpy((char *)info, "stand-in", size < 16 ? size : 16);
    return 0;
}

short DevInitBoard(unsigned short board, short unused) { return 0; }

short DevExchangeIO(unsigned short board, unsigned short sendOffset, unsigned short sendSize,
    const unsigned char *send, unsigned short receiveOffset, unsigned short receiveSize,
    unsigned char *receive, unsigned int timeout)
{
    if (sendOffset + sendSize > IMAGE || receiveOffset + receiveSize > IMAGE)
        return -1;
    memcpy(in + sendOffset, send, sendSize);
    if ((in[0] & 0x01) != (out[0] & 0x01))
    {
        /* a new request: answer it, take over its toggle and flip the answer toggle */
        forward();
        out[0] = (unsigned char)(0xC0 | (in[0] & 0x01) | (~in[0] & 0x02));
    }
    memcpy(receive, out + receiveOffset, receiveSize);
    return 0;
}
