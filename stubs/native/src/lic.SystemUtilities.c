/*
 * Stand-in for the licence entry points of the maker's native library SystemUtilities that the
 * app's licence manager (part 005 LicenseManager) calls. The stand-in holds no licence store and
 * decodes no key: no key is accepted, added or decoded, no licence is installed for any product,
 * and the device has no production key. The app's own rules then treat every product as not
 * licensed. It also decodes the handheld's manufacturing data for 020 SystemInfo (DecodeSystemInfo).
 */
#include "su.h"
#include <string.h>

/* Setting up the licence store (the app's context, its key file, the device's manufacturing data):
 * the stand-in keeps no store and reads no key file. */
SU_EXPORT void Init(void *context, const char *licenseFile, void *data) { (void)context; (void)licenseFile; (void)data; }

/* The type of a key: 0, no known type (1 would be a demo/production key). */
SU_EXPORT int32_t GetLicenseType(const char *key) { (void)key; return 0; }

/* Adding a key to the licence store: refused, the key is not accepted. */
SU_EXPORT int32_t AddLicense(const char *license) { (void)license; return 0; }

/* Removing every installed licence: there are none, so this succeeds. */
SU_EXPORT int32_t RemoveAllLicenses(void) { return 1; }

/* The installed licence of a product (by its letter): none. */
SU_EXPORT int32_t DecodeSoftwareOption(uint8_t softwareOption, uint8_t *licenseOption, uint16_t *expireDay) {
    (void)softwareOption;
    if (licenseOption) *licenseOption = 0;
    if (expireDay) *expireDay = 0;
    return 0;
}

/* The installed maintenance licence of a product: none. */
SU_EXPORT int32_t DecodeMaintenanceLicense(uint8_t softwareOption, uint16_t *expireDay) {
    (void)softwareOption;
    if (expireDay) *expireDay = 0;
    return 0;
}

/* An installed key by type and id (type 0: the device's production key): none. */
SU_EXPORT int32_t GetLicense(uint8_t licenseType, uint32_t licenseId, uint8_t bufferSize, char *key) {
    (void)licenseType; (void)licenseId;
    if (key && bufferSize > 0) key[0] = '\0';
    return 0;
}

/* Decoding a production key: refused. */
SU_EXPORT int32_t DecodeProductionKey(const char *key, uint32_t *serialNumber, int64_t *hardwareNumber, uint8_t *sensorType) {
    (void)key;
    if (serialNumber) *serialNumber = 0;
    if (hardwareNumber) *hardwareNumber = 0;
    if (sensorType) *sensorType = 0;
    return 0;
}

/* Decoding a licence key: refused. */
SU_EXPORT int32_t DecodeLicenseInfo(const char *key, uint32_t *serialNumber, uint8_t *softwareOption, uint8_t *licenseOption, uint16_t *expireDay) {
    (void)key;
    if (serialNumber) *serialNumber = 0;
    if (softwareOption) *softwareOption = 0;
    if (licenseOption) *licenseOption = 0;
    if (expireDay) *expireDay = 0;
    return 0;
}

/* The handheld's manufacturing data block (020 SystemInfo.GetEquipmentInfo): the equipment number is
 * its first four bytes in the machine's byte order, as SystemInfo.SetEquipmentId writes them. What
 * else the block holds is not known, so the serial number, hardware number and sensor type are 0. */
SU_EXPORT int32_t DecodeSystemInfo(const uint8_t *data, uint32_t *equipmentId, uint32_t *serialNumber, int64_t *hardwareNumber, uint8_t *sensorType) {
    if (equipmentId) *equipmentId = 0;
    if (serialNumber) *serialNumber = 0;
    if (hardwareNumber) *hardwareNumber = 0;
    if (sensorType) *sensorType = 0;
    if (!data) return 0;
    if (equipmentId) memcpy(equipmentId, data, sizeof *equipmentId);
    return 1;
}
