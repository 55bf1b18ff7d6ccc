/*
 * Runs ApplicationAuth against a local licence server reached as the web proxy. WithProxy swaps
 * the process-wide default proxy for the length of one test and restores the shared 60-second
 * server in finally. One test has the server report a 1-second limit and waits for the limit event
 * once the timer is running; the other aims at a port nobody listens on and expects
 * AuthenticationException.
 */
using System.Net;
using System.Security.Authentication;
using System.Threading;
using DesktopCapture.Models;
using Xunit;

namespace DesktopCapture.Tests
{
    public class LicenceTests
    {
        public LicenceTests()
        {
            TestEnvironment.Init();
        }

        /// <summary>指定のプロキシを向けて実行する</summary>
        private static void WithProxy(string proxy, System.Action action)
        {
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            try
            {
                action();
            }
            finally
            {
                // Runs even when the action throws, so later tests still reach the shared
                // 60-second server.
                WebRequest.DefaultWebProxy = new WebProxy(TestEnvironment.AuthProxy);
            }
        }

        [Fact]
        public void RefusedLicenceEndsTheTrialAfterTheServersLimit() => WithProxy(TestEnvironment.StartAuthServer(1), () =>
        {
            var auth = new ApplicationAuth { Id = "user", Pass = "password" };
            var limitReached = new ManualResetEventSlim();
            auth.ApplicationUseLimitEvent += (_, __) => limitReached.Set();

            Assert.False(auth.IsAuthenticated);
            Assert.Equal(1, auth.LimitSecond);

            auth.StartLimitTimer();
            // Five seconds leaves margin over the 1-second limit.
            Assert.True(limitReached.Wait(5000));
            auth.StopLimitTimer();
        });

        [Fact]
        public void UnreachableServerIsAnAuthenticationError() => WithProxy($"http://127.0.0.1:{TestEnvironment.FreePort()}/", () =>
            Assert.Throws<AuthenticationException>(() => new ApplicationAuth().IsAuthenticated));
    }
}
