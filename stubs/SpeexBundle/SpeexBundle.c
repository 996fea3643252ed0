/*
 * Replacement for the game's native SpeexBundle library: not the original. It hands on to Debian's
 * speexenc and speexdec and returns their exit code, 0 on success.
 */
#include <spawn.h>
#include <stdio.h>
#include <sys/wait.h>

extern char **environ;

static int run(char *const argv[])
{
	pid_t pid;
	int status;
	if (posix_spawnp(&pid, argv[0], NULL, NULL, argv, environ) != 0)
		return -1;
	if (waitpid(pid, &status, 0) < 0 || !WIFEXITED(status))
		return -1;
	return WEXITSTATUS(status);
}

int Speex_WavToSpx(const char *wavFilename, const char *spxFilename, int nQuality, int bViarableBitrate)
{
	char quality[12];
	snprintf(quality, sizeof quality, "%d", nQuality);
	char *vbr[] = { "speexenc", "--quality", quality, "--vbr", (char *)wavFilename, (char *)spxFilename, NULL };
	char *cbr[] = { "speexenc", "--quality", quality, (char *)wavFilename, (char *)spxFilename, NULL };
	return run(bViarableBitrate == 1 ? vbr : cbr);
}

int Speex_SpxToWav(const char *spxFilename, const char *wavFilename)
{
	char *argv[] = { "speexdec", (char *)spxFilename, (char *)wavFilename, NULL };
	return run(argv);
}
