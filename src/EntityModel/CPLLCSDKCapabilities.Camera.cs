/*
 * Builds and refreshes the driver entities for three camera capability objects: exposure, privacy,
 * and tracking/framing. Each capability has a CreateEntities overload and an UpdateEntities
 * overload. CreateEntities registers properties, range or available-value descriptors and actions,
 * each gated on one of the object's has* flags. UpdateEntities later publishes current values
 * under the same string keys and the same flag conditions. Every action wraps one awaited call on
 * the capability object, logs the serialized response through onConsole and returns that response.
 * Both overloads first log a header line naming the driver and the capability type.
 */
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using Crestron.DeviceDrivers.SDK.Entities;
using Crestron.SimplSharp;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.BaseClass.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace SOLNOTEC.SDK.EntityModel
{
	public partial class CPLLCSDKCapabilities : IDisposable
	{
		/// <summary>
		/// Registers the exposure entities. The range descriptors for ExposureCompensation, Gain,
		/// Iris and ShutterSpeed are added when either the read flag or the matching set flag is
		/// true. A camera that can only set a value, and never report it, still gets a range for
		/// that setter. ExposureCompensation uses addRangeProperty, while the other three use
		/// addRelativeRangeProperty; UpdateEntities keeps the same split when publishing.
		/// </summary>
		private void CreateEntities(SOLNOTECCameraExposure co)
		{
			onConsole?.Invoke("-------Ctor " + Name + " >> SOLNOTECCameraExposure");
			// The range is registered ahead of any value property here, and the same has-or-hasSet
			// condition is repeated in UpdateEntities. If one condition changes, change the other
			// too, or a range could be published that was never registered.
			if (co.hasExposureCompensation || co.hasSetExposureCompensation)
			{
				addRangeProperty("ExposureCompensation", co.exposureCompensationRange);
			}
			if (co.hasGain || co.hasSetGain)
			{
				addRelativeRangeProperty("Gain", co.gainRange);
			}
			if (co.hasIris || co.hasSetIris)
			{
				addRelativeRangeProperty("Iris", co.irisRange);
			}
			if (co.hasShutterSpeed || co.hasSetShutterSpeed)
			{
				addRelativeRangeProperty("ShutterSpeed", co.shutterSpeedRange);
			}
			if (co.hasExposureCompensation)
			{
				// ExposureCompensation is typed long, while Gain, Iris and ShutterSpeed are typed
				// double. UpdateEntities publishes each with the same generic type, so the two
				// must stay in step.
				addProperty<long>("ExposureCompensation", "ExposureCompensation", null, null, null, null, null);
			}
			if (co.hasExposureMode)
			{
				// The value is the SOLNOTECCameraExposureExposureMode enum. The list of allowed
				// modes is a separate property, SupportedExposureModes, added further down.
				addProperty<SOLNOTECCameraExposureExposureMode>("ExposureMode", null, null, null, null, null, null);
			}
			if (co.hasGain)
			{
				// Gain, Iris and ShutterSpeed pass the range name in a different argument than
				// ExposureCompensation and also pass createRange(0, 1). Copy the pattern of a
				// matching type when adding a property.
				addProperty<double>("Gain", null, "Gain", null, null, null, createRange(0, 1));
			}
			if (co.hasIris)
			{
				addProperty<double>("Iris", null, "Iris", null, null, null, createRange(0, 1));
			}
			if (co.hasIsExposureCompensationEnabled)
			{
				// This dotted key is a separate entity from the plain "ExposureCompensation" value
				// key, so both can exist at once.
				addProperty<bool>("ExposureCompensation.IsEnabled", null, null, null, null, null, null);
			}
			if (co.hasShutterSpeed)
			{
				addProperty<double>("ShutterSpeed", null, "ShutterSpeed", null, null, null, createRange(0, 1));
			}
			if (co.hasSupportedExposureModes)
			{
				addProperty<List<SOLNOTECCameraExposureExposureMode>>("SupportedExposureModes", null, null, null, null, null, null);
			}
			if (co.hasDisableExposureCompensation)
			{
				// The Disable and Enable actions pass null as the second addAction argument. The
				// Lower, Raise and Set actions pass a logging lambda in that slot instead. In
				// every case the delegate ignores r, awaits the capability call and returns its
				// response unchanged, and each action is registered with alwaysEnabled set to
				// false.
				addAction("DisableExposureCompensation", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.DisableExposureCompensation();
					onConsole?.Invoke($"Response DisableExposureCompensation >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasEnableExposureCompensation)
			{
				addAction("EnableExposureCompensation", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.EnableExposureCompensation();
					onConsole?.Invoke($"Response EnableExposureCompensation >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasLowerExposureCompensation)
			{
				// The second argument serializes whatever it is given under the same "Response
				// LowerExposureCompensation" label that the delegate uses for the device response.
				// Log entries from the two paths therefore share a prefix and differ only in their
				// payload.
				addAction("LowerExposureCompensation", r => onConsole?.Invoke($"Response LowerExposureCompensation >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.LowerExposureCompensation();
					onConsole?.Invoke($"Response LowerExposureCompensation >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			// Gain, Iris and ShutterSpeed each get a Lower and a Raise action built the same way
			// as the exposure-compensation pair. None of them reads anything from r.
			if (co.hasLowerGain)
			{
				addAction("LowerGain", r => onConsole?.Invoke($"Response LowerGain >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.LowerGain();
					onConsole?.Invoke($"Response LowerGain >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasLowerIris)
			{
				addAction("LowerIris", r => onConsole?.Invoke($"Response LowerIris >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.LowerIris();
					onConsole?.Invoke($"Response LowerIris >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasLowerShutterSpeed)
			{
				addAction("LowerShutterSpeed", r => onConsole?.Invoke($"Response LowerShutterSpeed >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.LowerShutterSpeed();
					onConsole?.Invoke($"Response LowerShutterSpeed >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			// The Raise actions mirror the Lower actions above; only the called method and the log
			// label differ.
			if (co.hasRaiseExposureCompensation)
			{
				addAction("RaiseExposureCompensation", r => onConsole?.Invoke($"Response RaiseExposureCompensation >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.RaiseExposureCompensation();
					onConsole?.Invoke($"Response RaiseExposureCompensation >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasRaiseGain)
			{
				addAction("RaiseGain", r => onConsole?.Invoke($"Response RaiseGain >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.RaiseGain();
					onConsole?.Invoke($"Response RaiseGain >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasRaiseIris)
			{
				addAction("RaiseIris", r => onConsole?.Invoke($"Response RaiseIris >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.RaiseIris();
					onConsole?.Invoke($"Response RaiseIris >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasRaiseShutterSpeed)
			{
				addAction("RaiseShutterSpeed", r => onConsole?.Invoke($"Response RaiseShutterSpeed >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.RaiseShutterSpeed();
					onConsole?.Invoke($"Response RaiseShutterSpeed >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasSetExposureCompensation)
			{
				addAction("SetExposureCompensation", r => onConsole?.Invoke($"Response SetExposureCompensation >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					// The argument is looked up by the key "exposureCompensation" and passed on as
					// a raw DriverEntityValue, so any conversion happens inside
					// SetExposureCompensation. A missing key makes the dictionary indexer throw
					// inside the async delegate, which faults the returned task rather than
					// throwing synchronously.
					Response<SOLNOTECAction> response = await co.SetExposureCompensation(r["exposureCompensation"]);
					onConsole?.Invoke($"Response SetExposureCompensation >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasSetExposureMode)
			{
				addAction("SetExposureMode", r => onConsole?.Invoke($"Response SetExposureMode >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					// The exposure mode arrives under the key "exposureMode" and is handed over
					// unconverted, like the other setters.
					Response<SOLNOTECAction> response = await co.SetExposureMode(r["exposureMode"]);
					onConsole?.Invoke($"Response SetExposureMode >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasSetGain)
			{
				addAction("SetGain", r => onConsole?.Invoke($"Response SetGain >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					// The keys "gain", "iris" and "shutterSpeed" are the camel-cased entity names.
					// A caller must supply exactly these names.
					Response<SOLNOTECAction> response = await co.SetGain(r["gain"]);
					onConsole?.Invoke($"Response SetGain >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasSetIris)
			{
				addAction("SetIris", r => onConsole?.Invoke($"Response SetIris >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.SetIris(r["iris"]);
					onConsole?.Invoke($"Response SetIris >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (co.hasSetShutterSpeed)
			{
				addAction("SetShutterSpeed", r => onConsole?.Invoke($"Response SetShutterSpeed >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await co.SetShutterSpeed(r["shutterSpeed"]);
					onConsole?.Invoke($"Response SetShutterSpeed >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
		}
		/// <summary>
		/// Publishes current exposure state. Each scalar value is published only when its read flag
		/// is set. Each range is published under the broader has-or-hasSet condition used at
		/// creation, so a set-only control still receives range updates on every refresh. For each
		/// control, the value is published before its range.
		/// </summary>
		private void UpdateEntities(SOLNOTECCameraExposure co)
		{
			onConsole?.Invoke("-------Set State " + Name + " >> SOLNOTECCameraExposure");
			if (co.hasExposureCompensation)
			{
				// The generic type here must match the long used when the property was registered.
				onPublishValue<long>("ExposureCompensation", co.exposureCompensation);
			}
			if (co.hasExposureCompensation || co.hasSetExposureCompensation)
			{
				onPublishRange("ExposureCompensation", co.exposureCompensationRange);
			}
			if (co.hasExposureMode)
			{
				onPublishValue<SOLNOTECCameraExposureExposureMode>("ExposureMode", co.exposureMode);
			}
			if (co.hasGain)
			{
				onPublishValue<double>("Gain", co.gain);
			}
			if (co.hasGain || co.hasSetGain)
			{
				// Gain, Iris and ShutterSpeed publish through onPublishRelativeRange, matching
				// their addRelativeRangeProperty registration. ExposureCompensation above uses
				// onPublishRange.
				onPublishRelativeRange("Gain", co.gainRange);
			}
			if (co.hasIris)
			{
				onPublishValue<double>("Iris", co.iris);
			}
			if (co.hasIris || co.hasSetIris)
			{
				onPublishRelativeRange("Iris", co.irisRange);
			}
			if (co.hasIsExposureCompensationEnabled)
			{
				onPublishValue<bool>("ExposureCompensation.IsEnabled", co.isExposureCompensationEnabled);
			}
			if (co.hasShutterSpeed)
			{
				onPublishValue<double>("ShutterSpeed", co.shutterSpeed);
			}
			if (co.hasShutterSpeed || co.hasSetShutterSpeed)
			{
				onPublishRelativeRange("ShutterSpeed", co.shutterSpeedRange);
			}
			if (co.hasSupportedExposureModes)
			{
				onPublishValue<List<SOLNOTECCameraExposureExposureMode>>("SupportedExposureModes", co.supportedExposureModes);
			}
		}
		/// <summary>
		/// Registers privacy entities. Property keys carry the "PrivacyMode." prefix, and action
		/// names differ from the methods they call: for example, "DisablePrivacyMode" calls
		/// DisablePrivacy. None of the privacy actions take parameters or pass a second-argument
		/// logger.
		/// </summary>
		private void CreateEntities(SOLNOTECCameraPrivacy cp)
		{
			onConsole?.Invoke("-------Ctor " + Name + " >> SOLNOTECCameraPrivacy");
			if (cp.hasIsAutoModeEnabled)
			{
				addProperty<bool>("PrivacyMode.IsAutoModeEnabled", null, null, null, null, null, null);
			}
			if (cp.hasIsEnabled)
			{
				addProperty<bool>("PrivacyMode.IsEnabled", null, null, null, null, null, null);
			}
			if (cp.hasDisable)
			{
				// The request dictionary r is unused; the action only triggers DisablePrivacy and
				// returns its response.
				addAction("DisablePrivacyMode", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await cp.DisablePrivacy();
					onConsole?.Invoke($"Response DisablePrivacyMode >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (cp.hasDisableAutoMode)
			{
				addAction("DisablePrivacyModeAutoMode", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await cp.DisablePrivacyAutoMode();
					onConsole?.Invoke($"Response DisablePrivacyModeAutoMode >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (cp.hasEnable)
			{
				addAction("EnablePrivacyMode", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await cp.EnablePrivacy();
					onConsole?.Invoke($"Response EnablePrivacyMode >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (cp.hasEnableAutoMode)
			{
				addAction("EnablePrivacyModeAutoMode", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await cp.EnablePrivacyAutoMode();
					onConsole?.Invoke($"Response EnablePrivacyModeAutoMode >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
		}
		/// <summary>
		/// Publishes only the two privacy booleans, each under the same prefixed key and the same
		/// flag used in CreateEntities.
		/// </summary>
		private void UpdateEntities(SOLNOTECCameraPrivacy cp)
		{
			onConsole?.Invoke("-------Set State " + Name + " >> SOLNOTECCameraPrivacy");
			if (cp.hasIsAutoModeEnabled)
			{
				onPublishValue<bool>("PrivacyMode.IsAutoModeEnabled", cp.isAutoModeEnabled);
			}
			if (cp.hasIsEnabled)
			{
				onPublishValue<bool>("PrivacyMode.IsEnabled", cp.isEnabled);
			}
		}
		/// <summary>
		/// Registers tracking and framing entities. The ActiveProfile choices come from
		/// supportedProfiles and are registered when the camera can either report or set a profile.
		/// Modes travel as a dictionary of SOLNOTECCameraTrackingFramingMode keyed by string, both
		/// when published and when set.
		/// </summary>
		private void CreateEntities(SOLNOTECCameraTrackingFraming ct)
		{
			onConsole?.Invoke("-------Ctor " + Name + " >> SOLNOTECCameraTrackingFraming");
			if (ct.hasActiveProfile || ct.hasSetProfile)
			{
				// supportedProfiles is read here at creation time. UpdateEntities republishes it
				// through onPublishValues under the same condition.
				addAvailableValuesProperty("ActiveProfile", ct.supportedProfiles);
			}
			if (ct.hasActiveProfile)
			{
				// Unlike the exposure properties, the extra name goes in the fourth argument, not
				// the second or third. Follow the slot used by a property of the same kind when
				// adding a new one.
				addProperty<string>("ActiveProfile", null, null, "ActiveProfile", null, null, null);
			}
			if (ct.hasAllModes)
			{
				addProperty<Dictionary<string, SOLNOTECCameraTrackingFramingMode>>("AllModes", null, null, null, null, null, null);
			}
			if (ct.hasIsEnabled)
			{
				// This key is the bare "IsEnabled", unlike the prefixed enabled keys used for
				// exposure compensation and privacy.
				addProperty<bool>("IsEnabled", null, null, null, null, null, null);
			}
			if (ct.hasDisable)
			{
				addAction("DisableTrackingFramingMode", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await ct.DisableTrackingFramingMode();
					onConsole?.Invoke($"Response DisableTrackingFramingMode >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (ct.hasEnable)
			{
				addAction("EnableTrackingFramingMode", null, new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					Response<SOLNOTECAction> response = await ct.EnableTrackingFramingMode();
					onConsole?.Invoke($"Response EnableTrackingFramingMode >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			// Only the two setter actions here pass the second-argument logger; Enable and Disable
			// pass null, as in the other capabilities.
			if (ct.hasSetModes)
			{
				addAction("SetTrackingFramingModes", r => onConsole?.Invoke($"Response SetTrackingFramingModes >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					// Modes arrive as a JSON string in the "modes" entry and are deserialized with
					// Newtonsoft into a dictionary of SOLNOTECCameraTrackingFramingMode. Malformed
					// JSON throws inside the delegate and faults the task. A JSON literal null
					// yields a null dictionary, which is passed on as is.
					Response<SOLNOTECAction> response = await ct.SetTrackingFramingModes(JsonConvert.DeserializeObject<Dictionary<string, SOLNOTECCameraTrackingFramingMode>>(r["modes"].StringValue));
					onConsole?.Invoke($"Response SetTrackingFramingModes >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
			if (ct.hasSetProfile)
			{
				addAction("SetTrackingFramingProfile", r => onConsole?.Invoke($"Response SetTrackingFramingProfile >> {JsonConvert.SerializeObject(r)}"), new Func<IDictionary<string, DriverEntityValue>, Task<Response<SOLNOTECAction>>>(async delegate (IDictionary<string, DriverEntityValue> r)
				{
					// The profile is taken as a plain string from the "profile" entry. It is not
					// checked here against supportedProfiles.
					Response<SOLNOTECAction> response = await ct.SetTrackingFramingProfile(r["profile"].StringValue);
					onConsole?.Invoke($"Response SetTrackingFramingProfile >> {JsonConvert.SerializeObject(response)}");
					return response;
				}), alwaysEnabled: false);
			}
		}
		/// <summary>
		/// Publishes the tracking state. ActiveProfile, AllModes and IsEnabled are each published
		/// only when their read flag is set, and AllModes is sent as the whole dictionary each
		/// time.
		/// </summary>
		private void UpdateEntities(SOLNOTECCameraTrackingFraming ct)
		{
			onConsole?.Invoke("-------Set State " + Name + " >> SOLNOTECCameraTrackingFraming");
			if (ct.hasActiveProfile)
			{
				onPublishValue<string>("ActiveProfile", ct.activeProfile);
			}
			if (ct.hasAllModes)
			{
				onPublishValue<Dictionary<string, SOLNOTECCameraTrackingFramingMode>>("AllModes", ct.allModes);
			}
			if (ct.hasIsEnabled)
			{
				onPublishValue<bool>("IsEnabled", ct.isEnabled);
			}
			if (ct.hasActiveProfile || ct.hasSetProfile)
			{
				// Republishing the supported profiles on every update, under the same
				// has-or-hasSet rule as at creation, pushes any change in supportedProfiles made
				// after the entity was created.
				onPublishValues("ActiveProfile", ct.supportedProfiles);
			}
		}
	}
}
