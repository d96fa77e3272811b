/*
 * Runs ArgsParser against in-memory console input and output, then checks the app data folder or
 * the printed text. The AppData collection keeps these tests from running in parallel with other
 * classes that create or delete that folder.
 */
using System;
using System.IO;
using Xunit;

namespace App.Tests
{
    [Collection("AppData")]
    public class ArgsTests
    {
        /// <summary>
        /// The parser does its work in the constructor, and the result is everything written to the
        /// console meanwhile.
        /// </summary>
        private static string Run(string input, params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            new ArgsParser(args);
            return output.ToString();
        }

        /// <summary>
        /// The third case gives three answers that are neither yes nor no before the blank line,
        /// and the folder must still exist afterwards.
        /// </summary>
        [Theory]
        [InlineData("yes\n\n", false)]
        [InlineData("no\n\n", true)]
        [InlineData("maybe\nperhaps\nnot sure\n\n", true)]
        public void CleanDeletesTheFolderOnlyAfterYes(string answers, bool kept)
        {
            Directory.CreateDirectory(AppConstants.AppDataDirectory);
            Run(answers, "clean");
            Assert.Equal(kept, Directory.Exists(AppConstants.AppDataDirectory));
        }

        [Fact]
        public void ForcedCleanDeletesWithoutAsking()
        {
            Directory.CreateDirectory(AppConstants.AppDataDirectory);
            string output = Run(string.Empty, "clean", "force");
            Assert.False(Directory.Exists(AppConstants.AppDataDirectory));
            Assert.DoesNotContain(Assets.ResourceKeys.q(), output);
        }

        [Fact]
        public void MissingFolderHasItsOwnMessage()
        {
            // Deleting the folder first means "clean force" finds nothing to delete.
            if (Directory.Exists(AppConstants.AppDataDirectory))
            {
                Directory.Delete(AppConstants.AppDataDirectory, true);
            }
            Assert.Contains(Assets.ResourceKeys.t(), Run(string.Empty, "clean", "force"));
        }

        [Fact]
        public void UnknownArgumentPrintsUsage()
        {
            string output = Run(Environment.NewLine, "bogus");
            Assert.Contains(Assets.ResourceKeys.p(), output);
            Assert.Contains(Assets.ResourceKeys.Q(), output);
        }
    }
}
