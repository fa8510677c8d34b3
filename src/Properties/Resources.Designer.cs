// The resources class of the control library, in the form that Visual Studio's resource designer
// keeps it, with only the images that the control reads. The images are blank placeholders.

namespace ControlLibraryN_ComWizardPairedDevice.Properties
{
    using System.Drawing;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ControlLibraryN_ComWizardPairedDevice.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap bg_input
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("bg_input");
            }
        }

        internal static Bitmap ico_up
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("ico_up");
            }
        }

        internal static Bitmap ico_x_active
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("ico_x_active");
            }
        }

        internal static Bitmap ico_x_on
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("ico_x_on");
            }
        }
    }
}
