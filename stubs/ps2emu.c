/*
 * Stand-in for the PS2 emulator whose memory the editor edits live. It maps the PS2's 32 MiB of
 * main memory read-write at 0x20000000, copies a raw save's data from its byte 8 on to
 * 0x2054AA08, the default gil address, prints its process ID and waits until it is ended.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <sys/mman.h>
#include <unistd.h>

#define RAM_BASE 0x20000000UL
#define RAM_SIZE (32UL << 20)
#define GIL_ADDRESS 0x2054AA08UL

int main(int argc, char **argv)
{
    if (argc != 2) {
        fprintf(stderr, "usage: %s SAVE\n", argv[0]);
        return 2;
    }
    char *ram = mmap((void *)RAM_BASE, RAM_SIZE, PROT_READ | PROT_WRITE,
                     MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
    if (ram == MAP_FAILED) {
        perror("mmap");
        return 1;
    }
    FILE *save = fopen(argv[1], "rb");
    if (save == NULL || fseek(save, 8, SEEK_SET) != 0) {
        perror(argv[1]);
        return 1;
    }
    size_t size = fread(ram + (GIL_ADDRESS - RAM_BASE), 1, RAM_BASE + RAM_SIZE - GIL_ADDRESS, save);
    fclose(save);
    printf("pid %d: %zu bytes at 0x%lX\n", (int)getpid(), size, GIL_ADDRESS);
    fflush(stdout);
    for (;;)
        pause();
}
