/* Stand-in for the Windows print spooler (winspool.drv), mapped by ObviNix.dll.config under Mono.
   A printer is a folder under $SPOOLER_DIR (default ./spool); each raw job is written to a file in it. */
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PRINTER_NAME 1801

typedef struct { char dir[4096]; int fd; } printer;

typedef struct { char *pDocName; char *pOutputFile; char *pDataType; } doc_info_a;
typedef struct { uint16_t *pDocName; uint16_t *pOutputFile; uint16_t *pDataType; } doc_info_w;

static int open_printer(const char *name, printer **handle)
{
    const char *root = getenv("SPOOLER_DIR");
    struct stat st;
    printer *p = calloc(1, sizeof(printer));
    snprintf(p->dir, sizeof(p->dir), "%s/%s", root ? root : "spool", name ? name : "");
    if (!name || !*name || strchr(name, '/') || stat(p->dir, &st) != 0 || !S_ISDIR(st.st_mode)) {
        free(p);
        *handle = NULL;
        errno = ERROR_INVALID_PRINTER_NAME;
        return 0;
    }
    p->fd = -1;
    *handle = p;
    return 1;
}

/* The job id is one more than the files already in the printer's folder; the job is named <id>.prn. */
static int start_doc(printer *p)
{
    char path[4200];
    int id = 1;
    if (!p || p->fd >= 0) { errno = ERROR_INVALID_HANDLE; return 0; }
    DIR *d = opendir(p->dir);
    if (d) { struct dirent *e; while ((e = readdir(d))) if (e->d_name[0] != '.') id++; closedir(d); }
    for (;; id++) {
        snprintf(path, sizeof(path), "%s/%d.prn", p->dir, id);
        p->fd = open(path, O_WRONLY | O_CREAT | O_EXCL, 0644);
        if (p->fd >= 0) return id;
        if (errno != EEXIST) return 0;
    }
}

static void narrow(const uint16_t *w, char *out, size_t size)
{
    size_t i = 0;
    for (; w && w[i] && i + 1 < size; i++) out[i] = w[i] < 128 ? (char)w[i] : '?';
    out[i] = 0;
}

int OpenPrinterA(const char *name, printer **handle, void *defaults) { return open_printer(name, handle); }

int OpenPrinterW(const uint16_t *name, printer **handle, void *defaults)
{
    char n[1024];
    narrow(name, n, sizeof(n));
    return open_printer(name ? n : NULL, handle);
}

int StartDocPrinterA(printer *p, int level, doc_info_a *di) { return start_doc(p); }

int StartDocPrinterW(printer *p, int level, doc_info_w *di) { return start_doc(p); }

int StartPagePrinter(printer *p) { if (!p || p->fd < 0) { errno = ERROR_INVALID_HANDLE; return 0; } return 1; }

int EndPagePrinter(printer *p) { return StartPagePrinter(p); }

int WritePrinter(printer *p, const void *bytes, int count, int *written)
{
    *written = 0;
    if (!p || p->fd < 0) { errno = ERROR_INVALID_HANDLE; return 0; }
    ssize_t n = write(p->fd, bytes, count);
    if (n < 0) return 0;
    *written = (int)n;
    return n == count;
}

int EndDocPrinter(printer *p)
{
    if (!p || p->fd < 0) { errno = ERROR_INVALID_HANDLE; return 0; }
    close(p->fd);
    p->fd = -1;
    return 1;
}

int ClosePrinter(printer *p)
{
    if (!p) { errno = ERROR_INVALID_HANDLE; return 0; }
    if (p->fd >= 0) close(p->fd);
    free(p);
    return 1;
}
