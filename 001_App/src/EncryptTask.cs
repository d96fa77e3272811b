/*
 * Runs as an MSBuild task that finds the single script matching a pattern under the source
 * directory. It encrypts that script with a newly generated AES key and IV into the output folder.
 * It then writes the key, the IV and the original file name into a configuration script under the
 * config folder. Execute sets IsFTP from the build configuration before it calls EncryptFile.
 * SaveKeys reads that flag afterwards to decide whether the key and IV also go into a key file.
 * ReplaceConfigValues is public and static so the clearing task can overwrite the same lines.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace App
{
    public class EncryptTask : Task
    {
        #region MemberVariables

        private readonly string EncryptedFileName = Assets.ResourceKeys.m();
        /// <summary>
        /// Set only by Execute when the build configuration matches; SaveKeys reads it later, so
        /// the check in Execute must come before EncryptFile.
        /// </summary>
        private bool IsFTP = false;
        /// <summary>
        /// The matched script's name without its directory; it replaces the third marker line in
        /// the config script.
        /// </summary>
        private string FileName;
        private string _SourcePath = Assets.ResourceKeys.N();
        private string _ConfigFolder = Assets.ResourceKeys.N();
        private string _SourceDestination = Assets.ResourceKeys.N();
        private string Mode = Assets.ResourceKeys.N();

        #endregion MemberVariables

        #region Properties

        [Required]
        public string SourceDirectory
        {
            get => _SourcePath;
            set => _SourcePath = value;
        }

        [Required]
        public string ConfigFolder
        {
            get => _ConfigFolder;
            set => _ConfigFolder = value;
        }

        [Required]
        public string OutputFolder
        {
            get => _SourceDestination;
            set => _SourceDestination = value;
        }

        [Required]
        public string BuildConfiguration
        {
            get => Mode;
            set => Mode = value;
        }

        #endregion Properties

        #region Public Methods

        public override bool Execute()
        {
            Log.LogMessage(Assets.ResourceKeys.A());
            // The comparison ignores case. Every other configuration value, including an
            // unexpected one, takes the non-FTP branch, which writes a key file.
            if (string.Equals(Mode, Assets.ResourceKeys.a(), StringComparison.OrdinalIgnoreCase))
            {
                Log.LogMessage(Assets.ResourceKeys.B());
                IsFTP = true;
            }
            else
            {
                Log.LogMessage(Assets.ResourceKeys.b());
            }
            // Paths are built by plain string concatenation, so SourceDirectory, OutputFolder and
            // ConfigFolder must be in the form the appended suffixes expect.
            string[] files = Directory.GetFiles(_SourcePath + Assets.ResourceKeys.C(), Assets.ResourceKeys.c());
            // Exactly one matching file is required. Zero files or more than one logs an MSBuild
            // error and then throws, so the task fails by exception rather than by returning
            // false.
            if (files.Length == 0)
            {
                Log.LogError(Assets.ResourceKeys.D());
                throw new FileNotFoundException(Assets.ResourceKeys.d());
            }
            if (files.Length > 1)
            {
                Log.LogError(Assets.ResourceKeys.E());
                throw new ArgumentException(Assets.ResourceKeys.e());
            }
            FileName = Path.GetFileName(files[0]);
            Log.LogMessage(Assets.ResourceKeys.F(), FileName);
            // The output path is the output folder plus a fixed file name, and File.Create
            // overwrites it, so each run replaces the previous encrypted file.
            EncryptFile(files.First(), _SourceDestination + EncryptedFileName, FileName);
            Log.LogMessage(Assets.ResourceKeys.f());
            return true;
        }

        /// <summary>
        /// Aes.Create makes a random key and IV on every call, so each build produces a new pair,
        /// and it is this instance's pair that is saved. The streams are using declarations, so
        /// they are disposed in reverse order when the method exits. That is when CryptoStream
        /// writes its final padded block, after the key and IV have already been written out.
        /// </summary>
        private bool EncryptFile(string inputFile, string outputFile, string FileName)
        {
            using FileStream inputFileStream = File.OpenRead(inputFile);
            using FileStream outputFileStream = File.Create(outputFile);
            using Aes aes = Aes.Create();
            using ICryptoTransform cryptoTransform = aes.CreateEncryptor(aes.Key, aes.IV);
            using CryptoStream cryptoStream = new CryptoStream(outputFileStream, cryptoTransform, CryptoStreamMode.Write);
            inputFileStream.CopyTo(cryptoStream);
            // The key and IV are stored as Base64 text. With the default AES settings that is a
            // 32-byte key and a 16-byte IV.
            string keyString = Convert.ToBase64String(aes.Key);
            string ivString = Convert.ToBase64String(aes.IV);
            ReplaceConfigValues(_ConfigFolder, keyString, ivString, FileName);
            SaveKeys(keyString, ivString);
            return true;
        }

        #endregion Public Methods

        #region Private

        /// <summary>
        /// Rewrites the config script line by line. Any line that contains one of three marker
        /// strings is replaced whole with a prefix, the new value and a closing suffix, and all
        /// other lines are kept. The three checks are independent, so a line matching several
        /// markers ends up with the last replacement. The file must already exist, or ReadAllLines
        /// throws.
        /// </summary>
        public static void ReplaceConfigValues(string destinationDirectory, string keyString, string ivString, string FileName)
        {
            string destinationFilePath = destinationDirectory + Assets.ResourceKeys.G();
            string[] lines = System.IO.File.ReadAllLines(destinationFilePath);
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Contains(Assets.ResourceKeys.g()))
                {
                    lines[i] = Assets.ResourceKeys.H() + keyString + Assets.ResourceKeys.h();
                }
                if (lines[i].Contains(Assets.ResourceKeys.I()))
                {
                    lines[i] = Assets.ResourceKeys.i() + ivString + Assets.ResourceKeys.h();
                }
                if (lines[i].Contains(Assets.ResourceKeys.J()))
                {
                    lines[i] = Assets.ResourceKeys.j() + FileName + Assets.ResourceKeys.h();
                }
            }
            System.IO.File.WriteAllLines(destinationFilePath, lines);
        }

        /// <summary>
        /// In FTP mode only a message is logged. Otherwise the key and IV are joined into one text
        /// file in the output folder, which replaces any earlier file.
        /// </summary>
        private void SaveKeys(string keyString, string ivString)
        {
            if (!IsFTP)
            {
                Log.LogMessage(Assets.ResourceKeys.K());
                string keyContent = Assets.ResourceKeys.k() + keyString + Assets.ResourceKeys.L() + ivString;
                System.IO.File.WriteAllText(_SourceDestination + Assets.ResourceKeys.l(), keyContent);
            }
            else
            {
                Log.LogMessage(Assets.ResourceKeys.M());
            }
        }

        #endregion Private
    }
}
