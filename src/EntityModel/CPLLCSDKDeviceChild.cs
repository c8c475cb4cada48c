/*
 * Wraps one SOLNOTECBaseDevice as a child entity of a parent extension, sharing the parent's Args
 * and Resources and copying its testing and license flags once at construction. The object is its
 * own Entity and Base and the owner of the CPLLCSDKDeviceModel it builds, so Link, Update, license
 * changes and Remove all act through that model.
 */
using System;

using Newtonsoft.Json;

using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK.EntityModel.Data;
using Crestron.DeviceDrivers.SDK.EntityModel.Capabilities;
using Crestron.DeviceDrivers.SDK.EntityModel.Storage;

using SOLNOTEC.SDK.Extension;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    public class CPLLCSDKDeviceChild : CPLLCSDKExtensionBase
    {
        /// <summary>
        /// When set, takes every exception passed to onException in place of the base handler.
        /// </summary>
        public Action<String,Exception> onChildException;

        private SOLNOTECBaseDevice child;
        private CPLLCSDKDeviceModel _Model;
        private CPLLCSDKExtensionBase parent;

        /// <summary>
        /// The model is created last, after the flags and Settings are set, and gets this object as
        /// its owner; isLicensed here is a copy that only licenseStateChanged changes later.
        /// </summary>
        public CPLLCSDKDeviceChild(CPLLCSDKExtensionBase parent,SOLNOTECBaseDevice device,string id) : base(parent.Args,parent.Resources,id)
        {
            setParent(parent);
            setChild(device);

            Device = device;

            Entity = this;
            Base = this;

            isTesting = parent.isTesting;
            isLicensed= parent.isLicensed;
            isEnabled = true;
            Settings.isExtension = false;

            setModel(new CPLLCSDKDeviceModel(this,device));
        }

        public SOLNOTECBaseDevice Child
        {
            get { return child; }
        }

        private void setChild(SOLNOTECBaseDevice v)
        {
            child = v;
        }

        public CPLLCSDKDeviceModel Model
        {
            get { return _Model; }
        }

        private void setModel(CPLLCSDKDeviceModel v)
        {
            _Model = v;
        }

        internal CPLLCSDKExtensionBase getParent()
        {
            return parent;
        }

        internal void setParent(CPLLCSDKExtensionBase value)
        {
            parent = value;
        }

        public void Link()
        {
            onConsole?.Invoke($"Linking device {Child.Name}...");

            Model.onConsole = toConsole;
            Model.onException = onException;

            Model.Link();
        }
        public void Update()
        {
            onConsole?.Invoke($"Updating device {Child.Name}...");

            Model.Update();
        }
        /// <summary>
        /// The one-argument form treats the parent as online; isLicensed is updated before the
        /// model recomputes its Is Online property.
        /// </summary>
        public override void licenseStateChanged(bool state)
        {
            onConsole?.Invoke($"Device {Child.Name} license state changed, now:{state}...");

            licenseStateChanged(state, true);
        }
        public void licenseStateChanged(bool state, bool parentOnline)
        {
            onConsole?.Invoke($"Device {Child.Name} license state changed, now:{state} | parentOnline={parentOnline}...");

            isLicensed = state;
            Model?.licenseStateChanged(state,parentOnline);
        }
        public override void onException(string area,Exception ex)
        {
            if(onChildException != null)
            {
                onChildException(area,ex);
                return;
            }

            base.onException(area,ex);
        }
        /// <summary>
        /// Both paths stop the owner's polling inside the model; the flag only picks whether the
        /// capabilities are withdrawn or disposed.
        /// </summary>
        public void Remove(bool withdraw=true)
        {
            onConsole?.Invoke($"Remove device {Child.Name} | withdraw={withdraw}...");

            if (withdraw)
            {
                Model.Withdraw();
            }
            else
            {
                Model.Dispose();
            }
        }
    }
}
