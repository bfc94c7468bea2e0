public static class TestMain
{
    public static int Main(string[] args)
    {
        int rc = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
        System.Environment.Exit(rc);
        return rc;
    }
}
