/*
 * Drives a CPLLCSDKDeviceChild wrapping a power controller device through the host-facing entity
 * calls: property reads, ExecuteCommand, Update, Offline and Remove. The constructor builds the
 * device's capabilities, wraps the device under a Parent extension as "P1.7", licenses it and
 * links it, so each xUnit test starts from a fresh linked owner. Callbacks on the capabilities
 * write into the counter and capture fields, which the tests read after running a command. Bank
 * and port devices become child entities whose ids join the owner id and the device id, and the
 * helpers look them up by that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK.EntityModel;
using SOLNOTEC.SDK.Extension;
using Xunit;

// CPLLCSDKDeviceModel with its capabilities, on a device child of a host extension
public class DeviceModelTests
{
    // The extension the host made; it is never licensed itself
    private class Parent : CPLLCSDKExtensionBase
    {
        /// <summary>
        /// Passes null creation arguments; the id "P1" is the prefix that the owner's id "P1.7"
        /// extends.
        /// </summary>
        public Parent() : base((DriverControllerCreationArgs)null, null, "P1") { }
    }

    /// <summary>
    /// Counters bumped by the bank and device-power on callbacks; tests compare them to show
    /// whether a command reached its callback.
    /// </summary>
    private int switchedOn, poweredOn;
    private string handedOn;
    /// <summary>
    /// Holds the argument that the power bank container's onCommand received, in the form the
    /// driver sees it.
    /// </summary>
    private object sequence;
    /// <summary>
    /// Areas reported through onChildException; one test asserts the list stays empty after an
    /// Update.
    /// </summary>
    private readonly List<string> exceptions = new List<string>();
    private readonly SOLNOTECPowerControllerDevice device = new SOLNOTECPowerControllerDevice { ID = "7", Name = "Strip", Manufacturer = "Maker", isAvailable = true };
    private readonly CPLLCSDKDeviceChild owner;

    // A power strip with a battery, power control, empty device information, one bank and one
    // network port, linked once licensed
    public DeviceModelTests()
    {
        SOLNOTECCapabilities caps = device.Capabilities;
        caps.batteryInformation = new SOLNOTECBatteryInformation { hasLevel = true, level = 80 };
        caps.devicePower = new SOLNOTECDevicePower { hasOn = true, hasToggle = true, device = device, onOn = () => poweredOn++ };
        caps.indicatorLight = new SOLNOTECIndicatorLight { hasIntensity = true, intensity = 0.25, intensityRange = new SOLNOTECRange { min = 0, max = 1, step = 0.1 },
            hasColor = true, color = "red", supportedColors = new List<string> { "red", "green" } };
        // Only the flag is set; Link fills manufacturer from the device's Manufacturer, as the
        // first test checks.
        caps.deviceInformation = new SOLNOTECDeviceInformation { hasManufacturer = true };
        // The container can set a power-on sequence but does not report one.
        caps.powerBankContainer.hasPowerOnSequence = false;
        caps.powerBankContainer.hasSetPowerOnSequence = true;
        caps.powerBankContainer.onCommand = (c, a) => sequence = a;
        caps.powerBankContainer.banks.Add(bank("b1"));
        caps.networkPortContainer = new SOLNOTECNetworkPortContainer { hasPorts = true };
        SOLNOTECBaseDevice port = new SOLNOTECBaseDevice { ID = "p1", Name = "Port", isAvailable = true };
        port.Capabilities.networkPort = new SOLNOTECNetworkPort { hasIsLinkUp = true, isLinkUp = true };
        caps.networkPortContainer.ports.Add(port);
        // Records the command name handed on, so a test can check that the scheduling action
        // reaches the driver.
        caps.schedulingService = new SOLNOTECSchedulingService { hasCheckIntoMeeting = true, onCommand = (c, a) => handedOn = c };

        owner = new CPLLCSDKDeviceChild(new Parent(), device, "P1.7") { onChildException = (area, ex) => exceptions.Add(area) };
        // Licensed before Link so the tests' commands run; a later licence change is carried from
        // here to the children.
        owner.licenseStateChanged(true);
        owner.Link();
    }

    private SOLNOTECPowerBankDevice bank(string id)
    {
        SOLNOTECPowerBankDevice bank = new SOLNOTECPowerBankDevice { ID = id, Name = "Bank " + id, isAvailable = true };
        bank.Capabilities.powerBank.onOn = () => switchedOn++;
        return bank;
    }

    private List<string> children()
    {
        // Sorted so the assertions do not depend on the order in which children were published.
        return owner.ChildEntities.Select(child => child.ControllerId).OrderBy(id => id).ToList();
    }

    private CPLLCSDKDeviceChild child(string id)
    {
        // Single throws if the id is missing or duplicated; the entity is cast back to reach
        // isLicensed, Child and its properties.
        return (CPLLCSDKDeviceChild)owner.ChildEntities.Single(entity => entity.ControllerId == id).Entity;
    }

    [Fact]
    public void LinkCreatesTheEntitiesWithTheDeviceValuesAndPublishesTheChildren()
    {
        Assert.Equal(true, owner.GetPropertyValue("Is Online"));
        Assert.Equal(true, owner.GetPropertyValue("Enable Maintenance"));
        // The battery level, set as the int 80, reads back as a long.
        Assert.Equal(80L, owner.GetPropertyValue("level"));
        Assert.True(owner.Actions.ContainsKey("on"));
        Assert.Equal("Maker", device.Capabilities.deviceInformation.manufacturer);
        // Child ids are the owner id plus the device id, so bank b1 becomes P1.7.b1 and port p1
        // becomes P1.7.p1.
        Assert.Equal(new List<string> { "P1.7.b1", "P1.7.p1" }, children());
        // The banks property lists the bank's child id, not the bare b1.
        Assert.Equal(new List<string> { "P1.7.b1" }, owner.GetPropertyValue("banks"));
        Assert.Equal(true, child("P1.7.p1").GetPropertyValue("isLinkUp"));
    }

    [Fact]
    public void HostCommandReachesTheCallbackOnlyWhileLicensedAndAvailable()
    {
        BaseDriverEntity bankEntity = child("P1.7.b1");
        Assert.Null(bankEntity.ExecuteCommand("on", new Dictionary<string, DriverEntityValue>()));
        Assert.Equal(1, switchedOn);

        // The licence change reaches the bank through the strip's model
        owner.licenseStateChanged(false);
        Assert.False(child("P1.7.b1").isLicensed);
        // While unlicensed, the command still answers null but the callback does not run;
        // switchedOn is still 1 further down.
        Assert.Null(bankEntity.ExecuteCommand("on", new Dictionary<string, DriverEntityValue>()));

        owner.licenseStateChanged(true);
        // Availability is read from the child's device when the command runs, so clearing it
        // blocks the callback even though the licence is back.
        child("P1.7.b1").Child.isAvailable = false;
        bankEntity.ExecuteCommand("on", new Dictionary<string, DriverEntityValue>());
        Assert.Equal(1, switchedOn);
    }

    [Fact]
    public void PowerCommandRunsTheCapabilityCallbackAndFailsWithoutOne()
    {
        Assert.Null(owner.ExecuteCommand("on", new Dictionary<string, DriverEntityValue>()));
        Assert.Equal(1, poweredOn);
        // toggle is advertised through hasToggle but has no callback, so it fails instead of
        // throwing.
        Assert.Equal(DriverEntityCommandResult.Failure, owner.ExecuteCommand("toggle", new Dictionary<string, DriverEntityValue>()));
    }

    [Fact]
    public void APropertyAndTheRangeOrValuesOfItsKeyBothReadBack()
    {
        device.Capabilities.indicatorLight.intensity = 0.5;
        // Update copies the changed intensity into the entity.
        owner.Update();

        Assert.Equal(0.5, owner.GetPropertyValue("intensity"));
        // The range's step of 0.1 becomes the Increment of the relative range reported for the
        // intensity key.
        Assert.Equal(0.1, ((DriverEntityValueRelativeRange)owner.GetTypeValue("intensity")).Increment);
        Assert.Equal("red", owner.GetPropertyValue("color"));
        Assert.Equal(new[] { "red", "green" }, ((IEnumerable<DriverEntityAvailableValue>)owner.GetTypeValue("color")).Select(value => value.Value));
        Assert.Empty(exceptions);
    }

    [Fact]
    public void SetPowerOnSequenceHandsTheDriverItsDeviceIds()
    {
        Assert.Null(owner.ExecuteCommand("setPowerOnSequence", new Dictionary<string, DriverEntityValue> { { "powerOnSequence", new DriverEntityValue(new List<string> { "P1.7.b1", "other" }) } }));
        // Child ids lose the owner prefix on the way to the driver, so P1.7.b1 becomes b1; the id
        // "other", not of that form, passes through unchanged.
        Assert.Equal(new List<string> { "b1", "other" }, sequence);
    }

    [Fact]
    public void SchedulingCommandGoesOnToTheDriver()
    {
        // The scheduling action is addressed by this key; the driver callback receives the name
        // CheckIntoMeeting.
        Assert.Null(owner.ExecuteCommand("-262302308", new Dictionary<string, DriverEntityValue>()));
        Assert.Equal("CheckIntoMeeting", handedOn);
    }

    [Fact]
    public void UpdatePushesChangedValuesAndRefreshesTheChildren()
    {
        device.Capabilities.batteryInformation.level = 50;
        // A bank added to the device after Link becomes a child only once Update runs.
        device.Capabilities.powerBankContainer.banks.Add(bank("b2"));
        owner.Update();

        Assert.Equal(50L, owner.GetPropertyValue("level"));
        Assert.Equal(new List<string> { "P1.7.b1", "P1.7.b2", "P1.7.p1" }, children());
    }

    [Fact]
    public void OfflineMarksTheDeviceAndItsChildrenOffline()
    {
        // Offline goes through the model, not the entity, and reaches the bank child as well.
        owner.Model.Offline();

        Assert.Equal(false, owner.GetPropertyValue("Is Online"));
        Assert.Equal(false, child("P1.7.b1").GetPropertyValue("Is Online"));
    }

    [Fact]
    public void WithdrawRemovesTheChildrenAndTheirEntities()
    {
        // After Remove with true, the children are gone, and a later Update does not bring them
        // back even when the device gains a new bank.
        owner.Remove(true);

        Assert.Empty(owner.ChildEntities);
        device.Capabilities.powerBankContainer.banks.Add(bank("b2"));
        owner.Update();
        Assert.Empty(owner.ChildEntities);
    }
}
