using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK.Extension;
using SOLNOTEC.Support;
using Crestron.DeviceDrivers.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using Crestron.DeviceDrivers.SDK.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
	/// <summary>
	/// Class to represent a device's entity as a list of key-value properties covering its capabilities
	/// </summary>
	public partial class CPLLCSDKCapabilities: IDisposable
	{
		#region Methods

		private object onHandleExecuteCommand(string sCommand, Func<object> oExecute)
		{
			// Whether the device was off or powering off before the command
			SOLNOTECDevicePower power = device.Capabilities?.devicePower;
			// This is captured before the command runs, because running it can change the power
			// state being tested.
			bool bWaiting = (power != null) && power.hasState &&
				((power.state == SOLNOTECDevicePowerState.Off) || (power.state == SOLNOTECDevicePowerState.PoweringOff));

			object cResult = oExecute();

			if (power == null || !power.hasState)
				return cResult;  // No readiness tracked

			// A failed command leaves any ready wait as it was.
			if ((cResult is DriverEntityCommandResult) && ((DriverEntityCommandResult)cResult == DriverEntityCommandResult.Failure))
				return cResult;  // Remote command failed

			// Power Off, or Toggle from an on state, ends any ready wait and drops its queued
			// reconnects. Power On or Toggle from an off or powering-off state starts the warm-up
			// wait.
			if ((sCommand == "Power Off") || ((sCommand == "Toggle") && !bWaiting))
			{
				// Commanded off - cancel any ready wait
				disconnectForReady(false);
			}
			else if (bWaiting)
			{
				// Device was off - a fresh warm-up period begins with this command
				if ((sCommand == "Power On") || (sCommand == "Toggle"))
					startReadyWait(power.readyTimeAfterPowerOn);
			}

			return cResult;
		}

		private void startReadyWait(long lDuration)
		{
			onConsole?.Invoke(string.Format("{0}{1}.startReadyWait({2})", "CPLLCSDKCapabilities", Name, lDuration));
			if (lDuration <= 0)
				return;

			int iGeneration;
			lock (dsl)
			{
				if (dso || dsn)
					return;  // Not applicable
				// Each new wait takes a new generation, and dsn marks it as pending. A second wait
				// is not started while one is pending, nor once torn down.
				iGeneration = ++dsp;
				dsn = true;
				// The wait is capped at 600000 whatever the device reports. The callback carries
				// the generation it was started with, so a timer left over from an earlier wait
				// finds a newer dsp and does nothing.
				dsq = new SOLNOTECTimer(new SOLNOTECTimer.onElapsed(delegate { onReadyTimeout(iGeneration); }), (double)Math.Min(lDuration, 600000), false, true);
			}
		}

		private void onReadyTimeout(int iGeneration)
		{
			SOLNOTECTimer cTimer;
			lock (dsl)
			{
				if ((iGeneration != dsp) || !dsn)
					return;  // Wait ended by completion, cancellation, or teardown
				cTimer = dsq;
				dsq = null;
			}
			cTimer?.Dispose();

			// Entries are taken one at a time under the lock and run outside it, so a reconnect
			// can queue or cancel without deadlocking. The generation is checked again on every
			// pass, so a cancellation during the drain stops the remaining reconnects. dsn is
			// cleared only once the list is empty, so connects arriving during the drain are still
			// queued and run.
			while (true)
			{
				KeyValuePair<string, Action> cEntry;
				lock (dsl)
				{
					if ((iGeneration != dsp) || !dsn)
						break;
					if (dsm.Count == 0)
					{
						dsn = false;
						break;
					}
					cEntry = dsm[0];
					dsm.RemoveAt(0);
				}
				try
				{
					onConsole?.Invoke("CPLLCSDKCapabilities." + Name + ".onReadyTimeout() - reconnecting " + cEntry.Key);
					// The entry is already dequeued, so if the connection is down it is dropped,
					// not retried.
					if (isLicensedAndAvailable())                            // Outside the lock
						cEntry.Value();
				}
				catch (Exception cException)
				{
					onException?.Invoke("CPLLCSDKCapabilities." + Name + ".onReadyTimeout() - reconnecting " + cEntry.Key, cException);
				}
			}
		}

		private void disconnectForReady(bool bClass)
		{
			SOLNOTECTimer cTimer;
			int iPending;
			lock (dsl)
			{
				if (bClass)
					dso = true;				// Torn down

				// Bumping the generation makes a timeout that has already fired stop at its next
				// check.
				dsp++;					// Revoke any timeout callback in progress
				dsn = false;			// Nothing is waiting now
				iPending = dsm.Count;
				dsm.Clear();
				cTimer = dsq;
				dsq = null;
			}
			cTimer?.Dispose();

			onConsole?.Invoke(string.Format("{0}{1}.disconnectForReady({2}) - {3} children pending", "CPLLCSDKCapabilities", Name, bClass, iPending));
		}

		private bool queueReconnecting(string sKey, Action cConnect)
		{
			int iCount;
			lock (dsl)
			{
				if (!dsn)
					return false;							// Not waiting - connect normally

				if (dsm.Count >= 50)						// List sanity limit, arbitrary
					return false;							// Full - connect normally
				dsm.Add(new KeyValuePair<string, Action>(sKey, cConnect));
				iCount = dsm.Count;
			}
			onConsole?.Invoke(string.Format("{0}{1}.queueReconnecting({2}) - {3} children pending", "CPLLCSDKCapabilities", Name, sKey, iCount));
			return true;
		}

		private bool onPublishValue<T>(string sKey, T cValue)
		{
			if (!hasProperty(sKey))
				return false;

			ICPLLCProperty cProperty;
			if (!owner.Properties.TryGetValue(sKey, out cProperty))
				return false;

			SOLNOTECProperty<T> cTypedProperty = cProperty as SOLNOTECProperty<T>;
			if (cTypedProperty == null)
			{
				onException?.Invoke("CPLLCSDKCapabilities." + Name + ".onPublishValue - " + sKey, new InvalidCastException(sKey + " is not " + typeof(T).Name + "."));
				return false;
			}

			// The value is assigned only when its content changed. An unchanged value still counts
			// as published.
			if (onPublishProperties(sKey, cValue))
				cTypedProperty.Value = cValue;

			return true;
		}

		private void onPublishRange(string sKey, SOLNOTECRange cRange)
		{
			// hasType is tested first, so no signature is recorded for a type that is not
			// published.
			if (!hasType(sKey) || !onPublishProperties(typeSignature(sKey), cRange))
				return;

			SOLNOTECProperty<DriverEntityValueRange> cProperty = owner.Types[sKey] as SOLNOTECProperty<DriverEntityValueRange>;
			if (cProperty != null)
				cProperty.Value = SOLNOTECEntityConvert.toRange(cRange);
		}

		private void onPublishRelativeRange(string sKey, SOLNOTECRange cRange)
		{
			if (!hasType(sKey) || !onPublishProperties(typeSignature(sKey), cRange))
				return;

			// With a null range or a step of zero or less, no increment is published.
			double? fIncrement = (cRange != null && cRange.step > 0) ? cRange.step : (double?)null;
			SOLNOTECProperty<DriverEntityValueRelativeRange> cProperty = owner.Types[sKey] as SOLNOTECProperty<DriverEntityValueRelativeRange>;
			if (cProperty != null)
				cProperty.Value = new DriverEntityValueRelativeRange(fIncrement);
		}

		private void onPublishValues(string sKey, List<string> xValues)
		{
			if (!hasType(sKey) || !onPublishProperties(typeSignature(sKey), xValues))
				return;

			List<DriverEntityAvailableValue> xAvailable = new List<DriverEntityAvailableValue>();
			// A null list publishes an empty list.
			foreach (string sValue in xValues ?? new List<string>())
			{
				xAvailable.Add(CPLLCIO.CreateAvailableValue(sValue, sValue));
			}

			SOLNOTECProperty<IEnumerable<DriverEntityAvailableValue>> cProperty = owner.Types[sKey] as SOLNOTECProperty<IEnumerable<DriverEntityAvailableValue>>;
			if (cProperty != null)
				cProperty.Value = xAvailable;
		}

		private bool onPublishProperties(string sKey, object xValue)
		{
			string sValue = onValueSignature(xValue);

			lock (dse)
			{
				string sLast;
				// The first value for a key is always published. Value and device-list updates
				// share one signature per key; a type's is kept under typeSignature.
				if (dse.TryGetValue(sKey, out sLast) && sLast == sValue)
					return false;

				dse[sKey] = sValue;
				return true;
			}
		}

		// Computes a stable, content-based signature of a published value, so successive updates with
		// identical content on different but equivalent object instances are recognized as unchanged
		private static string onValueSignature(object xValue)
		{
			StringBuilder cBuilder = new StringBuilder();
			onAppendValue(xValue, cBuilder, 0);
			return cBuilder.ToString();
		}

		private static void onAppendValue(object xValue, StringBuilder cBuilder, int iDepth)
		{
			// Nesting is cut off below depth 10 with '~', so cyclic values terminate. Differences
			// deeper than that are not seen.
			if (iDepth > 10)
			{
				cBuilder.Append('~');
				return;
			}

			if (xValue == null)
			{
				cBuilder.Append("#");
				return;
			}

			Type xType = xValue.GetType();

			if (xValue is string || xType.IsPrimitive || xType.IsEnum || xValue is decimal)
			{
				// The invariant culture keeps signatures independent of locale. For example, 1.5
				// gives "1.5|" and a list of "a" and "b" gives "[a|b|]".
				cBuilder.Append(Convert.ToString(xValue, CultureInfo.InvariantCulture)).Append('|');
				return;
			}

			if (xValue is SOLNOTECRange)
			{
				cBuilder.Append(((SOLNOTECRange)xValue).ToString()).Append('|');
				return;
			}

			if (xValue is SOLNOTECBaseDevice)
			{
				// Devices compare by ID only.
				cBuilder.Append(((SOLNOTECBaseDevice)xValue).ID).Append('|');
				return;
			}

			if (xValue is IDictionary)
			{
				cBuilder.Append('{');
				// Entries are written in enumeration order, so equal dictionaries enumerated
				// differently give different signatures.
				foreach (DictionaryEntry cEntry in (IDictionary)xValue)
				{
					cBuilder.Append(cEntry.Key).Append(':');
					onAppendValue(cEntry.Value, cBuilder, iDepth + 1);
				}
				cBuilder.Append('}');
				return;
			}

			IEnumerable xEnumerable = xValue as IEnumerable;
			if (xEnumerable != null)
			{
				cBuilder.Append('[');
				foreach (object xItem in xEnumerable)
				{
					onAppendValue(xItem, cBuilder, iDepth + 1);
				}
				cBuilder.Append(']');
				return;
			}

			// Other structured values - compared by their public instance property values
			cBuilder.Append('(');
			foreach (PropertyInfo cProperty in onReflectiveProperties(xType))
			{
				onAppendValue(cProperty.GetValue(xValue, null), cBuilder, iDepth + 1);
			}
			cBuilder.Append(')');
		}

		/// <summary>
		/// The cache is static and shared by all instances, hence the lock.
		/// </summary>
		private static PropertyInfo[] onReflectiveProperties(Type xType)
		{
			// Cached per type
			lock (dsr)
			{
				PropertyInfo[] cCached;
				if (dsr.TryGetValue(xType, out cCached))
					return cCached;

				cCached = xType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
					.Where(o => o.CanRead && o.GetIndexParameters().Length == 0)
					.ToArray();

				dsr[xType] = cCached;
				return cCached;
			}
		}

		/// <summary>
		/// For example, a parent with ControllerId "P1" and a device with ID "7" give "P1.7".
		/// </summary>
		private string getDeviceID(SOLNOTECBaseDevice cDevice)
		{
			// Controller ID of a device child: the parent's controller ID and the device's ID
			return ((BaseDriverEntity)owner.Entity).ControllerId + "." + cDevice.ID;
		}

		private void onPublishDeviceChildren(string sKey, List<SOLNOTECBaseDevice> xDevices)
		{
			onConsole?.Invoke("CPLLCSDKCapabilities." + Name + ".onPublishDeviceChildren(" + sKey);

			if (!registerProperty(sKey))
				return;

			// Published as a list of the children's controller IDs
			owner.Properties[sKey] = new SOLNOTECPropertyList<string>(
				owner,
				sKey,
				null,
				DriverEntityValueType.List);

			// No device IDs recorded for this property yet
			lock (_childrenLock)
			{
				// Resets the device IDs recorded for this key.
				dsf[sKey] = new List<string>();
			}
		}

		private void onUpdateDeviceChildren(string sKey, List<SOLNOTECBaseDevice> xDevices)
		{
			// The backoff check runs before the signature is recorded, so an update skipped here
			// does not mark that list as already published.
			if (!hasProperty(sKey) || !onDeviceListCount(sKey) || !onPublishProperties(sKey, xDevices))
				return;

			onConsole?.Invoke(string.Format("{0}.{1}.onUpdateDeviceChildren({2}) - {3} devices", "CPLLCSDKCapabilities", Name, sKey, xDevices?.Count ?? 0));

			// Establish the complete, current list of device children reflected by this capability
			onUpdatingDeviceChildren(sKey, xDevices);

			ICPLLCProperty cProperty;
			if (!owner.Properties.TryGetValue(sKey, out cProperty))
				return;

			SOLNOTECPropertyList<string> cTypedProperty = cProperty as SOLNOTECPropertyList<string>;
			if (cTypedProperty == null)
				return;

			List<string> xIDs;
			lock (_childrenLock)
			{
				// Controller IDs of this capability's devices that are currently published as children
				List<string> xChildIDs;
				if (!dsf.TryGetValue(sKey, out xChildIDs))
					xChildIDs = new List<string>();

				// Only IDs that still have a recorded child are listed, so dropped or unpublished
				// children are left out.
				xIDs = xChildIDs.Where(sID => _children.ContainsKey(sID))
					.Select(sID => ((BaseDriverEntity)_children[sID]).ControllerId).ToList();
			}

			cTypedProperty.Value = xIDs;
		}

		private bool onDeviceListCount(string sKey)
		{
			lock (_childrenLock)
			{
				int[] cCounts;
				// cCounts[0] counts consecutive failed attempts, capped at 6. cCounts[1] is the
				// number of updates still to be skipped.
				if (!dsk.TryGetValue(sKey, out cCounts) || cCounts[1] <= 0)
					return true;		// No backoff pending

				cCounts[1]--;		// Skipped during backoff
				return false;
			}
		}

		private void onUpdatingDeviceChildren(string sKey, List<SOLNOTECBaseDevice> xDevices)
		{
			onConsole?.Invoke("CPLLCSDKCapabilities." + Name + ".onUpdatingDeviceChildren(" + sKey);

			int iConnectCount = 0;		// Updates skipped before the next attempt
			bool bCompleted = onApplyDeviceListUpdate(sKey, xDevices);

			lock (_childrenLock)
			{
				if (bCompleted)
				{
					// Backoff ends with a successful update
					dsk.Remove(sKey);
				}
				else if (!dsj)
				{
					int[] cCounts;
					if (!dsk.TryGetValue(sKey, out cCounts))
						dsk[sKey] = cCounts = new int[2];
					if (cCounts[0] < 6)
						cCounts[0]++;				// Doubles per failed attempt, capped
					// The skip count is 2^failures - 1: failures 1, 2, 3 … 6 give 1, 3, 7 … 63
					// updates skipped before the next attempt.
					cCounts[1] = Math.Min((1 << cCounts[0]) - 1, 63);
					iConnectCount = cCounts[1];
				}
			}

			if (bCompleted)
				return;

			// Try again a bit later
			onDeviceUpdateRetry(sKey);

			onConsole?.Invoke(string.Format("{0}.{1}.onUpdatingDeviceChildren({2}) - poll-limiting {3} children per connect", "CPLLCSDKCapabilities", Name, sKey, iConnectCount));
		}

		private bool onApplyDeviceListUpdate(string sKey, List<SOLNOTECBaseDevice> xDevices)
		{
			onConsole?.Invoke(string.Format("{0}.{1}.onApplyDeviceListUpdate({2}) - {3} devices", "CPLLCSDKCapabilities", Name, sKey, xDevices?.Count ?? 0));

			List<ConfigurableDriverEntity> xPublishable = new List<ConfigurableDriverEntity>();
			List<string> xRemovedIDs = new List<string>();							// Controller IDs to unpublish
			List<CPLLCSDKDeviceChild> xPublished = new List<CPLLCSDKDeviceChild>();	// Linked once published
			List<CPLLCSDKDeviceChild> xRemoved = new List<CPLLCSDKDeviceChild>();		// Devices no longer listed
			List<CPLLCSDKDeviceChild> xDiscarded = new List<CPLLCSDKDeviceChild>();	// Constructed but not used
			try
			{
				// A null list counts as empty. Null devices and null IDs are ignored.
				xDevices = (xDevices ?? new List<SOLNOTECBaseDevice>()).Where(cDevice => cDevice != null && cDevice.ID != null).ToList();

				List<SOLNOTECBaseDevice> xNewDevices;
				lock (_childrenLock)
				{
					if (dsj)
						return false;

					// Devices not yet published as children, one per ID
					xNewDevices = xDevices.Where(cDevice => !_children.ContainsKey(cDevice.ID))
						.GroupBy(cDevice => cDevice.ID).Select(oGroup => oGroup.First()).ToList();
				}

				// Children are constructed outside the lock
				List<CPLLCSDKDeviceChild> xNewChildren = new List<CPLLCSDKDeviceChild>();
				foreach (SOLNOTECBaseDevice cDevice in xNewDevices)
				{
					CPLLCSDKDeviceChild cNewChild = onConstructDeviceChild(cDevice);
					if (cNewChild != null)
						xNewChildren.Add(cNewChild);
				}

				bool bDisposed;
				lock (_childrenLock)
				{
					// Teardown can happen while children are being built. Children built in that
					// time are removed without being published.
					bDisposed = dsj;
					if (bDisposed)
					{
						xDiscarded.AddRange(xNewChildren);
					}
					else
					{
						// Device IDs listed by this capability
						dsf[sKey] = xDevices.Select(cDevice => cDevice.ID).Distinct().ToList();

						foreach (CPLLCSDKDeviceChild cChild in xNewChildren)
						{
							// Published by another update in the meantime
							if (_children.ContainsKey(cChild.Child.ID))
							{
								xDiscarded.Add(cChild);
								continue;
							}

							_children[cChild.Child.ID] = cChild;
							xPublished.Add(cChild);

							// Compose the entity for publishing
							xPublishable.Add(new ConfigurableDriverEntity(((BaseDriverEntity)cChild).ControllerId, cChild, NoConfigurationController.Instance));
						}

						// Children whose devices are no longer listed by any capability
						HashSet<string> xActiveIDs = new HashSet<string>(dsf.Values.SelectMany(o => o));
						foreach (string sID in _children.Keys.Where(o => !xActiveIDs.Contains(o)).ToList())
						{
							xRemovedIDs.Add(((BaseDriverEntity)_children[sID]).ControllerId);
							xRemoved.Add(_children[sID]);
							_children.Remove(sID);
						}

						// Removals left over from a failed update, unless published again now
						HashSet<string> xNewIDs = new HashSet<string>(xPublished.Select(oChild => ((BaseDriverEntity)oChild).ControllerId));
						// Controller IDs left in dsh by an earlier failed update are removed now,
						// except those published again in this update.
						xRemovedIDs.AddRange(dsh.Where(o => !xNewIDs.Contains(o)).ToList());
						dsh.Clear();
					}
				}

				foreach (CPLLCSDKDeviceChild cChild in xDiscarded)
				{
					cChild.Remove(false);
				}

				if (bDisposed)
					return false;

				foreach (CPLLCSDKDeviceChild cChild in xRemoved)
				{
					cChild.Remove(true);
				}
			}
			catch (Exception cException)
			{
				onException?.Invoke("CPLLCSDKCapabilities." + Name + ".onUpdateDeviceChildren - " + sKey, cException);
				// Newly recorded children are rolled back and the pending removals are kept in
				// dsh. Returning false starts the backoff.
				onRemoveDeviceChildren(xPublished, xRemovedIDs);
				return false;		// Retry of update callback later
			}

			try
			{
				if (xPublishable.Count > 0 || xRemovedIDs.Count > 0)
					onPublishChildren(xPublishable, xRemovedIDs);
			}
			catch (Exception cException)
			{
				onException?.Invoke("CPLLCSDKCapabilities." + Name + ".onUpdateDeviceChildren - " + sKey + " (publish)", cException);
				onRemoveDeviceChildren(xPublished, xRemovedIDs);
				return false;		// Retry of update callback later
			}

			// Published children are linked outside the lock
			foreach (CPLLCSDKDeviceChild cChild in xPublished)
			{
				// Children are linked only after the publish has succeeded.
				cChild.Link();
			}

			return true;
		}

		/// <summary>
		/// Drops device children whose publishing failed and keeps the controller IDs still to be removed
		/// </summary>
		/// <param name="xToRemove"> - children to drop</param>
		/// <param name="xDevices"> - controller IDs to remove with a later update</param>
		private void onRemoveDeviceChildren(List<CPLLCSDKDeviceChild> xToRemove, List<string> xDevices)
		{
			onConsole?.Invoke(string.Format("{0}.{1}.onRemoveDeviceChildren() - xPublished:{2}, xToRemove:{3}", "CPLLCSDKCapabilities", Name, xToRemove.Count, xDevices.Count));
			try
			{
				lock (_childrenLock)
				{
					// Remove the children only if they are still the ones recorded
					foreach (CPLLCSDKDeviceChild cChild in xToRemove)
					{
						CPLLCSDKDeviceChild _;
						// The children are compared by reference, so a child that a later update
						// has put in place under the same ID is not removed.
						if (_children.TryGetValue(cChild.Child.ID, out _) && _ == cChild)
						{
							_children.Remove(cChild.Child.ID);
						}

					}

					// Controller IDs left to remove with a later update
					if (!dsj)
					{
						// Controller IDs already pending are not added twice.
						dsh.AddRange(xDevices.Where(oDevice => !dsh.Contains(oDevice)).ToList());
					}
				}

				foreach (CPLLCSDKDeviceChild cChild in xToRemove)
				{
					cChild.Remove(false);
				}
			}
			catch (Exception cException)
			{
				onException?.Invoke("CPLLCSDKCapabilities." + Name + ".onRemoveDeviceChildren()", cException);
			}
		}

		private CPLLCSDKDeviceChild onConstructDeviceChild(SOLNOTECBaseDevice cDevice)
		{
			onConsole?.Invoke("CPLLCSDKCapabilities." + Name + ".onConstructDeviceChild(" + cDevice.ID);

			CPLLCSDKExtensionBase cEntity = owner.Entity as CPLLCSDKExtensionBase;
			if (cEntity == null)
			{
				onException?.Invoke("CPLLCSDKCapabilities." + Name + ".onConstructDeviceChild(" + cDevice.ID, new InvalidOperationException("The SDK extension entity this device entity was created from is not available."));
				return null;
			}

			return new CPLLCSDKDeviceChild(cEntity, cDevice, getDeviceID(cDevice)) { onConsole = dsa, onChildException = onException };
		}

		private void onPublishChildren(List<ConfigurableDriverEntity> oPublishable, List<string> xRemove)
		{
			onConsole?.Invoke(string.Format("{0}.{1}.onPublishChildren() - oPublishable:{2}, xRemove:{3}", "CPLLCSDKCapabilities", Name, oPublishable.Count, xRemove.Count));

			// Published through the parent extension
			(owner.Entity as CPLLCSDKExtensionBase)?.publishChildren(oPublishable, xRemove);
		}

		/// <summary>
		/// Maps controller IDs to device IDs. IDs without a matching child pass through unchanged.
		/// </summary>
		private List<string> onPublishDeviceIDs(List<string> xIDs)
		{
			List<string> xPublished = new List<string>();
			List<CPLLCSDKDeviceChild> xChildren = getDeviceChildren();
			foreach (string sID in xIDs ?? new List<string>())
			{
				CPLLCSDKDeviceChild cChild = xChildren.FirstOrDefault(oChild => ((BaseDriverEntity)oChild).ControllerId == sID);
				xPublished.Add(cChild != null ? cChild.Child.ID : sID);
			}

			return xPublished;
		}

		private List<string> onPublishControllerIDs(List<string> xIDs)
		{
			List<string> xPublished = new List<string>();
			lock (_childrenLock)
			{
				foreach (string sID in xIDs ?? new List<string>())
				{
                    // _children is keyed by device ID. Null or unknown IDs pass through unchanged.
                    xPublished.Add((sID != null && _children.TryGetValue(sID, out CPLLCSDKDeviceChild cChild)) ? ((BaseDriverEntity)cChild).ControllerId : sID);

                }
			}

			return xPublished;
		}

		private void oPublishPowerMeter(SOLNOTECPowerMeter cPowerMeter)
		{
			onConsole?.Invoke(string.Format("{0}.{1}.onPublishPowerMeter() - hasVoltage:{2}, hasAmperage:{3}, hasPower:{4}, hasEnergy:{5}, hasFrequency:{6}, canResetEnergy:{7}",
				"CPLLCSDKCapabilities", Name, cPowerMeter.hasVoltage, cPowerMeter.hasAmperage, cPowerMeter.hasPower, cPowerMeter.hasEnergy, cPowerMeter.hasFrequency, cPowerMeter.canResetEnergy));

			if (cPowerMeter.hasVoltage)
				this.addProperty<double>("IoVoltage", null, null, null, "IO Voltage", null, null);
	
			if(cPowerMeter.hasAmperage)
				this.addProperty<double>("IoAmperage", null, null, null, "IO Amperage", null, null);

			if (cPowerMeter.hasPower)
				this.addProperty<double>("IoPower", null, null, null, "IO Power", null, null);

			if (cPowerMeter.hasEnergy)
				this.addProperty<double>("IoEnergy", null, null, null, "IO Energy", null, null);

			if (cPowerMeter.hasFrequency)
				this.addProperty<double>("IoFrequency", null, null, null, "IO Frequency", null, null);
	
			// Reset is offered only when the meter is present and can reset energy.
			if(cPowerMeter.isPresent && cPowerMeter.canResetEnergy)
				this.addAction("ResetEnergy", null, oValues => { new fz { ecd = this, ece = cPowerMeter }.ecf(oValues); return null; }, false) ;
		}

		/// <summary>
		/// Publishes the current reading for each quantity the meter has. Readings that have not
		/// changed are not republished.
		/// </summary>
		private void oUnpublishPowerMeter(SOLNOTECPowerMeter cPowerMeter)
		{
			onConsole?.Invoke("CPLLCSDKCapabilities." + Name + ".oUnpublishPowerMeter()");
			if (cPowerMeter.hasVoltage)
				this.onPublishValue<double>("IoVoltage", cPowerMeter.voltage);

			if (cPowerMeter.hasAmperage)
				this.onPublishValue<double>("IoAmperage", cPowerMeter.amperage);

			if (cPowerMeter.hasPower)
				this.onPublishValue<double>("IoPower", cPowerMeter.power);

			if (cPowerMeter.hasEnergy)
				this.onPublishValue<double>("IoEnergy", cPowerMeter.energy);

			if (cPowerMeter.hasFrequency)
				this.onPublishValue<double>("IoFrequency", cPowerMeter.frequency);
		}
		#endregion
	}
}
