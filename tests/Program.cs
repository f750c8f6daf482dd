using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework.Api;
using NUnit.Framework.Interfaces;
using NUnit.Framework.Internal;

namespace DBSync_Tests
{
    /// <summary>
    /// Runs this assembly's NUnit tests and ends with "N passed, N failed". NUnit takes over
    /// Console.Out while tests run, so the report goes through the writer saved at the start.
    /// </summary>
    public static class Program
    {
        private static readonly TextWriter Report = Console.Out;

        private class Listener : ITestListener
        {
            public void TestStarted(ITest test) { }
            public void TestOutput(TestOutput output) { }
            public void SendMessage(TestMessage message) { }

            public void TestFinished(ITestResult result)
            {
                if (result.Test.IsSuite)
                    return;
                Report.WriteLine("{0}: {1}", result.ResultState.Status, result.FullName);
                if (result.ResultState.Status == TestStatus.Failed)
                    Report.WriteLine("    " + result.Message + Environment.NewLine + result.StackTrace);
            }
        }

        [STAThread]
        public static int Main()
        {
            NUnitTestAssemblyRunner runner = new NUnitTestAssemblyRunner(new DefaultTestAssemblyBuilder());
            runner.Load(typeof(Program).Assembly, new Dictionary<string, object> { { "NumberOfTestWorkers", 0 } });
            ITestResult result = runner.Run(new Listener(), TestFilter.Empty);
            Report.WriteLine("{0} passed, {1} failed", result.PassCount, result.FailCount);
            return result.FailCount == 0 && result.PassCount > 0 ? 0 : 1;
        }
    }
}
