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
		/// Only members whose has-flag is set are registered: ranges and supported values first,
		/// then properties, then commands. Overloads are chosen by the static type of the
		/// capability argument.
		/// </summary>
		private void InitCapability (SOLNOTECImageFocus capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model ImageFocus 1.0.0");
			// A range is registered when either the property or its set command exists, because
			// SetAutoFocusSensitivity can be offered without a readable value and still needs the
			// bounds. The same either-or rule guards every range and supported-values list in this
			// file.
			if (capability.hasAutoFocusSensitivity || capability.hasSetAutoFocusSensitivity)
            {
				InitRange ("autoFocusSensitivityRange", capability.autoFocusSensitivityRange);
			}
			if (capability.hasLevel || capability.hasSetLevel)
            {
				// This is registered as a scale range, so level below names it in the third slot.
				// ImageZoom registers its levelRange with InitRange and names it in the second
				// slot instead, so the slot follows the kind of registration.
				InitScaleRange ("levelRange", capability.levelRange);
			}
			if (capability.hasAutoFocusMode || capability.hasSetAutoFocusMode)
            {
				InitSupportedValues ("supportedAutoFocusModes", capability.supportedAutoFocusModes);
			}
			if (capability.hasAutoFocusMode)
            {
				InitProperty<string> ("autoFocusMode", null, null, "supportedAutoFocusModes", null, null, null);
			}
			if (capability.hasAutoFocusSensitivity)
            {
				InitProperty<long> ("autoFocusSensitivity", "autoFocusSensitivityRange", null, null, null, null, null);
			}
			if (capability.hasIsAutoAdjustEnabled)
            {
				InitProperty<bool> ("isAutoAdjustEnabled", null, null, null, null, null, null);
			}
			if (capability.hasLevel)
            {
				// The final argument is built from 0 and 1 here, while the zoom level and field of
				// view pass 0 with a null upper end.
				InitProperty<double> ("level", null, "levelRange", null, null, null, range (new double? (0), new double? (1)));
			}
			if (capability.hasCloser)
            {
				// Each lambda captures the capability passed to this method, so the command runs
				// on that same instance.
				InitCommand ("Closer", CPLLCSDKCapabilities.CloserLambda, (param) => { return capability.Closer (param); }, false);
			}
			if (capability.hasDisableAutoAdjust)
            {
				// Parameterless commands pass a null handler, and the cast gives that null a type
				// so the call resolves. Commands with arguments pass a shared static lambda
				// instead.
				InitCommand ("DisableAutoAdjust", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableAutoAdjust (param); }, false);
			}
			if (capability.hasEnableAutoAdjust)
            {
				InitCommand ("EnableAutoAdjust", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableAutoAdjust (param); }, false);
			}
			if (capability.hasFarther)
            {
				InitCommand ("Farther", CPLLCSDKCapabilities.FartherLambda, (param) => { return capability.Farther (param); }, false);
			}
			if (capability.hasSetAutoFocusMode)
            {
				InitCommand ("SetAutoFocusMode", CPLLCSDKCapabilities.SetAutoFocusModeLambda, (param) => { return capability.SetAutoFocusMode (param); }, false);
			}
			if (capability.hasSetAutoFocusSensitivity)
            {
				InitCommand ("SetAutoFocusSensitivity", CPLLCSDKCapabilities.SetAutoFocusSensitivityLambda, (param) => { return capability.SetAutoFocusSensitivity (param); }, false);
			}
			if (capability.hasSetLevel)
            {
				InitCommand ("SetLevel", CPLLCSDKCapabilities.SetLevelLambda, (param) => { return capability.SetLevel (param); }, false);
			}
			if (capability.hasTrigger)
            {
				InitCommand ("Trigger", (Action<SOLNOTECAction>) null, (param) => { return capability.Trigger (param); }, false);
			}
		}
		/// <summary>
		/// Every guard here must match the one used for the same key in InitCapability, so a poll
		/// only pushes keys that were registered. Ranges and supported values are pushed on every
		/// poll as well, not only at init.
		/// </summary>
		private void PollCapability (SOLNOTECImageFocus capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model ImageFocus 1.0.0");
			if (capability.hasAutoFocusMode)
            {
				PollProperty<string> ("autoFocusMode", capability.autoFocusMode);
			}
			if (capability.hasAutoFocusSensitivity)
            {
				PollProperty<long> ("autoFocusSensitivity", capability.autoFocusSensitivity);
			}
			if (capability.hasAutoFocusSensitivity || capability.hasSetAutoFocusSensitivity)
            {
				PollRange ("autoFocusSensitivityRange", capability.autoFocusSensitivityRange);
			}
			if (capability.hasIsAutoAdjustEnabled)
            {
				PollProperty<bool> ("isAutoAdjustEnabled", capability.isAutoAdjustEnabled);
			}
			if (capability.hasLevel)
            {
				PollProperty<double> ("level", capability.level);
			}
			if (capability.hasLevel || capability.hasSetLevel)
            {
				PollScaleRange ("levelRange", capability.levelRange);
			}
			if (capability.hasAutoFocusMode || capability.hasSetAutoFocusMode)
            {
				PollSupportedValues ("supportedAutoFocusModes", capability.supportedAutoFocusModes);
			}
		}

		/// <summary>
		/// This reuses the key names level, levelRange and SetLevel and the same SetLevelLambda as
		/// ImageFocus.
		/// </summary>
		private void InitCapability (SOLNOTECImageZoom capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model ImageZoom 1.0.0");
			if (capability.hasFieldOfView || capability.hasSetFieldOfView)
            {
				InitRange ("fieldOfViewRange", capability.fieldOfViewRange);
			}
			if (capability.hasLevel || capability.hasSetLevel)
            {
				InitRange ("levelRange", capability.levelRange);
			}
			// speedRange belongs to no property. It is registered when any of the In, Out,
			// SetFieldOfView or SetLevel commands exists.
			if (capability.hasIn || capability.hasOut || capability.hasSetFieldOfView || capability.hasSetLevel)
            {
				InitScaleRange ("speedRange", capability.speedRange);
			}
			if (capability.hasFieldOfView)
            {
				// This names "supportedModes" in the fifth slot, although that property is
				// registered later in this method and only when hasSupportedModes is set.
				InitProperty<double> ("fieldOfView", "fieldOfViewRange", null, null, "supportedModes", null, range (new double? (0), null));
			}
			if (capability.hasLevel)
            {
				InitProperty<double> ("level", "levelRange", null, null, null, null, range (new double? (0), null));
			}
			if (capability.hasMode)
            {
				InitProperty<SOLNOTECImageZoomZoomMode> ("mode", null, null, null, null, null, null);
			}
			if (capability.hasSupportedModes)
            {
				// Here supported modes are a plain list property, not a supported-values entry as
				// in ImageFocus.
				InitProperty<List < SOLNOTECImageZoomZoomMode >> ("supportedModes", null, null, null, null, null, null);
			}
			if (capability.hasIn)
            {
				InitCommand ("In", CPLLCSDKCapabilities.InLambda, (param) => { return capability.In (param); }, false);
			}
			if (capability.hasOut)
            {
				InitCommand ("Out", CPLLCSDKCapabilities.OutLambda, (param) => { return capability.Out (param); }, false);
			}
			if (capability.hasSetFieldOfView)
            {
				InitCommand ("SetFieldOfView", CPLLCSDKCapabilities.SetFieldOfViewLambda, (param) => { return capability.SetFieldOfView (param); }, false);
			}
			if (capability.hasSetLevel)
            {
				InitCommand ("SetLevel", CPLLCSDKCapabilities.SetLevelLambda, (param) => { return capability.SetLevel (param); }, false);
			}
			if (capability.hasSetMode)
            {
				InitCommand ("SetMode", CPLLCSDKCapabilities.SetModeLambda, (param) => { return capability.SetMode (param); }, false);
			}
		}
		private void PollCapability (SOLNOTECImageZoom capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model ImageZoom 1.0.0");
			if (capability.hasFieldOfView)
            {
				PollProperty<double> ("fieldOfView", capability.fieldOfView);
			}
			if (capability.hasFieldOfView || capability.hasSetFieldOfView)
            {
				PollRange ("fieldOfViewRange", capability.fieldOfViewRange);
			}
			if (capability.hasLevel)
            {
				PollProperty<double> ("level", capability.level);
			}
			if (capability.hasLevel || capability.hasSetLevel)
            {
				PollRange ("levelRange", capability.levelRange);
			}
			if (capability.hasMode)
            {
				PollProperty<SOLNOTECImageZoomZoomMode> ("mode", capability.mode);
			}
			if (capability.hasIn || capability.hasOut || capability.hasSetFieldOfView || capability.hasSetLevel)
            {
				PollScaleRange ("speedRange", capability.speedRange);
			}
			if (capability.hasSupportedModes)
            {
				PollProperty<List < SOLNOTECImageZoomZoomMode >> ("supportedModes", capability.supportedModes);
			}
		}

		/// <summary>
		/// No commands are registered here, so the four suitability values can only be reported,
		/// not set.
		/// </summary>
		private void InitCapability (SOLNOTECMediaContentContext capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaContentContext 3.0.0");
			if (capability.hasMicrophone)
            {
				InitProperty<SOLNOTECMediaContentContextSuitability> ("microphone", null, null, null, null, null, null);
			}
			if (capability.hasSpeaker)
            {
				InitProperty<SOLNOTECMediaContentContextSuitability> ("speaker", null, null, null, null, null, null);
			}
			if (capability.hasVideoCamera)
            {
				InitProperty<SOLNOTECMediaContentContextSuitability> ("videoCamera", null, null, null, null, null, null);
			}
			if (capability.hasVideoDisplay)
            {
				InitProperty<SOLNOTECMediaContentContextSuitability> ("videoDisplay", null, null, null, null, null, null);
			}
		}
		private void PollCapability (SOLNOTECMediaContentContext capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaContentContext 3.0.0");
			if (capability.hasMicrophone)
            {
				PollProperty<SOLNOTECMediaContentContextSuitability> ("microphone", capability.microphone);
			}
			if (capability.hasSpeaker)
            {
				PollProperty<SOLNOTECMediaContentContextSuitability> ("speaker", capability.speaker);
			}
			if (capability.hasVideoCamera)
            {
				PollProperty<SOLNOTECMediaContentContextSuitability> ("videoCamera", capability.videoCamera);
			}
			if (capability.hasVideoDisplay)
            {
				PollProperty<SOLNOTECMediaContentContextSuitability> ("videoDisplay", capability.videoDisplay);
			}
		}

		private void InitCapability (SOLNOTECMediaDevice capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaDevice 3.0.0");
			if (capability.hasActiveRoutes)
            {
				// Route, connector and node tables are registered as whole dictionaries keyed by
				// string, and each poll pushes the complete dictionary rather than single entries.
				InitProperty<Dictionary < string, SOLNOTECMediaDeviceActiveRoute >> ("activeRoutes", null, null, null, null, null, null);
			}
			if (capability.hasAvailableRoutes)
            {
				InitProperty<Dictionary < string, SOLNOTECMediaDeviceAvailableRoute >> ("availableRoutes", null, null, null, null, null, null);
			}
			if (capability.hasConnectors)
            {
				InitProperty<Dictionary < string, SOLNOTECMediaDeviceConnector >> ("connectors", null, null, null, null, null, null);
			}
			if (capability.hasNodeSubContainers)
            {
				InitProperty<Dictionary < string, SOLNOTECMediaDeviceNodeSubContainer >> ("nodeSubContainers", null, null, null, null, null, null);
			}
			if (capability.hasNodes)
            {
				InitProperty<Dictionary < string, SOLNOTECMediaDeviceNode >> ("nodes", null, null, null, null, null, null);
			}
			if (capability.hasRoute)
            {
				InitCommand ("Route", CPLLCSDKCapabilities.RouteLambda, (param) => { return capability.Route (param); }, false);
			}
		}
		private void PollCapability (SOLNOTECMediaDevice capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaDevice 3.0.0");
			if (capability.hasActiveRoutes)
            {
				PollProperty<Dictionary < string, SOLNOTECMediaDeviceActiveRoute >> ("activeRoutes", capability.activeRoutes);
			}
			if (capability.hasAvailableRoutes)
            {
				PollProperty<Dictionary < string, SOLNOTECMediaDeviceAvailableRoute >> ("availableRoutes", capability.availableRoutes);
			}
			if (capability.hasConnectors)
            {
				PollProperty<Dictionary < string, SOLNOTECMediaDeviceConnector >> ("connectors", capability.connectors);
			}
			if (capability.hasNodeSubContainers)
            {
				PollProperty<Dictionary < string, SOLNOTECMediaDeviceNodeSubContainer >> ("nodeSubContainers", capability.nodeSubContainers);
			}
			if (capability.hasNodes)
            {
				PollProperty<Dictionary < string, SOLNOTECMediaDeviceNode >> ("nodes", capability.nodes);
			}
		}

		private void InitCapability (SOLNOTECMediaSignal capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaSignal 3.0.0");
			if (capability.hasAudioActiveThreshold || capability.hasSetAudioActiveThreshold)
            {
				InitRange ("audioActiveThresholdRange", capability.audioActiveThresholdRange);
			}
			// This is registered without a has-flag, so the units key exists for every MediaSignal
			// capability. audioActiveThreshold names it in the sixth slot.
			InitProperty<string> ("audioActiveThresholdUnits", null, null, null, null, null, null);
			if (capability.hasAudioActiveThreshold)
            {
				InitProperty<double> ("audioActiveThreshold", "audioActiveThresholdRange", null, null, null, "audioActiveThresholdUnits", null);
			}
			if (capability.hasAudioSignalLevelDecibels)
            {
				InitProperty<double> ("audioSignalLevelDecibels", null, null, null, null, null, null);
			}
			if (capability.hasAudioSignalLevelRelative)
            {
				InitProperty<double> ("audioSignalLevelRelative", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioActive)
            {
				InitProperty<bool> ("isAudioActive", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioActiveEnabled)
            {
				InitProperty<bool> ("isAudioActiveEnabled", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioClipping)
            {
				InitProperty<bool> ("isAudioClipping", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioClippingEnabled)
            {
				InitProperty<bool> ("isAudioClippingEnabled", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioPresent)
            {
				InitProperty<bool> ("isAudioPresent", null, null, null, null, null, null);
			}
			if (capability.hasIsAudioSignalLevelEnabled)
            {
				InitProperty<bool> ("isAudioSignalLevelEnabled", null, null, null, null, null, null);
			}
			if (capability.hasIsHdcp)
            {
				InitProperty<bool> ("isHdcp", null, null, null, null, null, null);
			}
			if (capability.hasIsVideoPresent)
            {
				InitProperty<bool> ("isVideoPresent", null, null, null, null, null, null);
			}
			if (capability.hasDisableAudioSignalLevel)
            {
				InitCommand ("DisableAudioSignalLevel", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableAudioSignalLevel (param); }, false);
			}
			if (capability.hasDisableIsAudioActive)
            {
				InitCommand ("DisableIsAudioActive", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableIsAudioActive (param); }, false);
			}
			if (capability.hasDisableIsAudioClipping)
            {
				InitCommand ("DisableIsAudioClipping", (Action<SOLNOTECAction>) null, (param) => { return capability.DisableIsAudioClipping (param); }, false);
			}
			if (capability.hasEnableAudioSignalLevel)
            {
				InitCommand ("EnableAudioSignalLevel", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableAudioSignalLevel (param); }, false);
			}
			if (capability.hasEnableIsAudioActive)
            {
				InitCommand ("EnableIsAudioActive", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableIsAudioActive (param); }, false);
			}
			if (capability.hasEnableIsAudioClipping)
            {
				InitCommand ("EnableIsAudioClipping", (Action<SOLNOTECAction>) null, (param) => { return capability.EnableIsAudioClipping (param); }, false);
			}
			if (capability.hasSetAudioActiveThreshold)
            {
				InitCommand ("SetAudioActiveThreshold", CPLLCSDKCapabilities.SetAudioActiveThresholdLambda, (param) => { return capability.SetAudioActiveThreshold (param); }, false);
			}
		}
		private void PollCapability (SOLNOTECMediaSignal capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaSignal 3.0.0");
			// Pushed without a has-flag to mirror the registration in InitCapability.
			PollProperty<string> ("audioActiveThresholdUnits", capability.audioActiveThresholdUnits);
			if (capability.hasAudioActiveThreshold)
            {
				PollProperty<double> ("audioActiveThreshold", capability.audioActiveThreshold);
			}
			if (capability.hasAudioActiveThreshold || capability.hasSetAudioActiveThreshold)
            {
				PollRange ("audioActiveThresholdRange", capability.audioActiveThresholdRange);
			}
			if (capability.hasAudioSignalLevelDecibels)
            {
				PollProperty<double> ("audioSignalLevelDecibels", capability.audioSignalLevelDecibels);
			}
			if (capability.hasAudioSignalLevelRelative)
            {
				PollProperty<double> ("audioSignalLevelRelative", capability.audioSignalLevelRelative);
			}
			if (capability.hasIsAudioActive)
            {
				PollProperty<bool> ("isAudioActive", capability.isAudioActive);
			}
			if (capability.hasIsAudioActiveEnabled)
            {
				PollProperty<bool> ("isAudioActiveEnabled", capability.isAudioActiveEnabled);
			}
			if (capability.hasIsAudioClipping)
            {
				PollProperty<bool> ("isAudioClipping", capability.isAudioClipping);
			}
			if (capability.hasIsAudioClippingEnabled)
            {
				PollProperty<bool> ("isAudioClippingEnabled", capability.isAudioClippingEnabled);
			}
			if (capability.hasIsAudioPresent)
            {
				PollProperty<bool> ("isAudioPresent", capability.isAudioPresent);
			}
			if (capability.hasIsAudioSignalLevelEnabled)
            {
				PollProperty<bool> ("isAudioSignalLevelEnabled", capability.isAudioSignalLevelEnabled);
			}
			if (capability.hasIsHdcp)
            {
				PollProperty<bool> ("isHdcp", capability.isHdcp);
			}
			if (capability.hasIsVideoPresent)
            {
				PollProperty<bool> ("isVideoPresent", capability.isVideoPresent);
			}
		}

		/// <summary>
		/// Decoders and encoders are whole dictionaries. Every stream command takes arguments, so
		/// each one passes a static lambda.
		/// </summary>
		private void InitCapability (SOLNOTECMediaStream capability)
        {
			onConsole?.Invoke ($@"Init ({Name}): Entity Model MediaStream 3.0.0");
			if (capability.hasDecoders)
            {
				InitProperty<Dictionary < string, SOLNOTECMediaStreamDecoder >> ("decoders", null, null, null, null, null, null);
			}
			if (capability.hasEncoders)
            {
				InitProperty<Dictionary < string, SOLNOTECMediaStreamEncoder >> ("encoders", null, null, null, null, null, null);
			}
			if (capability.hasSetDecodingLocation)
            {
				InitCommand ("SetDecodingLocation", CPLLCSDKCapabilities.SetDecodingLocationLambda, (param) => { return capability.SetDecodingLocation (param); }, false);
			}
			if (capability.hasSetEncoderName)
            {
				InitCommand ("SetEncoderName", CPLLCSDKCapabilities.SetEncoderNameLambda, (param) => { return capability.SetEncoderName (param); }, false);
			}
			if (capability.hasSetEncodingLocation)
            {
				InitCommand ("SetEncodingLocation", CPLLCSDKCapabilities.SetEncodingLocationLambda, (param) => { return capability.SetEncodingLocation (param); }, false);
			}
			if (capability.hasStartDecoding)
            {
				InitCommand ("StartDecoding", CPLLCSDKCapabilities.StartDecodingLambda, (param) => { return capability.StartDecoding (param); }, false);
			}
			if (capability.hasStartEncoding)
            {
				InitCommand ("StartEncoding", CPLLCSDKCapabilities.StartEncodingLambda, (param) => { return capability.StartEncoding (param); }, false);
			}
			if (capability.hasStopDecoding)
            {
				InitCommand ("StopDecoding", CPLLCSDKCapabilities.StopDecodingLambda, (param) => { return capability.StopDecoding (param); }, false);
			}
			if (capability.hasStopEncoding)
            {
				InitCommand ("StopEncoding", CPLLCSDKCapabilities.StopEncodingLambda, (param) => { return capability.StopEncoding (param); }, false);
			}
		}
		private void PollCapability (SOLNOTECMediaStream capability)
        {
			onConsole?.Invoke ($@"Poll ({Name}): Entity Model MediaStream 3.0.0");
			if (capability.hasDecoders)
            {
				PollProperty<Dictionary < string, SOLNOTECMediaStreamDecoder >> ("decoders", capability.decoders);
			}
			if (capability.hasEncoders)
            {
				PollProperty<Dictionary < string, SOLNOTECMediaStreamEncoder >> ("encoders", capability.encoders);
			}
		}
	}
}
