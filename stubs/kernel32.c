/*
 * Stand-in for kernel32's GetDriveType, the one Windows call of kernel32 that the program makes
 * (FrmCopyDisc and FrmMain look for optical drives with it). Linux has no kernel32: the build
 * compiles this file into libkernel32.so beside CSDemo.exe, where Mono finds it for "kernel32".
 * It answers from the real file system with statfs.
 */
#include <sys/vfs.h>
#include <linux/magic.h>

#define DRIVE_NO_ROOT_DIR 1
#define DRIVE_FIXED 3
#define DRIVE_CDROM 5

unsigned int GetDriveType(const char *root)
{
	struct statfs fs;

	if (statfs(root, &fs) != 0)
		return DRIVE_NO_ROOT_DIR;
	if (fs.f_type == ISOFS_SUPER_MAGIC || fs.f_type == UDF_SUPER_MAGIC)
		return DRIVE_CDROM;
	return DRIVE_FIXED;
}
