/*
 * Stand-in for the native licence library HDM10Com.DLL (declared by HDMShare's ClassHDMComDLL),
 * built by HDMShare.csproj with gcc and mapped by the dllmap in HDMShare.dll.config.
 * Only the entry points a job reaches are here. Licence checks stay in force: every serial and
 * every activation answer is refused, no activation request is generated and the licence server
 * gives no update. GetMasterAddress reports this machine's host name.
 */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define SERIAL_INFO_SIZE 96      /* ClassHDMComDLL._SERIAL_INFO, Pack = 1 */
#define ANSWER_SIZE 56           /* ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER */

typedef struct { uint8_t nodeName[256]; uint8_t serviceName[128]; } MASTER_CONNECT;

int CheckNewSerial(const char *serial, void *outSerialInfo, uint32_t *outCustomerProductNumber, uint64_t productType)
{
    (void)serial; (void)productType;
    if (outSerialInfo) memset(outSerialInfo, 0, SERIAL_INFO_SIZE);
    if (outCustomerProductNumber) *outCustomerProductNumber = 0;
    return 0; /* not a valid serial */
}

static uint32_t no_request(void *outRequest)
{
    if (outRequest) memset(outRequest, 0, ANSWER_SIZE);
    return 0; /* no request for a serial that is not valid */
}

uint32_t LocalGenerateActivationRequest(const uint8_t *serial, void *outRequest) { (void)serial; return no_request(outRequest); }
uint32_t LocalRGenerateActivationRequest(const uint8_t *serial, void *outRequest) { (void)serial; return no_request(outRequest); }

static int refuse_answer(void *outSerialInfo)
{
    if (outSerialInfo) memset(outSerialInfo, 0, SERIAL_INFO_SIZE);
    return -1; /* answer not valid */
}

int LocalCheckActivationAnswer(const void *data, int32_t len, const uint8_t *serial, void *outSerialInfo)
{ (void)data; (void)len; (void)serial; return refuse_answer(outSerialInfo); }

int LocalRCheckActivationAnswer(const void *data, int32_t len, const uint8_t *serial, void *outSerialInfo)
{ (void)data; (void)len; (void)serial; return refuse_answer(outSerialInfo); }

int GetUpdatedSerialInfoFromServer(const uint8_t *serial, const char *proxyAddr, uint16_t proxyPort,
                                   const char *proxyUser, const char *proxyPassword, int *outStructUpdated, void *outSerialInfo)
{
    (void)serial; (void)proxyAddr; (void)proxyPort; (void)proxyUser; (void)proxyPassword;
    if (outStructUpdated) *outStructUpdated = 0;
    if (outSerialInfo) memset(outSerialInfo, 0, SERIAL_INFO_SIZE);
    return 0; /* no update from the licence server */
}

/* nodeName is read by the caller as UTF-16 (128 characters at most). */
int32_t GetMasterAddress(MASTER_CONNECT *outNames)
{
    char host[128];
    size_t i;
    if (!outNames) return 0;
    memset(outNames, 0, sizeof(*outNames));
    if (gethostname(host, sizeof(host)) != 0) return 0;
    host[sizeof(host) - 1] = 0;
    for (i = 0; host[i] && i < 127; i++) outNames->nodeName[i * 2] = (uint8_t)host[i];
    return i > 0;
}
