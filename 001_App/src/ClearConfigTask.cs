/*
 * An MSBuild task that resets the key, IV and file name lines of the config script in
 * TargetFolder. It does this by calling EncryptTask.ReplaceConfigValues with the same N() value
 * that the field defaults use.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace App
{
    public class ClearConfigTask : Task
    {
        private string _TargetFolder = Assets.ResourceKeys.N();

        [Required]
        public string TargetFolder
        {
            get => _TargetFolder;
            set => _TargetFolder = value;
        }

        public override bool Execute()
        {
            Log.LogMessage(Assets.ResourceKeys.n());
            EncryptTask.ReplaceConfigValues(TargetFolder, Assets.ResourceKeys.N(), Assets.ResourceKeys.N(), Assets.ResourceKeys.N());
            Log.LogMessage(Assets.ResourceKeys.O());
            return true;
        }
    }
}
