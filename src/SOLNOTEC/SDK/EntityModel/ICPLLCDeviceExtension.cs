using System;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// A device that draws its own extension UI on its owner.
    /// </summary>
    public interface ICPLLCDeviceExtension
    {
        void establishProperties();
        void updateUIInitialize();
        void updateUI();
        void enableDisableUI(bool state);
        void update();
        bool addControls();
    }
}
