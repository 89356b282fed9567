/*
 * Stand-in for the older native serial checker HDGUARD.DLL (HDMShare.HDGUARDDll.isHDGUARDSerialConform),
 * built by HDMShare.csproj with gcc and mapped by the dllmap in HDMShare.dll.config.
 * Licence checks stay in force: every key is refused as corrupt and no serial data is filled in.
 */
#include <stdint.h>
#include <string.h>

#define HDGUARD_ERR_SERKEYCORRUPT 1001u
#define SERIAL_STRK_SIZE 12 /* HDMShare.tSerialStrk, Pack = 1 */

uint32_t isHDGUARDSerialConform(const char *serial, uint8_t release, void *outSerialStrk)
{
    (void)serial; (void)release;
    if (outSerialStrk) memset(outSerialStrk, 0, SERIAL_STRK_SIZE);
    return HDGUARD_ERR_SERKEYCORRUPT;
}
