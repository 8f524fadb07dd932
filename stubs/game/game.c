/* Stand-in for the games (BFP4f.exe, BFHeroes.exe, TTL.exe), which cannot be had here. It writes
   its working folder and then each argument, one a line, to stub-game.txt in that folder, and
   stays running until it is killed or 120 seconds pass. It is native so that the launcher's
   Process.GetProcessesByName sees it under its own name. */
#include <stdio.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    char cwd[4096];
    FILE *out = fopen("stub-game.txt", "w");
    if (out == NULL)
        return 1;
    fprintf(out, "%s\n", getcwd(cwd, sizeof cwd) ? cwd : "");
    for (int i = 1; i < argc; i++)
        fprintf(out, "%s\n", argv[i]);
    fclose(out);
    sleep(120);
    return 0;
}
