/* Stand-in for FTDI's FTCI2C.dll (I2C master over an FT2232 adapter), built as a
   Linux shared object named FTCI2C.dll. It opens the one adapter that FTD2XX.dll
   lists and carries its I2C bus: for each 8-bit slave address a plain 64 KiB
   memory. The control bytes are the slave address, then the offset (most
   significant byte first); a write stores the data bytes there, a read returns
   them. Kept chip behaviour: a PCA9555 (0x40-0x4E) reads back on its input port
   (registers 0/1) the output port (2/3) on pins set as outputs (0 bits in
   direction registers 6/7), and an X9119 pot (0x50-0x56) reads with instruction
   0x90/0xB0 (wiper/data register) what 0xA0/0xC0 wrote. A handle that is not
   open gives FTC_INVALID_HANDLE. */
#include <stdint.h>
#include <string.h>
#include "adapter.h"

#define ADAPTER_HANDLE 0x2232u
#define FTC_SUCCESS 0
#define FTC_INVALID_HANDLE 1
#define FTC_DEVICE_NOT_FOUND 2

typedef struct { uint32_t NumPages; uint32_t NumBytesPerPage; } FTC_PAGE_WRITE_DATA;

static uint8_t bus[128][65536];
static int opened;

static int invalid(uint32_t handle)
{
    return !opened || handle != ADAPTER_HANDLE;
}

static uint16_t offset(const uint8_t *control, uint32_t numControl)
{
    uint16_t off = 0;
    for (uint32_t i = 1; i < numControl; i++)
        off = (uint16_t)(off << 8 | control[i]);
    return off;
}

static uint8_t peek(uint8_t address, uint16_t off)
{
    uint8_t *m = bus[address >> 1];
    if (address >= 0x40 && address <= 0x4F && off < 2)
        return (m[off] & m[off + 6]) | (m[off + 2] & ~m[off + 6]);
    if (address >= 0x50 && address <= 0x57 && (off >> 4 == 0x9 || off >> 4 == 0xB))
        return m[off + 0x10];
    return m[off];
}

uint32_t I2C_OpenExSerialNumber(const char *deviceName, const char *serialNumber, uint32_t *handle)
{
    if (strcmp(deviceName, ADAPTER_DESCRIPTION) || strcmp(serialNumber, ADAPTER_SERIAL)) {
        *handle = 0;
        return FTC_DEVICE_NOT_FOUND;
    }
    opened = 1;
    *handle = ADAPTER_HANDLE;
    return FTC_SUCCESS;
}

uint32_t I2C_Close(uint32_t handle)
{
    if (invalid(handle))
        return FTC_INVALID_HANDLE;
    opened = 0;
    return FTC_SUCCESS;
}

uint32_t I2C_InitDevice(uint32_t handle, uint32_t clockDivisor)
{
    return invalid(handle) ? FTC_INVALID_HANDLE : FTC_SUCCESS;
}

uint32_t I2C_SetMode(uint32_t handle, uint32_t commsMode)
{
    return invalid(handle) ? FTC_INVALID_HANDLE : FTC_SUCCESS;
}

uint32_t I2C_Write(uint32_t handle, const uint8_t *control, uint32_t numControl, int controlAck,
    uint32_t controlAckTimeout, int stopCondition, uint32_t dataWriteType, const uint8_t *data,
    uint32_t numData, int dataAck, uint32_t dataAckTimeout, FTC_PAGE_WRITE_DATA *pageWriteData)
{
    if (invalid(handle))
        return FTC_INVALID_HANDLE;
    uint16_t off = offset(control, numControl);
    for (uint32_t i = 0; i < numData; i++)
        bus[control[0] >> 1][(uint16_t)(off + i)] = data[i];
    return FTC_SUCCESS;
}

uint32_t I2C_Read(uint32_t handle, const uint8_t *control, uint32_t numControl, int controlAck,
    uint32_t controlAckTimeout, uint32_t dataReadType, uint8_t *data, uint32_t numData)
{
    if (invalid(handle))
        return FTC_INVALID_HANDLE;
    uint16_t off = offset(control, numControl);
    for (uint32_t i = 0; i < numData; i++)
        data[i] = peek(control[0], (uint16_t)(off + i));
    return FTC_SUCCESS;
}
