namespace SOLNOTEC.Devices
{
    // How SOLNOTECUnifiNetwork talks to the controller
    public enum UnifiNetworkMode
    {
        // Neither a username nor an API key
        invalid,
        // Username and password with a cookie and CSRF session
        login,
        // X-API-KEY against the integration API, polled
        apiKey
    }
}
