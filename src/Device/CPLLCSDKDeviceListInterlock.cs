using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.Extension;
using System;

namespace SOLNOTEC.SDK.Device
{
    /// <summary>
    /// Device type for interlocking sets of button lists.
    /// </summary>
    /// <example>
    /// Usage for projects
    /// </example>
    /// <code language="pro4">
    /// [SOLNOTECListInterlock(10)]     //interlock of subpages 10
    /// public class PageInterlock1 : SOLNOTECListButtonsDevice {
    /// 	public PageInterlock1() {
    /// 		buttonList = new CPLLCSDKDeviceListInterlock(this, this, "Interlock");   //create single logical list
    /// 	}
    ///     [SOLNOTECJoin(10)]
    ///     [SOLNOTECExtension(typeof(CPLLCEXONinjaButtonLabel), "Interlock")]
    ///     [SOLNOTECSubpage("Interlock1")]
    ///     [SOLNOTECButtonRange(2, 0)]
    ///     [SOLNOTECLabelRange(2, 0)]
    ///     [SOLNOTECRoom(order:0, roomName:"Room One", roomIcon:1, style:"Room_Dark_Green")]
    ///     [SOLNOTECMeta(1, "Height", 9.5f)]
    ///     [SOLNOTECMeta(0, "Shades", "Left Shade, Right Shade, Left front Shade, Right Front Shade")]
    ///     public Room1 rm_office1;
    /// }
    /// </code>
    public class CPLLCSDKDeviceListInterlock : CPLLCSDKDeviceButtonList
    {
        /// <summary>
        /// Creates the device for SDK modification.
        /// </summary>
        /// <param name="owner">Calling project</param>
        /// <param name="device">Current running instance</param>
        /// <param name="item">Lookup name for the device</param>
        /// <param name="number">Total length of list</param>
        public CPLLCSDKDeviceListInterlock(ICPLLCOwner owner, SOLNOTECListButtonsDevice device, string item, int number = 10)
            : base(owner, device, item, number)
        { }

        /// <summary>
        /// Called to create a new list that matches a given SDK type
        /// </summary>
        /// <param name="item">Name of device with count embedded</param>
        /// <param name="number">Maximum number of variables</param>
        override protected CPLLCSDKExtensionUIButtonList newList(String item, int number)
        {
            // Logging runs only when a console callback is attached. It records the device name,
            // item and count.
            if (onConsole != null)
                onConsole(string.Format(StringDecoder.Decode(-262402769), deviceInfo().Name, item, number));
            // Current and setMode act only on a list of this subtype, so this override is what
            // makes them do anything.
            return new CPLLCSDKExtensionUIListInterlock(
                getOwnerProject() as IExtensionUIOwner,
                particulars().coverType, 100, 
                item, number);
        }

        /// <summary>
        /// Gets the last item selected
        /// </summary>
        public String Current
        {
            // Both a missing list and a list of another type fall through to an empty string, so
            // callers never get null and cannot tell "nothing selected" from "no interlock list".
            get { return (_list as CPLLCSDKExtensionUIListInterlock)?.Current ?? string.Empty; }
        }

        /// <summary>
        /// Changes the operating mode of the interlock.
        /// </summary>
        /// <param name="mode">Operating mode.</param>
        public void setMode(String mode)
        {
            // The log line is written even when the call below does nothing; the mode is silently
            // dropped if the list is not an interlock list.
            if (onConsole != null)
                onConsole("CPLLCSDKDeviceListInterlock." + deviceInfo().Name + ".setMode('" + mode);
            (_list as CPLLCSDKExtensionUIListInterlock)?.setMode(mode);
        }
    }
}
