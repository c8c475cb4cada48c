/*
 * Turns host command calls into calls on capability objects. Each nested handler class holds the
 * capability it serves, and sometimes the owning CPLLCSDKCapabilities, and its methods take the
 * host's parameter dictionary and return object. A handler returns null once it has acted and
 * DriverEntityCommandResult.Failure when the callback it needs is unset. Enable and disable
 * handlers differ: with no callback, they write the capability's flag themselves and then pass
 * that same capability to an owner method. The gb class sits in front of a stored delegate. After
 * logging and a license and availability check, it routes a call elsewhere, queues it while
 * reconnecting, or passes it through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Crestron.DeviceDrivers.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK.EntityModel;
using SOLNOTEC.BaseClass;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// This adds the SOLNOTEC entity model capabilities to the device driver framework
    /// </summary>
    public partial class CPLLCSDKCapabilities : IDisposable
    {
        private sealed partial class et
        {
            /// <summary>
            /// Checks this.duo.onJogDown before calling it. When it is unset, the method returns
            /// Failure and does nothing else; when it is set, it runs the callback and returns
            /// null. The parameters dictionary is never read, so extra or missing keys make no
            /// difference. An exception thrown by the callback is not caught here and reaches the
            /// caller.
            /// </summary>
            internal object dus(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.duo.onJogDown == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.duo.onJogDown();
                return null;
            }

            /// <summary>
            /// Same check-then-run shape as dus, for onJogOpen. Null tells the host only that a
            /// callback existed and ran, not what the device did afterwards.
            /// </summary>
            internal object dut(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.duo.onJogOpen == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.duo.onJogOpen();
                return null;
            }

            /// <summary>
            /// Runs onJogUp. A jog-up with no callback registered fails instead of being silently
            /// ignored.
            /// </summary>
            internal object duu(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.duo.onJogUp == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.duo.onJogUp();
                return null;
            }

            /// <summary>
            /// Uses onOpen of the same duo object that the jog handlers read, so all of et's
            /// commands act on that one capability instance.
            /// </summary>
            internal object duv(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.duo.onOpen == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.duo.onOpen();
                return null;
            }

            /// <summary>
            /// Stop follows the same rule: with no onStop callback, the result is Failure, and no
            /// other path stops movement from here.
            /// </summary>
            internal object duy(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.duo.onStop == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.duo.onStop();
                return null;
            }

            /// <summary>
            /// Tilt commands have callbacks separate from the jog ones, so a duo with onJogDown set
            /// but onTiltDown unset still fails here.
            /// </summary>
            internal object duz(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.duo.onTiltDown == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.duo.onTiltDown();
                return null;
            }

            /// <summary>
            /// Counterpart of duz for onTiltUp. The two tilt directions are checked independently
            /// of each other.
            /// </summary>
            internal object dva(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.duo.onTiltUp == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.duo.onTiltUp();
                return null;
            }
        }

        /// <summary>
        /// Serves image configuration commands: dvb is the capability acted on, and dvc is the
        /// owner asked to reload the image capability model after a flag is changed locally.
        /// </summary>
        private sealed class eu
        {
            public BaseClass.EntityModel.SOLNOTECImageConfiguration dvb;

            public CPLLCSDKCapabilities dvc;

            /// <summary>
            /// With onDisableAutoWhiteBalance set, only the callback runs, and
            /// isAutoWhiteBalanceEnabled is left for that callback to handle. Without it, the flag
            /// is cleared first and then LoadDriverEntityModelForImageCapabilities is called. The
            /// reload therefore receives an object that already holds false; swapping the two steps
            /// would hand it the old value. Both paths return null, so this command never reports
            /// Failure.
            /// </summary>
            internal object dvd(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dvb.onDisableAutoWhiteBalance != null)
                {
                    this.dvb.onDisableAutoWhiteBalance();
                    return null;
                }

                this.dvb.isAutoWhiteBalanceEnabled = false;
                this.dvc.LoadDriverEntityModelForImageCapabilities(this.dvb);
                return null;
            }

            /// <summary>
            /// Mirror of dvd, setting the flag to true on the fallback path. Example: callback
            /// unset and flag false gives flag true, then the image model is reloaded with dvb and
            /// null is returned.
            /// </summary>
            internal object dve(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dvb.onEnableAutoWhiteBalance != null)
                {
                    this.dvb.onEnableAutoWhiteBalance();
                    return null;
                }

                this.dvb.isAutoWhiteBalanceEnabled = true;
                this.dvc.LoadDriverEntityModelForImageCapabilities(this.dvb);
                return null;
            }

            /// <summary>
            /// Unlike the enable and disable pair, triggering white balance has no local fallback
            /// and fails when onTriggerWhiteBalance is unset.
            /// </summary>
            internal object dwq(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dvb.onTriggerWhiteBalance == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dvb.onTriggerWhiteBalance();
                return null;
            }
        }

        /// <summary>
        /// Panel lock commands for dwr. Both directions require their own callback and have no flag
        /// fallback.
        /// </summary>
        private sealed class ev
        {
            public BaseClass.EntityModel.SOLNOTECControlPanel dwr;

            internal object dws(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dwr.onDisablePanelLock == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dwr.onDisablePanelLock();
                return null;
            }

            internal object dwt(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dwr.onEnablePanelLock == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dwr.onEnablePanelLock();
                return null;
            }
        }

        /// <summary>
        /// Holds a value range, a string and an eo together. Nothing in this class reads or checks
        /// them.
        /// </summary>
        private sealed class ew
        {
            public DriverEntityValueRange dwu;

            public string dwv;

            public eo dww;
        }

        /// <summary>
        /// Holds only the numeric keypad capability dwz and has no methods of its own.
        /// </summary>
        private sealed class ey
        {
            public BaseClass.EntityModel.SOLNOTECNumericKeypad dwz;
        }

        private sealed class ez
        {
            public BaseClass.EntityModel.SOLNOTECShadeLimitAutomaticAdjustment dxj;

            /// <summary>
            /// Finding limits is delegated entirely to onFindLimits; without it the command fails
            /// and nothing is changed.
            /// </summary>
            internal object dxk(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dxj.onFindLimits == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dxj.onFindLimits();
                return null;
            }
        }

        /// <summary>
        /// Holds two name sets, an er and a predicate. Its two methods answer whether a given name
        /// passes a set-based filter.
        /// </summary>
        private sealed class fa
        {
            public HashSet<string> dxl;

            public HashSet<string> dxm;

            public er dxn;

            public Func<string, bool> dxo;

            /// <summary>
            /// True when name is absent from dxl, so it keeps names not in that set. Example: dxl =
            /// {"a","b"} gives dxp("a") false and dxp("c") true. dxl must be assigned before the
            /// call, or the Contains call throws NullReferenceException.
            /// </summary>
            internal bool dxp(string name)
            {
                return !this.dxl.Contains(name);
            }

            /// <summary>
            /// True only when name is in neither dxn.due nor dxm. The &amp;&amp; stops early, so
            /// dxm is not consulted once dxn.due already contains the name. Example: due = {"x"}
            /// and dxm = {"y"} give "x" false, "y" false and "z" true.
            /// </summary>
            internal bool dxq(string name)
            {
                return !this.dxn.due.Contains(name) && !this.dxm.Contains(name);
            }
        }

        /// <summary>
        /// Pairs the owner dxr with a power bank container; it has no methods.
        /// </summary>
        private sealed class fb
        {
            public CPLLCSDKCapabilities dxr;

            public BaseClass.EntityModel.SOLNOTECPowerBankContainer dxs;
        }

        /// <summary>
        /// Pairs a device name capability with the owner dxv; it has no methods.
        /// </summary>
        private sealed class fc
        {
            public BaseClass.EntityModel.SOLNOTECDeviceName dxu;

            public CPLLCSDKCapabilities dxv;
        }

        private sealed class fd
        {
            public BaseClass.EntityModel.SOLNOTECCustomCommand dxx;
        }

        private sealed class fe
        {
            public BaseClass.EntityModel.SOLNOTECSceneController dxz;

            /// <summary>
            /// Scene cycling start and stop each need their own callback, so setting onStartCycling
            /// alone still leaves dyd returning Failure.
            /// </summary>
            internal object dyc(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dxz.onStartCycling == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dxz.onStartCycling();
                return null;
            }

            internal object dyd(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dxz.onStopCycling == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dxz.onStopCycling();
                return null;
            }
        }

        /// <summary>
        /// Pairs a string set with a predicate over name-to-fu pairs; nothing in this class ties
        /// the two together.
        /// </summary>
        private sealed class ff
        {
            public HashSet<string> dye;

            public Func<KeyValuePair<string, fu>, bool> dyf;
        }

        private sealed class fg
        {
            public BaseClass.EntityModel.SOLNOTECLightDimmerConfiguration dyh;

            public CPLLCSDKCapabilities dyi;
        }

        private sealed class fh
        {
            public BaseClass.EntityModel.SOLNOTECShadeLimitJog dym;

            /// <summary>
            /// Close and open for the limit jog capability dym. Each fails when its own callback is
            /// missing, with no fallback.
            /// </summary>
            internal object dyn(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dym.onClose == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dym.onClose();
                return null;
            }

            internal object dyo(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dym.onOpen == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dym.onOpen();
                return null;
            }
        }

        private sealed class fi
        {
            public string dyp;

            /// <summary>
            /// Casts child to BaseDriverEntity and compares its ControllerId with dyp using string
            /// equality, which is ordinal and case-sensitive: "A1" matches "A1" but not "a1". Two
            /// null ids count as equal. A null child passes the cast and then throws on the
            /// property access.
            /// </summary>
            internal bool dyq(CPLLCSDKDeviceChild child)
            {
                return ((BaseDriverEntity)child).ControllerId == this.dyp;
            }
        }

        private sealed class fj
        {
            public BaseClass.EntityModel.SOLNOTECPowerFaults dyr;

            public CPLLCSDKCapabilities dys;
        }

        private sealed class fk
        {
            public BaseClass.EntityModel.SOLNOTECDevicePower dyy;

            public CPLLCSDKCapabilities dyz;

            /// <summary>
            /// Power off, failing when onOff is unset. dza, dzb and dze each check their own
            /// callback, so a capability with only onToggle set can toggle but cannot switch on or
            /// off.
            /// </summary>
            internal object dza(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dyy.onOff == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dyy.onOff();
                return null;
            }

            internal object dzb(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dyy.onOn == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dyy.onOn();
                return null;
            }

            internal object dze(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dyy.onToggle == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dyy.onToggle();
                return null;
            }
        }

        private sealed class fl
        {
            public BaseClass.EntityModel.SOLNOTECImageFocus dzf;

            public CPLLCSDKCapabilities dzg;

            /// <summary>
            /// Same shape as the white balance pair, but the fallback clears isAutoAdjustEnabled
            /// and then calls PollCapability on dzf instead of reloading the model. A registered
            /// onDisableAutoAdjust replaces both steps.
            /// </summary>
            internal object dzi(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dzf.onDisableAutoAdjust != null)
                {
                    this.dzf.onDisableAutoAdjust();
                    return null;
                }

                this.dzf.isAutoAdjustEnabled = false;
                this.dzg.PollCapability(this.dzf);
                return null;
            }

            /// <summary>
            /// Enable counterpart of dzi: the fallback writes true and then polls the same dzf,
            /// returning null either way.
            /// </summary>
            internal object dzj(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dzf.onEnableAutoAdjust != null)
                {
                    this.dzf.onEnableAutoAdjust();
                    return null;
                }

                this.dzf.isAutoAdjustEnabled = true;
                this.dzg.PollCapability(this.dzf);
                return null;
            }

            /// <summary>
            /// The focus trigger has no fallback and fails without onTrigger, even when the auto
            /// adjust callbacks are set.
            /// </summary>
            internal object dzo(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dzf.onTrigger == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.dzf.onTrigger();
                return null;
            }
        }

        private sealed class fm
        {
            public BaseClass.EntityModel.SOLNOTECSoftwareUpdate dzp;

            public CPLLCSDKCapabilities dzq;

            /// <summary>
            /// Without onDisableAutoUpdate, isAutoUpdateEnabled is written here and
            /// UpdateCapabilities is then called with the same dzp object. The write comes first so
            /// that call receives the changed value. This command never returns Failure.
            /// </summary>
            internal object dzr(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dzp.onDisableAutoUpdate != null)
                {
                    this.dzp.onDisableAutoUpdate();
                    return null;
                }

                this.dzp.isAutoUpdateEnabled = false;
                this.dzq.UpdateCapabilities(this.dzp);
                return null;
            }

            internal object dzs(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.dzp.onEnableAutoUpdate != null)
                {
                    this.dzp.onEnableAutoUpdate();
                    return null;
                }

                this.dzp.isAutoUpdateEnabled = true;
                this.dzq.UpdateCapabilities(this.dzp);
                return null;
            }
        }

        private sealed class fn
        {
            public BaseClass.EntityModel.SOLNOTECDeviceConfiguration dzt;
        }

        private sealed class fo
        {
            public BaseClass.EntityModel.SOLNOTECMediaStream dzw;
        }

        private sealed class fp
        {
            public BaseClass.EntityModel.SOLNOTECSecuritySystemZone eae;
        }

        private sealed class fq
        {
            public BaseClass.EntityModel.SOLNOTECDevicePowerSaving eah;

            public CPLLCSDKCapabilities eai;

            /// <summary>
            /// Sleep and wake have no local flag to fall back on, so each fails without its
            /// callback.
            /// </summary>
            internal object eak(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eah.onSleep == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eah.onSleep();
                return null;
            }

            internal object eal(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eah.onWake == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eah.onWake();
                return null;
            }
        }

        private sealed class fr
        {
            public BaseClass.EntityModel.SOLNOTECPingDeviceMonitoring eam;

            public CPLLCSDKCapabilities ean;

            /// <summary>
            /// Clearing targets needs onClearPingTargets; there is no fallback that empties
            /// anything locally.
            /// </summary>
            internal object eao(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eam.onClearPingTargets == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eam.onClearPingTargets();
                return null;
            }

            /// <summary>
            /// With no onDisable, isEnabled is cleared and SubscribeToPingDeviceMonitoringStates is
            /// called on eam. After a local change, the follow-up goes through that subscription
            /// call, not an update or poll call.
            /// </summary>
            internal object eap(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eam.onDisable != null)
                {
                    this.eam.onDisable();
                    return null;
                }

                this.eam.isEnabled = false;
                this.ean.SubscribeToPingDeviceMonitoringStates(this.eam);
                return null;
            }

            internal object eaq(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eam.onEnable != null)
                {
                    this.eam.onEnable();
                    return null;
                }

                this.eam.isEnabled = true;
                this.ean.SubscribeToPingDeviceMonitoringStates(this.eam);
                return null;
            }
        }

        private sealed class fs
        {
            public BaseClass.EntityModel.SOLNOTECShadeTiltLimitSettings eay;

            /// <summary>
            /// Each tilt limit command checks only its own callback with no fallback: clearing or
            /// setting the upper limit, and starting or stopping tilt.
            /// </summary>
            internal object eaz(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eay.onClearUpperLimit == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eay.onClearUpperLimit();
                return null;
            }

            internal object eba(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eay.onSetUpperLimit == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eay.onSetUpperLimit();
                return null;
            }

            internal object ebb(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eay.onStartTiltDown == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eay.onStartTiltDown();
                return null;
            }

            internal object ebc(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eay.onStartTiltUp == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eay.onStartTiltUp();
                return null;
            }

            /// <summary>
            /// onStopTilt is checked on its own, independent of the two start callbacks.
            /// </summary>
            internal object ebd(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eay.onStopTilt == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eay.onStopTilt();
                return null;
            }
        }

        private sealed class ft
        {
            public BaseClass.EntityModel.SOLNOTECCameraTrackingFraming ebe;

            public CPLLCSDKCapabilities ebf;

            /// <summary>
            /// Tracking and framing: the fallback writes isEnabled and then calls UpdateEntities on
            /// ebe; a registered onDisable replaces both steps.
            /// </summary>
            internal object ebg(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.ebe.onDisable != null)
                {
                    this.ebe.onDisable();
                    return null;
                }

                this.ebe.isEnabled = false;
                this.ebf.UpdateEntities(this.ebe);
                return null;
            }

            internal object ebh(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.ebe.onEnable != null)
                {
                    this.ebe.onEnable();
                    return null;
                }

                this.ebe.isEnabled = true;
                this.ebf.UpdateEntities(this.ebe);
                return null;
            }
        }

        /// <summary>
        /// Carries a pool value kind, three strings and a part value. ff's predicate receives
        /// instances of it keyed by a string.
        /// </summary>
        private sealed class fu
        {
            public BaseClass.EntityModel.SOLNOTECPoolValueKind ebk;

            public string ebl;

            public string ebm;

            public string ebn;

            public BaseClass.EntityModel.SOLNOTECPoolPartValue ebo;
        }

        private sealed class fv
        {
            public BaseClass.EntityModel.SOLNOTECReporting ebp;
        }

        private sealed class fw
        {
            public BaseClass.EntityModel.SOLNOTECSchedulingService ebr;
        }

        private sealed class fx
        {
            public BaseClass.EntityModel.SOLNOTECDeviceAutoPowerOff ebw;

            public CPLLCSDKCapabilities ebx;
        }

        private sealed class fy
        {
            public BaseClass.EntityModel.SOLNOTECDeviceIdentification eca;

            /// <summary>
            /// Identification start and stop each fail without their own callback.
            /// </summary>
            internal object ecb(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eca.onStartIdentifying == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eca.onStartIdentifying();
                return null;
            }

            internal object ecc(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.eca.onStopIdentifying == null)
                {
                    return DriverEntityCommandResult.Failure;
                }

                this.eca.onStopIdentifying();
                return null;
            }
        }

        private sealed class fz
        {
            public CPLLCSDKCapabilities ecd;

            public BaseClass.SOLNOTECPowerMeter ece;

            /// <summary>
            /// Resetting energy never returns Failure. It returns null even when there is no
            /// callback and huw() is not a SOLNOTECSensorDevice, and in that case nothing is reset.
            /// </summary>
            internal object ecf(IDictionary<string, DriverEntityValue> parameters)
            {
                // The cast uses as, so a device of another type yields null instead of throwing.
                // The callback is checked first and, when set, wins even if the device is a sensor
                // device, so setResetEnergy is not called in that case.
                var device = this.ecd.device as SOLNOTECSensorDevice;
                if (this.ece.onResetEnergy != null)
                {
                    this.ece.onResetEnergy();
                }
                else if (device != null)
                {
                    device.setResetEnergy();
                }

                return null;
            }
        }

        private sealed class ga
        {
            public BaseClass.EntityModel.SOLNOTECPlatformEthernetController ecg;
        }

        /// <summary>
        /// Fronts a single command: ecj is the owner, eck the command name used for routing, ecl
        /// the delegate that finally runs it, and ecm, when true, skips the reconnect queue.
        /// </summary>
        private sealed class gb
        {
            public CPLLCSDKCapabilities ecj;

            public string eck;

            public Func<IDictionary<string, DriverEntityValue>, object> ecl;

            public bool ecm;

            /// <summary>
            /// Checks run in this order: log, license and availability, prefix routing, reconnect
            /// queue, then ecl. Example: licensed and available, eck lacking the prefix, ecm false
            /// and queueReconnecting returning true gives null without calling ecl. The same call
            /// with ecm true calls ecl and returns its result.
            /// </summary>
            internal object ecn(string command, IDictionary<string, DriverEntityValue> parameters)
            {
                // state is built with this object as epw and the incoming parameters as epv; the
                // routed, queued and final calls below all read from it.
                var state = new gh { epw = this, epv = parameters };

                // Logged before any check, so refused calls also appear. The null-conditional call
                // skips evaluating the format arguments when onConsole is unset, so owner and
                // device are only dereferenced here when logging is on. The logged name is the
                // command argument, while routing below uses eck.
                this.ecj.onConsole?.Invoke(string.Format(
                    StringDecoder.Decode(-262383901),
                    StringDecoder.Decode(-262383995),
                    this.ecj.Name,
                    command,
                    this.ecj.owner.isLicensed,
                    this.ecj.device.isAvailable));

                // An unlicensed or unavailable driver refuses the command before routing and
                // queuing are considered.
                if (!this.ecj.isLicensedAndAvailable())
                {
                    return DriverEntityCommandResult.Failure;
                }

                // Routing tests the stored eck, not the command argument, with an ordinal,
                // case-sensitive StartsWith. Matching commands go to onHandleExecuteCommand and
                // skip both the queue and ecl.
                if (this.eck.StartsWith(StringDecoder.Decode(-262383954), StringComparison.Ordinal))
                {
                    return this.ecj.onHandleExecuteCommand(this.eck, state.epx);
                }

                // When ecm is false and queueReconnecting accepts the command, null is returned at
                // once, so the host sees success although ecl has not run yet.
                if (!this.ecm && this.ecj.queueReconnecting(this.eck, state.hvf))
                {
                    return null;
                }

                // Otherwise ecl receives the parameters exactly as passed in, and its result is
                // returned unchanged.
                return this.ecl(state.epv);
            }
        }

        private sealed class gc
        {
            public BaseClass.EntityModel.SOLNOTECImageZoom ecp;

            public CPLLCSDKCapabilities ecq;
        }

        private sealed class gd
        {
            public BaseClass.EntityModel.SOLNOTECCameraBrightness ecw;

            public CPLLCSDKCapabilities ecx;

            /// <summary>
            /// Camera brightness uses the same callback-or-flag shape, with UpdateCapabilities on
            /// ecw called after a local write.
            /// </summary>
            internal object ecy(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.ecw.onDisableAutoAdjust != null)
                {
                    this.ecw.onDisableAutoAdjust();
                    return null;
                }

                this.ecw.isAutoAdjustEnabled = false;
                this.ecx.UpdateCapabilities(this.ecw);
                return null;
            }

            /// <summary>
            /// Enable side of gd: a registered onEnableAutoAdjust replaces both the flag write and
            /// the UpdateCapabilities call.
            /// </summary>
            internal object ecz(IDictionary<string, DriverEntityValue> parameters)
            {
                if (this.ecw.onEnableAutoAdjust != null)
                {
                    this.ecw.onEnableAutoAdjust();
                    return null;
                }

                this.ecw.isAutoAdjustEnabled = true;
                this.ecx.UpdateCapabilities(this.ecw);
                return null;
            }
        }

        /// <summary>
        /// All members are static. One copy is therefore shared by every CPLLCSDKCapabilities
        /// instance in the process, and nothing in this class assigns the delegate fields.
        /// </summary>
        [Serializable]
        private sealed class ge
        {
            /// <summary>
            /// Created once when ge is first used and never replaced, because it is readonly.
            /// </summary>
            public static readonly ge edd = new ge();

            /// <summary>
            /// Each Action&lt;SOLNOTECAction&gt; field starts as null, and invoking one directly
            /// before it is assigned throws NullReferenceException.
            /// </summary>
            public static Action<SOLNOTECAction> ede;

            public static Action<SOLNOTECAction> edf;

            public static Action<SOLNOTECAction> edg;

            public static Action<SOLNOTECAction> edh;

            public static Action<SOLNOTECAction> edi;

            public static Action<SOLNOTECAction> edj;

            public static Action<SOLNOTECAction> edk;

            public static Action<SOLNOTECAction> edl;

            public static Action<SOLNOTECAction> edm;

            public static Action<SOLNOTECAction> edn;

            public static Action<SOLNOTECAction> edo;

            public static Action<SOLNOTECAction> edp;

            public static Action<SOLNOTECAction> edq;

            public static Action<SOLNOTECAction> edr;

            public static Action<SOLNOTECAction> eds;

            public static Action<SOLNOTECAction> edt;

            public static Action<SOLNOTECAction> edu;

            public static Action<SOLNOTECAction> edv;

            public static Action<SOLNOTECAction> edw;

            public static Action<SOLNOTECAction> edx;

            public static Action<SOLNOTECAction> edy;

            public static Action<SOLNOTECAction> edz;

            public static Action<SOLNOTECAction> eea;

            public static Action<SOLNOTECAction> eeb;

            public static Action<SOLNOTECAction> eec;

            public static Action<SOLNOTECAction> eed;

            public static Action<SOLNOTECAction> eee;

            public static Action<SOLNOTECAction> eef;

            public static Action<SOLNOTECAction> eeg;

            public static Action<SOLNOTECAction> eeh;

            public static Action<SOLNOTECAction> eei;

            public static Action<SOLNOTECAction> eej;

            public static Action<SOLNOTECAction> eek;

            public static Action<SOLNOTECAction> eel;

            public static Action<SOLNOTECAction> eem;

            public static Action<SOLNOTECAction> een;

            public static Action<SOLNOTECAction> eeo;

            public static Action<SOLNOTECAction> eep;

            public static Action<SOLNOTECAction> eeq;

            public static Action<SOLNOTECAction> eer;

            public static Action<SOLNOTECAction> ees;

            public static Action<SOLNOTECAction> eet;

            public static Action<SOLNOTECAction> eeu;

            public static Action<SOLNOTECAction> eev;

            public static Action<SOLNOTECAction> eew;

            public static Action<SOLNOTECAction> eex;

            public static Action<SOLNOTECAction> eey;

            public static Action<SOLNOTECAction> eez;

            public static Action<SOLNOTECAction> efa;

            public static Action<SOLNOTECAction> efb;

            public static Action<SOLNOTECAction> efc;

            public static Action<SOLNOTECAction> efd;

            public static Action<SOLNOTECAction> efe;

            public static Action<SOLNOTECAction> eff;

            public static Action<SOLNOTECAction> efg;

            public static Action<SOLNOTECAction> efh;

            public static Action<SOLNOTECAction> efi;

            public static Action<SOLNOTECAction> efj;

            public static Action<SOLNOTECAction> efk;

            public static Action<SOLNOTECAction> efl;

            public static Action<SOLNOTECAction> efm;

            public static Action<SOLNOTECAction> efn;

            public static Action<SOLNOTECAction> efo;

            public static Action<SOLNOTECAction> efp;

            public static Action<SOLNOTECAction> efq;

            public static Action<SOLNOTECAction> efr;

            public static Action<SOLNOTECAction> efs;

            public static Action<SOLNOTECAction> eft;

            public static Action<SOLNOTECAction> efu;

            public static Action<SOLNOTECAction> efv;

            public static Action<SOLNOTECAction> efw;

            public static Action<SOLNOTECAction> efx;

            public static Action<SOLNOTECAction> efy;

            public static Action<SOLNOTECAction> efz;

            public static Action<SOLNOTECAction> ega;

            public static Action<SOLNOTECAction> egb;

            public static Action<SOLNOTECAction> egc;

            public static Action<SOLNOTECAction> egd;

            public static Action<SOLNOTECAction> ege;

            public static Action<SOLNOTECAction> egf;

            public static Action<SOLNOTECAction> egg;

            public static Action<SOLNOTECAction> egh;

            public static Action<SOLNOTECAction> egi;

            public static Action<SOLNOTECAction> egj;

            public static Action<SOLNOTECAction> egk;

            public static Action<SOLNOTECAction> egl;

            public static Action<SOLNOTECAction> egm;

            public static Action<SOLNOTECAction> egn;

            public static Action<SOLNOTECAction> ego;

            public static Action<SOLNOTECAction> egp;

            public static Action<SOLNOTECAction> egq;

            public static Action<SOLNOTECAction> egr;

            public static Action<SOLNOTECAction> egs;

            public static Action<SOLNOTECAction> egt;

            public static Action<SOLNOTECAction> egu;

            public static Action<SOLNOTECAction> egv;

            public static Action<SOLNOTECAction> egw;

            public static Action<SOLNOTECAction> egx;

            public static Action<SOLNOTECAction> egy;

            public static Action<SOLNOTECAction> egz;

            public static Action<SOLNOTECAction> eha;

            public static Action<SOLNOTECAction> ehb;

            public static Action<SOLNOTECAction> ehc;

            public static Action<SOLNOTECAction> ehd;

            public static Action<SOLNOTECAction> ehe;

            public static Action<SOLNOTECAction> ehf;

            public static Action<SOLNOTECAction> ehg;

            public static Action<SOLNOTECAction> ehh;

            public static Action<SOLNOTECAction> ehi;

            public static Action<SOLNOTECAction> ehj;

            public static Action<SOLNOTECAction> ehk;

            public static Action<SOLNOTECAction> ehl;

            public static Action<SOLNOTECAction> ehm;

            public static Action<SOLNOTECAction> ehn;

            public static Action<SOLNOTECAction> eho;

            public static Action<SOLNOTECAction> ehp;

            public static Action<SOLNOTECAction> ehq;

            public static Action<SOLNOTECAction> ehr;

            public static Action<SOLNOTECAction> ehs;

            public static Action<SOLNOTECAction> eht;

            public static Action<SOLNOTECAction> ehu;

            public static Action<SOLNOTECAction> ehv;

            public static Action<SOLNOTECAction> ehw;

            public static Action<SOLNOTECAction> ehx;

            public static Action<SOLNOTECAction> ehy;

            public static Action<SOLNOTECAction> ehz;

            public static Action<SOLNOTECAction> eia;

            public static Action<SOLNOTECAction> eib;

            public static Action<SOLNOTECAction> eic;

            public static Action<SOLNOTECAction> eid;

            public static Action<SOLNOTECAction> eie;

            public static Action<SOLNOTECAction> eif;

            public static Action<SOLNOTECAction> eig;

            public static Action<SOLNOTECAction> eih;

            public static Action<SOLNOTECAction> eii;

            public static Action<SOLNOTECAction> eij;

            public static Action<SOLNOTECAction> eik;

            public static Action<SOLNOTECAction> eil;

            /// <summary>
            /// Besides the Action fields, ge also has fields that hold predicates and selectors
            /// over devices, pool part values, children, properties and string lists.
            /// </summary>
            public static Func<SOLNOTECBaseDevice, bool> eim;

            public static Func<BaseClass.EntityModel.SOLNOTECPoolPartValue, bool> ein;

            public static Action<SOLNOTECAction> eio;

            public static Action<SOLNOTECAction> eip;

            public static Action<SOLNOTECAction> eiq;

            public static Action<SOLNOTECAction> eir;

            public static Action<SOLNOTECAction> eis;

            public static Action<SOLNOTECAction> eit;

            public static Action<SOLNOTECAction> eiu;

            public static Action<SOLNOTECAction> eiv;

            public static Action<SOLNOTECAction> eiw;

            public static Action<SOLNOTECAction> eix;

            public static Action<SOLNOTECAction> eiy;

            public static Action<SOLNOTECAction> eiz;

            public static Action<SOLNOTECAction> eja;

            public static Action<SOLNOTECAction> ejb;

            public static Action<SOLNOTECAction> ejc;

            public static Action<SOLNOTECAction> ejd;

            public static Action<SOLNOTECAction> eje;

            public static Action<SOLNOTECAction> ejf;

            public static Func<CPLLCSDKDeviceChild, string> ejg;

            public static Func<PropertyInfo, bool> ejh;

            public static Func<SOLNOTECBaseDevice, bool> eji;

            public static Func<SOLNOTECBaseDevice, string> ejj;

            /// <summary>
            /// Maps a string-keyed group of devices to a single device.
            /// </summary>
            public static Func<IGrouping<string, SOLNOTECBaseDevice>, SOLNOTECBaseDevice> ejk;

            public static Func<SOLNOTECBaseDevice, string> ejl;

            public static Func<List<string>, IEnumerable<string>> ejm;

            public static Func<CPLLCSDKDeviceChild, string> ejn;
        }

        /// <summary>
        /// Holds only the media device capability epp and has no methods of its own.
        /// </summary>
        private sealed class gf
        {
            public BaseClass.EntityModel.SOLNOTECMediaDevice epp;
        }
    }
}
