/*
 * Stand-in for the Windows API calls that the editor imports from KERNEL32.DLL and USER32.DLL, for
 * systems without Windows; the exe's config maps both DLL names to this library. Another process's
 * memory is read and written through /proc/PID/mem, and its regions are described from
 * /proc/PID/maps in the 32-bit MEMORY_BASIC_INFORMATION layout, for addresses below 2 GiB only.
 * The icon calls answer that there is no icon.
 */
#define _GNU_SOURCE
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define PROCESS_VM_WRITE 0x0020
#define PAGE_NOACCESS 0x01
#define PAGE_READONLY 0x02
#define PAGE_READWRITE 0x04
#define PAGE_EXECUTE 0x10
#define PAGE_EXECUTE_READ 0x20
#define PAGE_EXECUTE_READWRITE 0x40
#define MEM_COMMIT 0x1000
#define MEM_FREE 0x10000
#define MEM_PRIVATE 0x20000
#define MEM_IMAGE 0x1000000
/* The highest address a 32-bit Windows program sees, plus one */
#define ADDRESS_LIMIT 0x7FFF0000UL

typedef struct {
    int32_t BaseAddress, AllocationBase, AllocationProtect, RegionSize, State, Protect, Type;
} MEMORY_BASIC_INFORMATION;

typedef struct {
    int32_t dwOemId, dwPageSize, lpMinimumApplicationAddress, lpMaximumApplicationAddress;
    int32_t dwActiveProcessorMask, dwNumberOfProcessors, dwProcessorType, dwAllocationGranularity;
    int16_t wProcessorLevel, wProcessorRevision;
} SYSTEM_INFO;

/* What a process handle points to */
typedef struct {
    int fd;
    int pid;
} process_handle;

void *OpenProcess(uint32_t access, int inherit, uint32_t pid)
{
    char path[32];
    snprintf(path, sizeof path, "/proc/%u/mem", pid);
    int fd = open(path, (access & PROCESS_VM_WRITE) ? O_RDWR : O_RDONLY);
    if (fd < 0)
        return NULL;
    process_handle *handle = malloc(sizeof *handle);
    handle->fd = fd;
    handle->pid = (int)pid;
    return handle;
}

int CloseHandle(void *object)
{
    process_handle *handle = object;
    if (handle == NULL)
        return 0;
    close(handle->fd);
    free(handle);
    return 1;
}

/* Moves size bytes at the address, in as many steps as the kernel takes; returns the count moved. */
static intptr_t transfer(void *process, uintptr_t address, void *buffer, int size, int writing)
{
    process_handle *handle = process;
    intptr_t done = 0;
    while (handle != NULL && done < size) {
        ssize_t n = writing ? pwrite(handle->fd, (char *)buffer + done, size - done, address + done)
                            : pread(handle->fd, (char *)buffer + done, size - done, address + done);
        if (n <= 0)
            break;
        done += n;
    }
    return done;
}

int ReadProcessMemory(void *process, uintptr_t address, void *buffer, int size, intptr_t *read)
{
    *read = transfer(process, address, buffer, size, 0);
    return *read == size;
}

int WriteProcessMemory(void *process, uintptr_t address, void *buffer, int size, intptr_t *written)
{
    *written = transfer(process, address, buffer, size, 1);
    return *written == size;
}

static int32_t protection(const char *perms)
{
    int r = perms[0] == 'r', w = perms[1] == 'w';
    if (perms[2] == 'x')
        return w ? PAGE_EXECUTE_READWRITE : r ? PAGE_EXECUTE_READ : PAGE_EXECUTE;
    return w ? PAGE_READWRITE : r ? PAGE_READONLY : PAGE_NOACCESS;
}

/*
 * Describes the mapping that holds the address, or the free gap from the address up to the next
 * mapping; file-backed mappings count as image memory.
 */
uint32_t VirtualQueryEx(void *process, int32_t address, MEMORY_BASIC_INFORMATION *info, int32_t length)
{
    process_handle *handle = process;
    unsigned long query = (uint32_t)address, start, end, next = ADDRESS_LIMIT;
    char path[32], line[512], perms[5];
    int pathname;

    if (handle == NULL || query >= ADDRESS_LIMIT || length < (int32_t)sizeof *info)
        return 0;
    snprintf(path, sizeof path, "/proc/%d/maps", handle->pid);
    FILE *maps = fopen(path, "r");
    if (maps == NULL)
        return 0;
    memset(info, 0, sizeof *info);
    while (fgets(line, sizeof line, maps) != NULL) {
        if (sscanf(line, "%lx-%lx %4s %*s %*s %*s %n", &start, &end, perms, &pathname) < 3 || end <= query)
            continue;
        if (start > query) {
            /* The maps are sorted, so this is the first mapping above the gap. */
            if (start < next)
                next = start;
            break;
        }
        if (end > ADDRESS_LIMIT)
            end = ADDRESS_LIMIT;
        info->BaseAddress = info->AllocationBase = (int32_t)start;
        info->RegionSize = (int32_t)(end - start);
        info->State = MEM_COMMIT;
        info->Protect = info->AllocationProtect = protection(perms);
        info->Type = line[pathname] == '/' ? MEM_IMAGE : MEM_PRIVATE;
        fclose(maps);
        return sizeof *info;
    }
    fclose(maps);
    info->BaseAddress = (int32_t)query;
    info->RegionSize = (int32_t)(next - query);
    info->State = MEM_FREE;
    info->Protect = PAGE_NOACCESS;
    return sizeof *info;
}

void GetSystemInfo(SYSTEM_INFO *info)
{
    memset(info, 0, sizeof *info);
    info->dwPageSize = (int32_t)sysconf(_SC_PAGESIZE);
    info->lpMinimumApplicationAddress = 0x10000;
    info->lpMaximumApplicationAddress = (int32_t)(ADDRESS_LIMIT - 1);
}

uint32_t PrivateExtractIcons(const void *file, int index, int cx, int cy, void **icon, uint32_t *iconId,
                             uint32_t count, uint32_t flags)
{
    *icon = NULL;
    *iconId = 0;
    return 0xFFFFFFFF;
}

int DestroyIcon(void *icon)
{
    return 0;
}
