/*
 * Loads eleven embedded images from the executing assembly's manifest resources in the constructor
 * and exposes them as settable properties. Unlike ThemeColors, this state belongs to each
 * instance, so every new ImageResources decodes all eleven images again.
 */
using System.Reflection;

namespace App
{
    internal class ImageResources
    {
        public System.Drawing.Image Image01 { get; set; }

        public System.Drawing.Image Image02 { get; set; }

        public System.Drawing.Image Image03 { get; set; }

        public System.Drawing.Image Image04 { get; set; }

        public System.Drawing.Image Image05 { get; set; }

        public System.Drawing.Image Image06 { get; set; }

        public System.Drawing.Image Image07 { get; set; }

        public System.Drawing.Image Image08 { get; set; }

        public System.Drawing.Image Image09 { get; set; }

        public System.Drawing.Image Image10 { get; set; }

        public System.Drawing.Image Image11 { get; set; }

        /// <summary>
        /// Resources are looked up in the assembly that contains this class, so each key must name
        /// a resource embedded in this same assembly.
        /// </summary>
        private Assembly assembly = Assembly.GetExecutingAssembly();

        /// <summary>
        /// GetManifestResourceStream returns null for an unknown name and Image.FromStream then
        /// throws, so one missing resource fails the whole constructor. The streams are left open,
        /// which Image.FromStream needs for as long as the image lives.
        /// </summary>
        public ImageResources()
        {
            Image01 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.IT()));
            Image02 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.It()));
            Image03 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.IU()));
            Image04 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.Iu()));
            Image05 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.IV()));
            Image06 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.Iv()));
            Image07 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.IW()));
            Image08 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.Iw()));
            Image09 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.IX()));
            Image10 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.Ix()));
            Image11 = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(Assets.ResourceKeys.IY()));
        }
    }
}
