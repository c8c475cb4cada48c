/*
 * Exposes image focus, image zoom and media capabilities of a device through an entity model. Each
 * capability type has an InitCapability overload and a PollCapability overload. InitCapability
 * reads the capability's has* flags and declares only the matching properties, range companions
 * and actions. PollCapability later pushes current values under the same key names through the
 * onPublish* callbacks. Range, relative-range and available-values companions are declared before
 * the properties whose arguments name them by key, and each action is a lambda that forwards its
 * parameter to the capability and returns the capability's result.
 */
using SOLNOTEC.BaseClass.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// Capability instance management
    /// </summary>
    /// <remarks>Device management</remarks>
    public partial class CPLLCSDKCapabilities : IDisposable
    {
		/// <summary>
		/// Declares the focus model in three groups: range and available-values companions first,
		/// then the readable properties, then the actions. The has* flags decide which members
		/// exist, so a capability with every flag false gets only the console line.
		/// </summary>
		private void InitCapability (SOLNOTECImageFocus capability)
        {
			// Writes the device Name and the model label to the console before anything is
			// declared, so each Init call can be traced per device.
			onConsole?.Invoke ($@"Init ({Name}): Entity Model ImageFocus 1.0.0");
			// The range is declared when either the readable value or its setter exists, so a
			// device that can only be set still gets autoFocusSensitivityRange for validating
			// SetAutoFocusSensitivity.
			if (capability.hasAutoFocusSensitivity || capability.hasSetAutoFocusSensitivity)
            {
				addRangeProperty ("autoFocusSensitivityRange", capability.autoFocusSensitivityRange);
			}
			// Here levelRange is a relative range. The zoom overload declares a plain range under
			// the same key, and each Poll overload publishes it with the matching call
			// (onPublishRelativeRange here, onPublishRange for zoom).
			if (capability.hasLevel || capability.hasSetLevel)
            {
				addRelativeRangeProperty ("levelRange", capability.levelRange);
			}
			// supportedAutoFocusModes is an available-values list. autoFocusMode names it in its
			// fourth argument, so the list must already exist when autoFocusMode is added below.
			if (capability.hasAutoFocusMode || capability.hasSetAutoFocusMode)
            {
				addAvailableValuesProperty ("supportedAutoFocusModes", capability.supportedAutoFocusModes);
			}
			// Only the readable flag adds the property itself. A device with hasSetAutoFocusMode
			// alone gets the mode list and the SetAutoFocusMode action, but no autoFocusMode
			// value.
			if (capability.hasAutoFocusMode)
            {
				addProperty<string> ("autoFocusMode", null, null, "supportedAutoFocusModes", null, null, null);
			}
			if (capability.hasAutoFocusSensitivity)
            {
				// The range key goes in the second argument, whereas level below puts its key in
				// the third argument. That matches levelRange being a relative range rather than a
				// plain one.
				addProperty<long> ("autoFocusSensitivity", "autoFocusSensitivityRange", null, null, null, null, null);
			}
			if (capability.hasIsAutoAdjustEnabled)
            {
				addProperty<bool> ("isAutoAdjustEnabled", null, null, null, null, null, null);
			}
			if (capability.hasLevel)
            {
				// The last argument is a range from 0 to 1 built with createRange. It is given in
				// addition to the levelRange key.
				addProperty<double> ("level", null, "levelRange", null, null, null, createRange (new double? (0), new double? (1)));
			}
			if (capability.hasCloser)
            {
				// The lambda captures capability, so invoking the action later calls Closer on
				// this same capability instance with the caller's parameter. Each action in this
				// file passes false as its last argument.
				addAction ("Closer", SOLNOTECAction.Register, (param) => { return capability.Closer (param); }, false);
			}
			if (capability.hasDisableAutoAdjust)
            {
				// The cast gives the null argument the type Action<SOLNOTECAction>. Unlike the
				// actions that pass SOLNOTECAction.Register, no register callback is supplied for
				// the enable, disable and trigger actions.
				addAction ("DisableAutoAdjust", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableAutoAdjust (param); }, false);
			}
			if (capability.hasEnableAutoAdjust)
            {
				addAction ("EnableAutoAdjust", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableAutoAdjust (param); }, false);
			}
			if (capability.hasFarther)
            {
				addAction ("Farther", SOLNOTECAction.Register, (param) => { return capability.Farther (param); }, false);
			}
			if (capability.hasSetAutoFocusMode)
            {
				addAction ("SetAutoFocusMode", SOLNOTECAction.Register, (param) => { return capability.SetAutoFocusMode (param); }, false);
			}
			if (capability.hasSetAutoFocusSensitivity)
            {
				addAction ("SetAutoFocusSensitivity", SOLNOTECAction.Register, (param) => { return capability.SetAutoFocusSensitivity (param); }, false);
			}
			if (capability.hasSetLevel)
            {
				addAction ("SetLevel", SOLNOTECAction.Register, (param) => { return capability.SetLevel (param); }, false);
			}
			if (capability.hasTrigger)
            {
				addAction ("Trigger", (Action<SOLNOTECAction>) null, (param) => { return capability.Trigger (param); }, false);
			}
		}
		/// <summary>
		/// Publishes the focus state using the same has* conditions as InitCapability. A key is
		/// pushed only where Init would have declared it.
		/// </summary>
		private void PollCapability (SOLNOTECImageFocus capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model ImageFocus 1.0.0");
			if (capability.hasAutoFocusMode)
            {
				onPublishValue<string> ("autoFocusMode", capability.autoFocusMode);
			}
			if (capability.hasAutoFocusSensitivity)
            {
				onPublishValue<long> ("autoFocusSensitivity", capability.autoFocusSensitivity);
			}
			// The range is republished on every poll under the same either-flag condition used in
			// Init, so a set-only device keeps receiving its range.
			if (capability.hasAutoFocusSensitivity || capability.hasSetAutoFocusSensitivity)
            {
				onPublishRange ("autoFocusSensitivityRange", capability.autoFocusSensitivityRange);
			}
			if (capability.hasIsAutoAdjustEnabled)
            {
				onPublishValue<bool> ("isAutoAdjustEnabled", capability.isAutoAdjustEnabled);
			}
			if (capability.hasLevel)
            {
				onPublishValue<double> ("level", capability.level);
			}
			// Published with onPublishRelativeRange because this overload declared levelRange as a
			// relative range.
			if (capability.hasLevel || capability.hasSetLevel)
            {
				onPublishRelativeRange ("levelRange", capability.levelRange);
			}
			if (capability.hasAutoFocusMode || capability.hasSetAutoFocusMode)
            {
				onPublishValues ("supportedAutoFocusModes", capability.supportedAutoFocusModes);
			}
		}

		/// <summary>
		/// This reuses the key names level, levelRange and SetLevel and the same SOLNOTECAction.Register as
		/// ImageFocus.
		/// </summary>
		private void InitCapability (SOLNOTECImageZoom capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model ImageZoom 1.0.0");
			// As with focus, each plain range is declared when either the value or its setter flag
			// is set, and it comes before the property that refers to it.
			if (capability.hasFieldOfView || capability.hasSetFieldOfView)
            {
				addRangeProperty ("fieldOfViewRange", capability.fieldOfViewRange);
			}
			if (capability.hasLevel || capability.hasSetLevel)
            {
				// Unlike the focus overload, levelRange is a plain range here and the key is
				// passed in the second argument of level.
				addRangeProperty ("levelRange", capability.levelRange);
			}
			// speedRange is declared when any one of In, Out, SetFieldOfView or SetLevel is
			// present. For example, a device with only hasOut still gets it, and PollCapability
			// publishes it under the same four-flag condition.
			if (capability.hasIn || capability.hasOut || capability.hasSetFieldOfView || capability.hasSetLevel)
            {
				addRelativeRangeProperty ("speedRange", capability.speedRange);
			}
			if (capability.hasFieldOfView)
            {
				// fieldOfView names fieldOfViewRange in its second argument and supportedModes in
				// its fifth. Its last argument is createRange(0, null): a lower bound of 0 and no
				// upper bound.
				addProperty<double> ("fieldOfView", "fieldOfViewRange", null, null, "supportedModes", null, createRange (new double? (0), null));
			}
			if (capability.hasLevel)
            {
				// level gets the same open-ended range as fieldOfView, starting at 0 with no upper
				// bound.
				addProperty<double> ("level", "levelRange", null, null, null, null, createRange (new double? (0), null));
			}
			if (capability.hasMode)
            {
				addProperty<SOLNOTECImageZoomZoomMode> ("mode", null, null, null, null, null, null);
			}
			// supportedModes is an ordinary List-typed property, not an available-values
			// companion. It is declared only when hasSupportedModes is set and is published with
			// onPublishValue rather than onPublishValues.
			if (capability.hasSupportedModes)
            {
				addProperty<List < SOLNOTECImageZoomZoomMode >> ("supportedModes", null, null, null, null, null, null);
			}
			if (capability.hasIn)
            {
				addAction ("In", SOLNOTECAction.Register, (param) => { return capability.In (param); }, false);
			}
			if (capability.hasOut)
            {
				addAction ("Out", SOLNOTECAction.Register, (param) => { return capability.Out (param); }, false);
			}
			if (capability.hasSetFieldOfView)
            {
				addAction ("SetFieldOfView", SOLNOTECAction.Register, (param) => { return capability.SetFieldOfView (param); }, false);
			}
			if (capability.hasSetLevel)
            {
				addAction ("SetLevel", SOLNOTECAction.Register, (param) => { return capability.SetLevel (param); }, false);
			}
			if (capability.hasSetMode)
            {
				addAction ("SetMode", SOLNOTECAction.Register, (param) => { return capability.SetMode (param); }, false);
			}
		}
		/// <summary>
		/// Publishes the zoom state. Values and their ranges use the same conditions as in Init, so
		/// a range can be pushed even when its value is not.
		/// </summary>
		private void PollCapability (SOLNOTECImageZoom capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model ImageZoom 1.0.0");
			if (capability.hasFieldOfView)
            {
				onPublishValue<double> ("fieldOfView", capability.fieldOfView);
			}
			if (capability.hasFieldOfView || capability.hasSetFieldOfView)
            {
				onPublishRange ("fieldOfViewRange", capability.fieldOfViewRange);
			}
			if (capability.hasLevel)
            {
				onPublishValue<double> ("level", capability.level);
			}
			// Published with onPublishRange because this overload declared levelRange as a plain
			// range.
			if (capability.hasLevel || capability.hasSetLevel)
            {
				onPublishRange ("levelRange", capability.levelRange);
			}
			if (capability.hasMode)
            {
				onPublishValue<SOLNOTECImageZoomZoomMode> ("mode", capability.mode);
			}
			// Same four-flag condition as the speedRange declaration in Init.
			if (capability.hasIn || capability.hasOut || capability.hasSetFieldOfView || capability.hasSetLevel)
            {
				onPublishRelativeRange ("speedRange", capability.speedRange);
			}
			if (capability.hasSupportedModes)
            {
				onPublishValue<List < SOLNOTECImageZoomZoomMode >> ("supportedModes", capability.supportedModes);
			}
		}

		/// <summary>
		/// Declares up to four suitability properties (microphone, speaker, videoCamera,
		/// videoDisplay), each guarded by its own flag. This capability has no ranges or actions.
		/// </summary>
		private void InitCapability (SOLNOTECMediaContentContext capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaContentContext 3.0.0");
			if (capability.hasMicrophone)
            {
				addProperty<SOLNOTECMediaContentContextSuitability> ("microphone", null, null, null, null, null, null);
			}
			if (capability.hasSpeaker)
            {
				addProperty<SOLNOTECMediaContentContextSuitability> ("speaker", null, null, null, null, null, null);
			}
			if (capability.hasVideoCamera)
            {
				addProperty<SOLNOTECMediaContentContextSuitability> ("videoCamera", null, null, null, null, null, null);
			}
			if (capability.hasVideoDisplay)
            {
				addProperty<SOLNOTECMediaContentContextSuitability> ("videoDisplay", null, null, null, null, null, null);
			}
		}
		/// <summary>
		/// Publishes each suitability value under the flag that declared it.
		/// </summary>
		private void PollCapability (SOLNOTECMediaContentContext capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaContentContext 3.0.0");
			if (capability.hasMicrophone)
            {
				onPublishValue<SOLNOTECMediaContentContextSuitability> ("microphone", capability.microphone);
			}
			if (capability.hasSpeaker)
            {
				onPublishValue<SOLNOTECMediaContentContextSuitability> ("speaker", capability.speaker);
			}
			if (capability.hasVideoCamera)
            {
				onPublishValue<SOLNOTECMediaContentContextSuitability> ("videoCamera", capability.videoCamera);
			}
			if (capability.hasVideoDisplay)
            {
				onPublishValue<SOLNOTECMediaContentContextSuitability> ("videoDisplay", capability.videoDisplay);
			}
		}

		/// <summary>
		/// Declares the routing maps as string-keyed Dictionary properties. Each map is passed
		/// whole as one property value rather than as one property per entry.
		/// </summary>
		private void InitCapability (SOLNOTECMediaDevice capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaDevice 3.0.0");
			if (capability.hasActiveRoutes)
            {
				addProperty<Dictionary < string, SOLNOTECMediaDeviceActiveRoute >> ("activeRoutes", null, null, null, null, null, null);
			}
			if (capability.hasAvailableRoutes)
            {
				addProperty<Dictionary < string, SOLNOTECMediaDeviceAvailableRoute >> ("availableRoutes", null, null, null, null, null, null);
			}
			if (capability.hasConnectors)
            {
				addProperty<Dictionary < string, SOLNOTECMediaDeviceConnector >> ("connectors", null, null, null, null, null, null);
			}
			if (capability.hasNodeSubContainers)
            {
				addProperty<Dictionary < string, SOLNOTECMediaDeviceNodeSubContainer >> ("nodeSubContainers", null, null, null, null, null, null);
			}
			if (capability.hasNodes)
            {
				addProperty<Dictionary < string, SOLNOTECMediaDeviceNode >> ("nodes", null, null, null, null, null, null);
			}
			// Route is the only action here, and it uses SOLNOTECAction.Register like the other
			// setter-style actions.
			if (capability.hasRoute)
            {
				addAction ("Route", SOLNOTECAction.Register, (param) => { return capability.Route (param); }, false);
			}
		}
		/// <summary>
		/// Each dictionary is republished whole on every poll when its flag is set.
		/// </summary>
		private void PollCapability (SOLNOTECMediaDevice capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaDevice 3.0.0");
			if (capability.hasActiveRoutes)
            {
				onPublishValue<Dictionary < string, SOLNOTECMediaDeviceActiveRoute >> ("activeRoutes", capability.activeRoutes);
			}
			if (capability.hasAvailableRoutes)
            {
				onPublishValue<Dictionary < string, SOLNOTECMediaDeviceAvailableRoute >> ("availableRoutes", capability.availableRoutes);
			}
			if (capability.hasConnectors)
            {
				onPublishValue<Dictionary < string, SOLNOTECMediaDeviceConnector >> ("connectors", capability.connectors);
			}
			if (capability.hasNodeSubContainers)
            {
				onPublishValue<Dictionary < string, SOLNOTECMediaDeviceNodeSubContainer >> ("nodeSubContainers", capability.nodeSubContainers);
			}
			if (capability.hasNodes)
            {
				onPublishValue<Dictionary < string, SOLNOTECMediaDeviceNode >> ("nodes", capability.nodes);
			}
		}

		private void InitCapability (SOLNOTECMediaSignal capability)
        {
			// Follows the same pattern: the threshold range is declared when either the threshold
			// or its setter exists, and it comes before the threshold property.
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaSignal 3.0.0");
			if (capability.hasAudioActiveThreshold || capability.hasSetAudioActiveThreshold)
            {
				addRangeProperty ("audioActiveThresholdRange", capability.audioActiveThresholdRange);
			}
			// audioActiveThresholdUnits is declared with no flag check, so every MediaSignal
			// capability gets it. audioActiveThreshold below names it in its sixth argument.
			addProperty<string> ("audioActiveThresholdUnits", null, null, null, null, null, null);
			if (capability.hasAudioActiveThreshold)
            {
				// audioActiveThreshold names audioActiveThresholdRange in its second argument and
				// audioActiveThresholdUnits in its sixth.
				addProperty<double> ("audioActiveThreshold", "audioActiveThresholdRange", null, null, null, "audioActiveThresholdUnits", null);
			}
			if (capability.hasAudioSignalLevelDecibels)
            {
				addProperty<double> ("audioSignalLevelDecibels", null, null, null, null, null, null);
			}
			if (capability.hasAudioSignalLevelRelative)
            {
				addProperty<double> ("audioSignalLevelRelative", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioActive)
            {
				addProperty<bool> ("isAudioActive", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioActiveEnabled)
            {
				addProperty<bool> ("isAudioActiveEnabled", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioClipping)
            {
				addProperty<bool> ("isAudioClipping", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioClippingEnabled)
            {
				addProperty<bool> ("isAudioClippingEnabled", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioPresent)
            {
				addProperty<bool> ("isAudioPresent", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioSignalLevelEnabled)
            {
				addProperty<bool> ("isAudioSignalLevelEnabled", null, null, null, null, null, null);
			}
			if (capability.hasIsHdcp)
            {
				addProperty<bool> ("isHdcp", null, null, null, null, null, null);
			}
			if (capability.hasIsVideoPresent)
            {
				addProperty<bool> ("isVideoPresent", null, null, null, null, null, null);
			}
			// All six enable and disable actions pass a typed null in place of
			// SOLNOTECAction.Register. SetAudioActiveThreshold at the end is the only action in
			// this overload that passes it.
			if (capability.hasDisableAudioSignalLevel)
            {
				addAction ("DisableAudioSignalLevel", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableAudioSignalLevel (param); }, false);
			}
			if (capability.hasDisableIsAudioActive)
            {
				addAction ("DisableIsAudioActive", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableIsAudioActive (param); }, false);
			}
			if (capability.hasDisableIsAudioClipping)
            {
				addAction ("DisableIsAudioClipping", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableIsAudioClipping (param); }, false);
			}
			if (capability.hasEnableAudioSignalLevel)
            {
				addAction ("EnableAudioSignalLevel", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableAudioSignalLevel (param); }, false);
			}
			if (capability.hasEnableIsAudioActive)
            {
				addAction ("EnableIsAudioActive", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableIsAudioActive (param); }, false);
			}
			if (capability.hasEnableIsAudioClipping)
            {
				addAction ("EnableIsAudioClipping", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableIsAudioClipping (param); }, false);
			}
			if (capability.hasSetAudioActiveThreshold)
            {
				addAction ("SetAudioActiveThreshold", SOLNOTECAction.Register, (param) => { return capability.SetAudioActiveThreshold (param); }, false);
			}
		}
		/// <summary>
		/// Publishes the signal state. The flag checks match those in InitCapability.
		/// </summary>
		private void PollCapability (SOLNOTECMediaSignal capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaSignal 3.0.0");
			// Published on every poll with no flag check, matching its unconditional declaration
			// in InitCapability.
			onPublishValue<string> ("audioActiveThresholdUnits", capability.audioActiveThresholdUnits);
			if (capability.hasAudioActiveThreshold)
            {
				onPublishValue<double> ("audioActiveThreshold", capability.audioActiveThreshold);
			}
			if (capability.hasAudioActiveThreshold || capability.hasSetAudioActiveThreshold)
            {
				onPublishRange ("audioActiveThresholdRange", capability.audioActiveThresholdRange);
			}
			if (capability.hasAudioSignalLevelDecibels)
            {
				onPublishValue<double> ("audioSignalLevelDecibels", capability.audioSignalLevelDecibels);
			}
			if (capability.hasAudioSignalLevelRelative)
            {
				onPublishValue<double> ("audioSignalLevelRelative", capability.audioSignalLevelRelative);
			}
			if (capability.hasIsAudioActive)
            {
				onPublishValue<bool> ("isAudioActive", capability.isAudioActive);
			}
			if (capability.hasIsAudioActiveEnabled)
            {
				onPublishValue<bool> ("isAudioActiveEnabled", capability.isAudioActiveEnabled);
			}
			if (capability.hasIsAudioClipping)
            {
				onPublishValue<bool> ("isAudioClipping", capability.isAudioClipping);
			}
			if (capability.hasIsAudioClippingEnabled)
            {
				onPublishValue<bool> ("isAudioClippingEnabled", capability.isAudioClippingEnabled);
			}
			if (capability.hasIsAudioPresent)
            {
				onPublishValue<bool> ("isAudioPresent", capability.isAudioPresent);
			}
			if (capability.hasIsAudioSignalLevelEnabled)
            {
				onPublishValue<bool> ("isAudioSignalLevelEnabled", capability.isAudioSignalLevelEnabled);
			}
			if (capability.hasIsHdcp)
            {
				onPublishValue<bool> ("isHdcp", capability.isHdcp);
			}
			if (capability.hasIsVideoPresent)
            {
				onPublishValue<bool> ("isVideoPresent", capability.isVideoPresent);
			}
		}

		/// <summary>
		/// Declares string-keyed decoder and encoder dictionaries. All seven location, naming and
		/// start/stop actions are registered with SOLNOTECAction.Register.
		/// </summary>
		private void InitCapability (SOLNOTECMediaStream capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaStream 3.0.0");
			if (capability.hasDecoders)
            {
				addProperty<Dictionary < string, SOLNOTECMediaStreamDecoder >> ("decoders", null, null, null, null, null, null);
			}
			if (capability.hasEncoders)
            {
				addProperty<Dictionary < string, SOLNOTECMediaStreamEncoder >> ("encoders", null, null, null, null, null, null);
			}
			// Each stream action is added only when its own flag is set, independent of whether
			// the decoders or encoders property exists.
			if (capability.hasSetDecodingLocation)
            {
				addAction ("SetDecodingLocation", SOLNOTECAction.Register, (param) => { return capability.SetDecodingLocation (param); }, false);
			}
			if (capability.hasSetEncoderName)
            {
				addAction ("SetEncoderName", SOLNOTECAction.Register, (param) => { return capability.SetEncoderName (param); }, false);
			}
			if (capability.hasSetEncodingLocation)
            {
				addAction ("SetEncodingLocation", SOLNOTECAction.Register, (param) => { return capability.SetEncodingLocation (param); }, false);
			}
			if (capability.hasStartDecoding)
            {
				addAction ("StartDecoding", SOLNOTECAction.Register, (param) => { return capability.StartDecoding (param); }, false);
			}
			if (capability.hasStartEncoding)
            {
				addAction ("StartEncoding", SOLNOTECAction.Register, (param) => { return capability.StartEncoding (param); }, false);
			}
			if (capability.hasStopDecoding)
            {
				addAction ("StopDecoding", SOLNOTECAction.Register, (param) => { return capability.StopDecoding (param); }, false);
			}
			if (capability.hasStopEncoding)
            {
				addAction ("StopEncoding", SOLNOTECAction.Register, (param) => { return capability.StopEncoding (param); }, false);
			}
		}
		/// <summary>
		/// Only the two dictionaries are polled. The stream actions have no published state of
		/// their own in this overload.
		/// </summary>
		private void PollCapability (SOLNOTECMediaStream capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaStream 3.0.0");
			if (capability.hasDecoders)
            {
				onPublishValue<Dictionary < string, SOLNOTECMediaStreamDecoder >> ("decoders", capability.decoders);
			}
			if (capability.hasEncoders)
            {
				onPublishValue<Dictionary < string, SOLNOTECMediaStreamEncoder >> ("encoders", capability.encoders);
			}
		}
	}
}
