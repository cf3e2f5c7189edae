/*
 * Checks that Shell.shell runs a program and returns what it printed.
 */
using Xunit;

public class ShellTests
{
    [Fact]
    public void ShellReturnsWhatTheProgramPrinted()
    {
        Assert.Equal("hello pinball\n", Shell.shell("echo", "hello pinball"));
    }
}
