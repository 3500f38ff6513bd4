/* Stand-in for FTDI's FTD2XX.dll (D2XX driver), built as a Linux shared object
   named FTD2XX.dll: it lists one adapter, "HOPS Power Supply A", not opened here
   (FT_HANDLE, a pointer, NULL); FTCI2C.dll opens it and carries its I2C bus. */
#include <stdint.h>
#include <string.h>
#include "adapter.h"

uint32_t FT_CreateDeviceInfoList(uint32_t *numberOfDevices)
{
    *numberOfDevices = 1;
    return 0;
}

uint32_t FT_GetDeviceInfoDetail(uint32_t index, uint32_t *flags, uint32_t *type, uint32_t *id,
    uint32_t *locationId, char *serialNumber, char *description, void **handle)
{
    if (index != 0)
        return 2; /* FT_DEVICE_NOT_FOUND */
    *flags = 0;
    *type = 4; /* FT_DEVICE_2232C */
    *id = 0x04036010;
    *locationId = 0;
    strcpy(serialNumber, ADAPTER_SERIAL);
    strcpy(description, ADAPTER_DESCRIPTION);
    *handle = NULL;
    return 0;
}
