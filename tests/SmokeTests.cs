using SOLNOTEC.BaseClass.EntityModel;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void WebConfigurableStartsWithEmptyUrl()
    {
        Assert.Equal(string.Empty, new SOLNOTECWebConfigurable().url);
    }
}
