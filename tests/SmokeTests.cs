using Controller;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void ConfigFormOpens()
    {
        var c = new PID_Controller();
        var f = new ConfigForm(c);
        f.Show();
        Assert.NotNull(f.Icon);
        var t = new TuneForm(c);
        t.Show();
        Assert.NotNull(t.Icon);
    }
}
