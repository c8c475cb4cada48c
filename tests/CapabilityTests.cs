/*
 * Checks the capability classes on their own, without a host: range text, callback-run commands,
 * enable and disable switches, set commands that read an argument, multi-argument commands, an
 * awaited command and the power bank's cycle delay. Each test builds one capability, calls its
 * command methods directly with a dictionary of DriverEntityValue arguments, and asserts on the
 * returned result and on what the callback captured. Most commands return null once handled and
 * DriverEntityCommandResult.Failure when no callback is set. The awaited privacy command is the
 * exception: it answers null until a callback is set.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass.EntityModel;
using Xunit;

public class CapabilityTests
{
    /// <summary>
    /// Wraps one argument the way the host delivers it, keyed by name, so tests can send strings
    /// such as "0.25" where the command expects a number.
    /// </summary>
    private static IDictionary<string, DriverEntityValue> values(string key, object value)
    {
        return new Dictionary<string, DriverEntityValue> { { key, new DriverEntityValue(value) } };
    }

    [Fact]
    public void RangeTextChangesWithBoundsAndStepOnly()
    {
        SOLNOTECRange a = new SOLNOTECRange { min = 1, max = 300, step = 1, value = 5 };
        // The value differs (5 against 7) yet the text matches, so ToString reflects only min, max
        // and step; the next three assertions change each of those in turn and the text changes.
        Assert.Equal(a.ToString(), new SOLNOTECRange { min = 1, max = 300, step = 1, value = 7 }.ToString());
        Assert.NotEqual(a.ToString(), new SOLNOTECRange { min = 1, max = 300, step = 0.5 }.ToString());
        Assert.NotEqual(a.ToString(), new SOLNOTECRange { min = 2, max = 300, step = 1 }.ToString());
        Assert.NotEqual(a.ToString(), new SOLNOTECRange { min = 1, max = 30, step = 1 }.ToString());
    }

    [Fact]
    public void CallbackCommandRunsItsCallbackAndFailsWithoutOne()
    {
        SOLNOTECImageFocus focus = new SOLNOTECImageFocus();
        // With no onTrigger set, Trigger answers Failure instead of throwing.
        Assert.Equal(DriverEntityCommandResult.Failure, focus.Trigger(null));
        int runs = 0;
        focus.onTrigger = () => runs++;
        Assert.Null(focus.Trigger(null));
        Assert.Equal(1, runs);
    }

    [Fact]
    public void EnableDisablePreferTheCallbackElseSetTheFlag()
    {
        SOLNOTECImageConfiguration image = new SOLNOTECImageConfiguration();
        // With no callback set, enabling sets the flag directly.
        Assert.Null(image.EnableAutoWhiteBalance(null));
        Assert.True(image.isAutoWhiteBalanceEnabled);
        bool called = false;
        image.onDisableAutoWhiteBalance = () => called = true;
        Assert.Null(image.DisableAutoWhiteBalance(null));
        Assert.True(called);
        // Once the disable callback is set it runs in place of the flag change, so the flag stays
        // true.
        Assert.True(image.isAutoWhiteBalanceEnabled);
    }

    [Fact]
    public void SetCommandReadsItsArgumentAndHandsItOn()
    {
        SOLNOTECImageConfiguration image = new SOLNOTECImageConfiguration();
        // No onCommand is set yet, so the set command fails even with a valid argument.
        Assert.Equal(DriverEntityCommandResult.Failure, image.SetBrightness(values("brightness", "0.25")));
        string command = null;
        object argument = null;
        image.onCommand = (c, a) => { command = c; argument = a; };
        // The string "0.25" arrives as the double 0.25, and the command name is handed on
        // unchanged.
        Assert.Null(image.SetBrightness(values("brightness", "0.25")));
        Assert.Equal("SetBrightness", command);
        Assert.Equal(0.25, argument);
        Assert.Null(image.SetColorTemperature(values("colorTemperature", 6500)));
        // An int 6500 comes through as a long, 6500L.
        Assert.Equal(6500L, argument);
        // An argument under a key the command does not read is not turned into a Failure result:
        // the lookup throws KeyNotFoundException to the caller.
        Assert.Throws<KeyNotFoundException>(() => image.SetWhiteBalanceMode(values("mode", "auto")));
    }

    [Fact]
    public void CommandWithArgumentsHandsThemAllOnByName()
    {
        SOLNOTECImageZoom zoom = new SOLNOTECImageZoom();
        object argument = null;
        zoom.onCommand = (c, a) => argument = a;
        Dictionary<string, DriverEntityValue> sent = new Dictionary<string, DriverEntityValue>
        {
            { "level", new DriverEntityValue(2.5) }, { "speed", new DriverEntityValue(0.5) }
        };
        Assert.Null(zoom.SetLevel(sent));
        // All arguments are handed on together as one dictionary of names to plain objects, not
        // DriverEntityValue.
        Assert.Equal(new Dictionary<string, object> { { "level", 2.5 }, { "speed", 0.5 } }, argument);
    }

    [Fact]
    public async System.Threading.Tasks.Task AwaitedCommandAnswersOnlyOnceHandedOn()
    {
        SOLNOTECCameraPrivacy privacy = new SOLNOTECCameraPrivacy();
        // Before onCommand is set, the awaited command answers null; once it is set, the answer is
        // non-null.
        Assert.Null(await privacy.EnablePrivacy());
        string command = null;
        privacy.onCommand = (c, a) => command = c;
        Assert.NotNull(await privacy.EnablePrivacy());
        Assert.Equal("EnablePrivacy", command);
    }

    [Fact]
    public void PowerBankKeepsTheCycleDelaySentAsDelayDuration()
    {
        SOLNOTECPowerBank bank = new SOLNOTECPowerBank { cyclePowerDelay = 5.0 };
        // The delay is read from the delayDuration key, not from a key named after the property,
        // and the string "12" becomes 12.0.
        Assert.Null(bank.SetCyclePowerDelay(values("delayDuration", "12")));
        Assert.Equal(12.0, bank.cyclePowerDelay);
        // Sending it under cyclePowerDelay throws and leaves the stored 12.0 as it was.
        Assert.Throws<KeyNotFoundException>(() => bank.SetCyclePowerDelay(values("cyclePowerDelay", 3.0)));
        Assert.Equal(12.0, bank.cyclePowerDelay);
    }
}
