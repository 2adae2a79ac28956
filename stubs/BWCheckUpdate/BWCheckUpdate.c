/*
 * Stand-in for BWCheckUpdate.dll, the native update checker that the Food programs (022, 038, ...)
 * call at start through DllImport: CheckUpdate(url, path) answers 1 when the update server holds a
 * newer version (the program then runs its upgrade batch), -1 when the check failed, 0 otherwise.
 * The update server is not part of the code, so there is nothing to check against: this answers 0
 * (no update) and the program starts as it is.
 * Built by BWCheckUpdate.csproj into libBWCheckUpdate.so, the name Mono probes for "BWCheckUpdate.dll".
 */
int CheckUpdate(const char *aUrl, const char *aPath)
{
    (void)aUrl;
    (void)aPath;
    return 0;
}
