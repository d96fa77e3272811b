using System;
using System.IO;
using Xunit;

namespace App.Tests
{
    public class ArgsTests
    {
        [Fact]
        public void UnknownArgumentPrintsUsage()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(Environment.NewLine));
            var parser = new ArgsParser(new[] { "bogus" });
            Assert.Equal(AppConstants.ArgsFunctionType.ArgsFunctionUnknown, parser.GetFunctionType());
            Assert.Contains(Assets.ResourceKeys.Q(), output.ToString());
        }
    }
}
