/*
 * Stand-in for the drive's driver behind kernel32 (CreateFile, DeviceIoControl, CloseHandle on
 * \\.\PHYSICALDRIVEn), for the drives of the drive description (stubs/drives.sample.txt, or the
 * file the HDDMONITOR_DRIVES environment variable names). The monitor's App.config maps
 * kernel32.dll to this library with a <dllmap>, which Windows ignores.
 *
 * It answers the IOCTLs the access classes send: SMART_GET_VERSION, SMART_SEND_DRIVE_COMMAND,
 * SMART_RCV_DRIVE_DATA, IOCTL_STORAGE_PREDICT_FAILURE, IOCTL_ATA_PASS_THROUGH and
 * IOCTL_SCSI_PASS_THROUGH (the SAT ATA PASS-THROUGH (12) command and the Sunplus bridge's F8h
 * command). Each ATA command runs on the description's sectors; the drive writes back what it is
 * told to keep (a self-test started or aborted, S.M.A.R.T enabled or disabled). A drive the
 * description does not hold, or a request it can't answer, fails as a driver would.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

#define SMART_GET_VERSION 0x74080
#define SMART_SEND_DRIVE_COMMAND 0x7C084
#define SMART_RCV_DRIVE_DATA 0x7C088
#define IOCTL_STORAGE_PREDICT_FAILURE 0x2D1100
#define IOCTL_ATA_PASS_THROUGH 0x4D02C
#define IOCTL_SCSI_PASS_THROUGH 0x4D004

#define MAX_HANDLES 64
#define LINE_MAX_LEN 4096

static char g_open[MAX_HANDLES][256];   /* the DeviceID each handle opened, "" when free */
static uint8_t g_sunplus[MAX_HANDLES][8]; /* the task file after the last Sunplus command */

/* HDDMONITOR_DRIVES, else drives.sample.txt beside this library. */
static const char *description_path(void)
{
    static char sample[1024];
    const char *path = getenv("HDDMONITOR_DRIVES");
    Dl_info info;
    if (path && *path)
        return path;
    if (!sample[0] && dladdr((void *)description_path, &info) && info.dli_fname) {
        snprintf(sample, sizeof sample, "%s", info.dli_fname);
        char *slash = strrchr(sample, '/');
        snprintf(slash ? slash + 1 : sample, sizeof sample - (slash ? slash + 1 - sample : 0), "drives.sample.txt");
    }
    return sample;
}

/* Finds key in the section whose DeviceID is device; copies its value. Returns 1 when found. */
static int drive_value(const char *device, const char *key, char *value, size_t size)
{
    FILE *file = fopen(description_path(), "r");
    char line[LINE_MAX_LEN];
    char section_value[LINE_MAX_LEN];
    int in_drive = 0, have_value = 0, found = 0;
    if (!file)
        return 0;
    while (fgets(line, sizeof line, file)) {
        char *end = line + strlen(line);
        while (end > line && (end[-1] == '\n' || end[-1] == '\r' || end[-1] == ' '))
            *--end = 0;
        if (line[0] == '[') {
            if (in_drive)
                break;
            have_value = 0;
            continue;
        }
        char *equals = strchr(line, '=');
        if (line[0] == '#' || !equals)
            continue;
        *equals = 0;
        if (strcmp(line, "DeviceID") == 0 && strcasecmp(equals + 1, device) == 0)
            in_drive = 1;
        if (strcmp(line, key) == 0) {
            snprintf(section_value, sizeof section_value, "%s", equals + 1);
            have_value = 1;
        }
    }
    fclose(file);
    if (in_drive && have_value) {
        snprintf(value, size, "%s", section_value);
        found = 1;
    }
    return found;
}

/* Records key=value in the drive's section, as the drive notes what it was told to do. */
static void set_drive_value(const char *device, const char *key, const char *value)
{
    FILE *file = fopen(description_path(), "r");
    char *text, *out;
    long length;
    if (!file)
        return;
    fseek(file, 0, SEEK_END);
    length = ftell(file);
    fseek(file, 0, SEEK_SET);
    text = calloc(1, length + 1);
    out = calloc(1, length + strlen(key) + strlen(value) + 8);
    fread(text, 1, length, file);
    fclose(file);

    int in_drive = 0, done = 0;
    size_t key_length = strlen(key);
    char *line = text, *end = out;
    while (*line) {
        char *next = strchr(line, '\n');
        size_t line_length = next ? (size_t)(next - line + 1) : strlen(line);
        if (line[0] == '[' && in_drive && !done) {
            end += sprintf(end, "%s=%s\n", key, value);
            done = 1;
        }
        if (strncmp(line, "DeviceID=", 9) == 0 && strncasecmp(line + 9, device, strlen(device)) == 0)
            in_drive = 1;
        if (in_drive && !done && strncmp(line, key, key_length) == 0 && line[key_length] == '=') {
            end += sprintf(end, "%s=%s\n", key, value);
            done = 1;
        } else {
            memcpy(end, line, line_length);
            end += line_length;
        }
        line += line_length;
    }
    if (in_drive && !done)
        sprintf(end, "\n%s=%s\n", key, value);
    file = fopen(description_path(), "w");
    if (file) {
        fputs(out, file);
        fclose(file);
    }
    free(text);
    free(out);
}

static int drive_flag(const char *device, const char *key, int otherwise)
{
    char value[16];
    return drive_value(device, key, value, sizeof value) ? atoi(value) : otherwise;
}

/* The self-test execution status while a test started at a time runs (see DriveDescription.cs). */
static uint8_t self_test_status(const char *self_test, uint8_t idle)
{
    const char *at = strchr(self_test, '@');
    if (!at)
        return idle;
    long type = atol(self_test), started = atol(at + 1);
    if (type == 127)
        return 0x10;   /* aborted by the host */
    long duration = type == 1 ? 60 : (type == 3 ? 120 : 300);
    long elapsed = (long)time(NULL) - started;
    if (elapsed >= duration)
        return 0x00;
    long tenths = ((duration - elapsed) * 10 + duration - 1) / duration;
    if (tenths < 1) tenths = 1;
    if (tenths > 9) tenths = 9;
    return (uint8_t)(0xF0 | tenths);
}

/* A 512-byte sector of the drive, with its running self-test and its own checksum. */
static int drive_sector(const char *device, const char *name, uint8_t *sector)
{
    static char hex[LINE_MAX_LEN];
    char self_test[64];
    if (!drive_value(device, name, hex, sizeof hex))
        return 0;
    memset(sector, 0, 512);
    for (int i = 0; i < 512 && hex[i * 2] && hex[i * 2 + 1]; i++) {
        char pair[3] = { hex[i * 2], hex[i * 2 + 1], 0 };
        sector[i] = (uint8_t)strtol(pair, NULL, 16);
    }
    if (strcmp(name, "Attributes") == 0 && drive_value(device, "SelfTest", self_test, sizeof self_test))
        sector[363] = self_test_status(self_test, sector[363]);
    if (strcmp(name, "Identify") == 0 && !drive_flag(device, "SmartEnabled", 1))
        sector[170] &= ~1;   /* word 85 bit 0: S.M.A.R.T enabled */
    if (strcmp(name, "PhyLog") != 0 && (strcmp(name, "Identify") != 0 || sector[510] == 0xA5)) {
        uint8_t sum = 0;
        for (int i = 0; i < 511; i++)
            sum += sector[i];
        sector[511] = (uint8_t)(0x100 - sum);
    }
    return 1;
}

/*
 * Runs one ATA command. regs is the task file in IDEREGS order (features/error, count, LBA low,
 * cylinder low, cylinder high, device, command/status, reserved) and is updated with what the
 * drive returns. data receives the sector of a data-in command. Returns the data length, or -1
 * when the drive aborts the command.
 */
static int ata_command(const char *device, uint8_t *regs, uint8_t *data)
{
    const char *sector = NULL;
    int smart = drive_flag(device, "Smart", 1);
    uint8_t command = regs[6], features = regs[0], lba_low = regs[2];
    /* While S.M.A.R.T is disabled the drive aborts every S.M.A.R.T command but ENABLE. */
    int enabled = command == 0xB0 ? drive_flag(device, "SmartEnabled", 1) : 1;

    if (command == 0xEC) {
        sector = "Identify";
    } else if (command == 0xB0 && smart && (enabled || features == 0xD8) && regs[3] == 0x4F && regs[4] == 0xC2) {
        switch (features) {
        case 0xD0: sector = "Attributes"; break;
        case 0xD1: sector = "Thresholds"; break;
        case 0xD5: sector = lba_low == 1 ? "ErrorLog" : (lba_low == 6 ? "SelfTestLog" : NULL); break;
        case 0xD4: {
            char self_test[64];
            snprintf(self_test, sizeof self_test, "%d@%ld", lba_low, (long)time(NULL));
            set_drive_value(device, "SelfTest", self_test);
            goto done;
        }
        case 0xD8:
        case 0xD9:
            if (enabled != (features == 0xD8))
                set_drive_value(device, "SmartEnabled", features == 0xD8 ? "1" : "0");
            goto done;
        case 0xDA:
            if (drive_flag(device, "PredictFailure", 0)) {
                regs[3] = 0xF4;
                regs[4] = 0x2C;
            }
            goto done;
        }
    } else if (command == 0x2F && smart) {
        sector = lba_low == 0x11 ? "PhyLog" : (lba_low == 1 ? "ErrorLog" : (lba_low == 6 ? "SelfTestLog" : NULL));
    }
    if (!sector || !drive_sector(device, sector, data)) {
        regs[0] = 0x04;   /* ABRT */
        regs[6] = 0x51;   /* DRDY, DSC, ERR */
        return -1;
    }
    regs[0] = 0;
    regs[6] = 0x50;
    return 512;
done:
    regs[0] = 0;
    regs[6] = 0x50;
    return 0;
}

static const char *handle_device(intptr_t handle)
{
    if (handle < 1 || handle > MAX_HANDLES || !g_open[handle - 1][0])
        return NULL;
    return g_open[handle - 1];
}

static intptr_t open_device(const char *path)
{
    char value[256];
    if (!path || !drive_value(path, "DeviceID", value, sizeof value))
        return -1;
    for (int i = 0; i < MAX_HANDLES; i++) {
        if (!g_open[i][0]) {
            snprintf(g_open[i], sizeof g_open[i], "%s", path);
            return i + 1;
        }
    }
    return -1;
}

intptr_t CreateFileA(const char *path, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *template_file)
{
    return open_device(path);
}

intptr_t CreateFileW(const uint16_t *path, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *template_file)
{
    char narrow[256];
    size_t i = 0;
    for (; path[i] && i < sizeof narrow - 1; i++)
        narrow[i] = (char)path[i];
    narrow[i] = 0;
    return open_device(narrow);
}

intptr_t CreateFile(const char *path, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *template_file)
{
    /* A UTF-16 path has a zero as its second byte. */
    if (path && path[0] && !path[1])
        return CreateFileW((const uint16_t *)path, access, share, security, disposition, flags, template_file);
    return open_device(path);
}

intptr_t CloseHandle(intptr_t handle)
{
    if (!handle_device(handle))
        return 0;
    g_open[handle - 1][0] = 0;
    return 1;
}

static void put32(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }
static uint32_t get32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

intptr_t DeviceIoControl(intptr_t handle, uint32_t code, uint8_t *in, uint32_t in_size, uint8_t *out, uint32_t out_size, uint32_t *returned, void *overlapped)
{
    const char *device = handle_device(handle);
    uint8_t regs[8], data[512];
    int length;
    if (!device)
        return 0;
    *returned = 0;

    switch (code) {
    case SMART_GET_VERSION:
        if (out_size < 24 || !drive_flag(device, "Smart", 1))
            return 0;
        memset(out, 0, 24);
        out[0] = 1;            /* version */
        out[1] = 1;            /* revision */
        out[3] = 1;            /* IDE device map */
        put32(out + 4, 7);     /* ATA, ATAPI and SMART commands */
        *returned = 24;
        return 1;

    case SMART_SEND_DRIVE_COMMAND:
    case SMART_RCV_DRIVE_DATA:
        /* SENDCMDINPARAMS: buffer size, IDEREGS at offset 4, drive number; SENDCMDOUTPARAMS:
           buffer size, driver error, IDE error, reserved, then the data. */
        if (in_size < 33 || out_size < 16)
            return 0;
        memcpy(regs, in + 4, 8);
        length = ata_command(device, regs, data);
        memset(out, 0, 16);
        if (length < 0) {
            out[5] = regs[0];
            *returned = 16;
            return 0;
        }
        if (code == SMART_SEND_DRIVE_COMMAND && in[4] == 0xDA) {
            if (out_size < 24)
                return 0;
            memcpy(out + 16, regs, 8);
            put32(out, 8);
            *returned = 24;
            return 1;
        }
        if (length > 0) {
            if (out_size < 16 + 512)
                return 0;
            memcpy(out + 16, data, 512);
            put32(out, 512);
        }
        *returned = 16 + length;
        return 1;

    case IOCTL_STORAGE_PREDICT_FAILURE:
        if (out_size < 516 || !drive_flag(device, "Smart", 1) || !drive_flag(device, "SmartEnabled", 1) || !drive_sector(device, "Attributes", data))
            return 0;
        put32(out, drive_flag(device, "PredictFailure", 0) ? 1 : 0);
        memcpy(out + 4, data, 512);
        *returned = 516;
        return 1;

    case IOCTL_ATA_PASS_THROUGH: {
        /* ATA_PASS_THROUGH_EX: Length, AtaFlags, ..., DataBufferOffset (pointer sized), then
           PreviousTaskFile and CurrentTaskFile as its last 16 bytes; the data follows. */
        uint16_t header = in[0] | in[1] << 8;
        uint8_t *task_file;
        uint64_t offset;
        if (header < 40 || in_size < header || out_size < header || !drive_flag(device, "AtaPassThrough", 1))
            return 0;
        task_file = in + header - 8;
        offset = header >= 48 ? get32(in + header - 24) | (uint64_t)get32(in + header - 20) << 32 : get32(in + header - 20);
        memcpy(regs, task_file, 8);
        length = ata_command(device, regs, data);
        if (out != in)
            memcpy(out, in, header);
        memcpy(out + header - 8, regs, 8);
        if (length > 0 && offset + 512 <= out_size)
            memcpy(out + offset, data, 512);
        *returned = out_size;
        return 1;
    }

    case IOCTL_SCSI_PASS_THROUGH: {
        /* SCSI_PASS_THROUGH: Length, ScsiStatus (2), ..., DataTransferLength (12),
           DataBufferOffset (20), SenseInfoOffset (24), Cdb (28). */
        uint8_t *cdb = in + 28;
        uint32_t data_offset = get32(in + 20), sense_offset = get32(in + 24);
        if (in_size < 44 || out_size < 44 || in_size > out_size)
            return 0;
        if (out != in)
            memcpy(out, in, in_size);
        out[2] = 0;
        if (cdb[0] == 0xA1) {
            int check_condition = cdb[2] & 0x20;
            regs[0] = cdb[3]; regs[1] = cdb[4]; regs[2] = cdb[5]; regs[3] = cdb[6];
            regs[4] = cdb[7]; regs[5] = cdb[8]; regs[6] = cdb[9]; regs[7] = 0;
            length = ata_command(device, regs, data);
            if (length > 0 && data_offset + 512 <= out_size)
                memcpy(out + data_offset, data, 512);
            if (check_condition || length < 0) {
                uint8_t *sense = out + sense_offset;
                if (sense_offset + 22 > out_size)
                    return 0;
                memset(sense, 0, 22);
                sense[0] = 0x72; sense[1] = 0x01; sense[2] = 0x00; sense[3] = 0x1D; sense[7] = 14;
                sense[8] = 0x09; sense[9] = 0x0C;
                sense[11] = regs[0]; sense[13] = regs[1]; sense[15] = regs[2]; sense[17] = regs[3];
                sense[19] = regs[4]; sense[20] = regs[5]; sense[21] = regs[6];
                out[2] = 2;
            }
        } else if (cdb[0] == 0xF8 && cdb[2] == 0x22) {
            regs[0] = cdb[5]; regs[1] = cdb[6]; regs[2] = cdb[7]; regs[3] = cdb[8];
            regs[4] = cdb[9]; regs[5] = cdb[10]; regs[6] = cdb[11]; regs[7] = 0;
            length = ata_command(device, regs, data);
            memcpy(g_sunplus[handle - 1], regs, 8);
            if (length > 0 && data_offset + 512 <= out_size)
                memcpy(out + data_offset, data, 512);
        } else if (cdb[0] == 0xF8 && cdb[2] == 0x21) {
            uint8_t *r = g_sunplus[handle - 1];
            uint8_t registers[8] = { r[6], r[4], r[3], 0, r[5], r[0], r[1], r[2] };
            if (data_offset + 8 > out_size)
                return 0;
            memcpy(out + data_offset, registers, 8);
        } else {
            return 0;
        }
        *returned = out_size;
        return 1;
    }
    }
    return 0;
}
