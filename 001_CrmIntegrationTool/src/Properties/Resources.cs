using System.Drawing;

namespace CrmIntegrationTool.Properties
{
    /// <summary>
    /// The program's images. WizardImage is a blank placeholder: a plain coloured band drawn in
    /// code, the size of the wizard's side picture.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _wizardImage;

        internal static Bitmap WizardImage
        {
            get
            {
                if (_wizardImage == null)
                {
                    _wizardImage = new Bitmap(308, 751);
                    using (var graphics = Graphics.FromImage(_wizardImage))
                        graphics.Clear(Color.SteelBlue);
                }

                return _wizardImage;
            }
        }
    }
}
