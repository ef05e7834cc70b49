/*
 * Stand-in for DorvavelLM.dll, the native DORVAVEL licensing library (no Linux build exists).
 * Called by VelbeZo (CAESSLMS_*, LM/DorvavelLMSWrapp.cs) and RalbeNia (CAESSLMM_*, DorvavelLMMWrapp.cs).
 * Built by 001_VelbeZo.csproj into bin/VelbeZo/libDorvavelLM.so (dllmap in VelbeZo.exe.config, RalbeNia.exe.config).
 *
 * It ALWAYS refuses: no licence, activation or ticket is granted to any input, file, setting, date or
 * environment. It does only the non-granting work the callers read: the machine identity (MAC, server
 * ID, request number) computed from this machine, unactivated licence files, an empty ticket list,
 * error codes and messages. Windows paths from the callers: '\' is read as '/'.
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

/* last error of each caller family: S = service (VelbeZo), M = manager (RalbeNia) */
static int s_err = 0;
static char s_msg[100] = "";
static int m_err = 0;
static char m_msg[100] = "";

static void set_err(int *err, char *msg, int code, const char *text)
{
    *err = code;
    snprintf(msg, 100, "%s", text);
}

static void put(char *buf, size_t size, const char *text)
{
    if (buf) snprintf(buf, size, "%s", text);
}

static void unix_path(char *dst, size_t size, const char *src)
{
    size_t i;
    snprintf(dst, size, "%s", src ? src : "");
    for (i = 0; dst[i]; i++)
        if (dst[i] == '\\') dst[i] = '/';
}

static void read_line(const char *file, char *dst, size_t size)
{
    FILE *f = fopen(file, "r");
    dst[0] = 0;
    if (!f) return;
    if (fgets(dst, (int)size, f)) dst[strcspn(dst, "\r\n")] = 0;
    fclose(f);
}

static uint64_t fnv(uint64_t h, const char *s)
{
    for (; *s; s++) { h ^= (unsigned char)*s; h *= 1099511628211ULL; }
    return h;
}

static int cmp_names(const void *a, const void *b)
{
    return strcmp(*(char * const *)a, *(char * const *)b);
}

/* first non-loopback, non-zero hardware address, in interface name order, as AA-BB-CC-DD-EE-FF */
static void machine_mac(char *dst, size_t size)
{
    char *names[64];
    int n = 0, i;
    struct dirent *e;
    DIR *d = opendir("/sys/class/net");
    dst[0] = 0;
    if (!d) return;
    while ((e = readdir(d)) && n < 64)
        if (e->d_name[0] != '.' && strcmp(e->d_name, "lo")) names[n++] = strdup(e->d_name);
    closedir(d);
    qsort(names, n, sizeof(char *), cmp_names);
    for (i = 0; i < n; i++) {
        char file[300], addr[64];
        snprintf(file, sizeof file, "/sys/class/net/%s/address", names[i]);
        read_line(file, addr, sizeof addr);
        if (!dst[0] && strlen(addr) == 17 && strcmp(addr, "00:00:00:00:00:00")) {
            char *p;
            for (p = addr; *p; p++) {
                if (*p == ':') *p = '-';
                else if (*p >= 'a' && *p <= 'f') *p -= 32;
            }
            snprintf(dst, size, "%s", addr);
        }
        free(names[i]);
    }
}

/* server ID: hash of the machine id, host name and MAC address */
static void machine_sid(char *dst, size_t size)
{
    char mid[128], host[256], mac[64];
    uint64_t h = 14695981039346656037ULL;
    read_line("/etc/machine-id", mid, sizeof mid);
    if (gethostname(host, sizeof host) != 0) host[0] = 0;
    host[sizeof host - 1] = 0;
    machine_mac(mac, sizeof mac);
    h = fnv(fnv(fnv(h, mid), host), mac);
    snprintf(dst, size, "%04X-%04X-%04X-%04X", (unsigned)(h >> 48) & 0xFFFF, (unsigned)(h >> 32) & 0xFFFF,
             (unsigned)(h >> 16) & 0xFFFF, (unsigned)h & 0xFFFF);
}

static int write_file(const char *file, const char *text)
{
    FILE *f = fopen(file, "w");
    if (!f) return 0;
    fputs(text, f);
    return fclose(f) == 0;
}

/* a new unactivated licence file pair: <file> and <file>w */
static int write_unactivated(const char *file, const char *mchname)
{
    char sid[32], stamp[32], text[600], wfile[4200];
    time_t t = time(NULL);
    machine_sid(sid, sizeof sid);
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&t));
    snprintf(text, sizeof text, "CAESS LICENSE FILE\nServerId=%s\nComputer=%.400s\nCreated=%s\nState=NOT ACTIVATED\n", sid,
             mchname ? mchname : "", stamp);
    snprintf(wfile, sizeof wfile, "%sw", file);
    return write_file(file, text) && write_file(wfile, text);
}

/* ---------- service side (VelbeZo) ---------- */

void CAESSLMS_ERR(int *errcod, char *errmsg)
{
    *errcod = s_err;
    put(errmsg, 128, s_msg);
}

/* negative request type: no info request leaves this machine */
void CAESSLMS_FLID(int *flid)
{
    *flid = -1;
}

void CAESSLMS_LLF(int *mchnamelength, const char *mchname, int *filenamelength, const char *filename, char *owner)
{
    char file[4096];
    FILE *f;
    unix_path(file, sizeof file, filename);
    put(owner, 64, "");
    f = fopen(file, "r");
    if (!f) { set_err(&s_err, s_msg, 2, "License file can not be read."); return; }
    fclose(f);
    set_err(&s_err, s_msg, 1, "License is not activated for this computer.");
}

void CAESSLMS_ACTTIC(int *appid, int *ticid, int *isnew, int *ticketlength, const char *oldticket, char *newticket)
{
    *ticid = 0;
    *isnew = 0;
    put(newticket, 1024, "");
    set_err(&s_err, s_msg, 3, "No license token available.");
}

void CAESSLMS_DEATIC(int *ticketlength, const char *ticket)
{
}

void CAESSLMS_DEATICID(int *ticketid)
{
}

/* no active tickets: the list ends at once */
void CAESSLMS_TICDES(int *index, char *opis)
{
    *index = 0;
    put(opis, 128, "");
}

/* ---------- manager side (RalbeNia) ---------- */

void CAESSLMM_ERR(int *errcod, char *errmsg)
{
    *errcod = m_err;
    put(errmsg, 128, m_msg);
}

void CAESSLMM_KRELF(int *mchnamelength, const char *mchname, int *filenamelength, const char *filename)
{
    char file[4096];
    unix_path(file, sizeof file, filename);
    if (write_unactivated(file, mchname)) set_err(&m_err, m_msg, 0, "");
    else set_err(&m_err, m_msg, 4, "License files can not be created.");
}

/* disables the licence: the old file is kept as caesslicense_<time>.disabled, a new unactivated pair is written */
void CAESSLMM_CLRLF(int *mchnamelength, const char *mchname, int *filenamelength, const char *filename)
{
    char file[4096], disabled[4200], stamp[32];
    char *slash;
    time_t t = time(NULL);
    unix_path(file, sizeof file, filename);
    strftime(stamp, sizeof stamp, "%Y%m%d%H%M%S", localtime(&t));
    slash = strrchr(file, '/');
    snprintf(disabled, sizeof disabled, "%.*scaesslicense_%s.disabled", slash ? (int)(slash + 1 - file) : 0, file, stamp);
    if (rename(file, disabled) != 0) { set_err(&m_err, m_msg, 2, "License file can not be read."); return; }
    if (write_unactivated(file, mchname)) set_err(&m_err, m_msg, 0, "");
    else set_err(&m_err, m_msg, 4, "License files can not be created.");
}

void CAESSLMM_UPDLF(int *filenamelength, const char *filename, int *lplength, const char *lpstring)
{
    set_err(&m_err, m_msg, 5, "The activation package is not valid for this license file.");
}

void CAESSLMM_MAC(char *mac)
{
    char m[64];
    machine_mac(m, sizeof m);
    put(mac, 64, m);
}

/* request number: hash of the server ID and the licence file's content */
void CAESSLMM_RQN(int *filenamelength, const char *filename, char *reqn)
{
    char file[4096], sid[32], line[512], num[32];
    uint64_t h;
    FILE *f;
    unix_path(file, sizeof file, filename);
    machine_sid(sid, sizeof sid);
    h = fnv(14695981039346656037ULL, sid);
    f = fopen(file, "r");
    if (f) {
        while (fgets(line, sizeof line, f)) h = fnv(h, line);
        fclose(f);
    }
    snprintf(num, sizeof num, "%010llu", (unsigned long long)(h % 10000000000ULL));
    put(reqn, 64, num);
}

void CAESSLMM_SID(int *filenamelength, const char *filename, char *sid)
{
    char s[32];
    machine_sid(s, sizeof s);
    put(sid, 512, s);
}

/* server ID after checking that the licence file can be read */
void CAESSLMM_CHKSID(int *filenamelength, const char *filename, char *sid)
{
    char file[4096], s[32];
    FILE *f;
    unix_path(file, sizeof file, filename);
    machine_sid(s, sizeof s);
    put(sid, 512, s);
    f = fopen(file, "r");
    if (!f) { set_err(&m_err, m_msg, 2, "License file can not be read."); return; }
    fclose(f);
    set_err(&m_err, m_msg, 0, "");
}

/* nothing is activated, so there is no user and no licence record */
void CAESSLMM_UPOR(int *lplength, const char *lpstring, char *userstring)
{
    put(userstring, 512, "");
}

void CAESSLMM_LICD(int *lplength, const char *lpstring, char *licstring)
{
    put(licstring, 1024, "");
}
