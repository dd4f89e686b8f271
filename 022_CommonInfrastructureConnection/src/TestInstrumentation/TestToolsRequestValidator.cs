/*
 * Guards against a request being sent over the wrong connection, judged by the namespace of the
 * request's type. Checks run only while test tools are enabled. Otherwise every Verify method
 * returns at once. Matching is a case-insensitive prefix test, so any namespace that begins with a
 * pattern counts, including nested namespaces.
 */
using System;
using Common.Infrastructure.Connection.Connections;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Instrumentation;
using JetBrains.Annotations;

namespace Common.Infrastructure.Connection.TestInstrumentation
{
    public static class TestToolsRequestValidator
    {
        private const string CopyNamespacePattern = "Core.Connection.Protobuf.JavaMirror";
        private const string CidNamespacePattern = "Core.Connection.Protobuf.CId";
        private const string BlotterNamespacePattern = "Mobile.Protobuf.Blotter";

        /// <summary>
        /// Rejects Copy and cID (including Blotter) requests. A type without a namespace passes
        /// here but fails both other checks.
        /// </summary>
        public static void VerifyCServerRequest([NotNull] object request)
        {
            if (!TestTools.AreEnabled) return;

            if (IsCopyRequest(request) || IsCidRequest(request))
                throw new FailOnlyIfTestToolsEnabledException("It is not valid request for CServer connection. Use another connection.");
        }

        /// <summary>
        /// A request in the Blotter namespace counts as a cID request, so it also passes here.
        /// </summary>
        public static void VerifyCidRequest([NotNull] object request)
        {
            if (!TestTools.AreEnabled) return;

            if (!IsCidRequest(request))
                throw new FailOnlyIfTestToolsEnabledException("It is not valid request for cID connection. Use another connection.");
        }

        public static void VerifyCopyRequest([NotNull] object request)
        {
            if (!TestTools.AreEnabled) return;

            if (!IsCopyRequest(request))
                throw new FailOnlyIfTestToolsEnabledException("It is not valid request for Copy connection. Use another connection.");
        }

        private static bool IsCopyRequest(object request)
        {
            // A null request throws at GetType before any namespace test runs.
            var requestNamespace = request.GetType().Namespace;

            return !string.IsNullOrEmpty(requestNamespace) && 
                   requestNamespace.StartsWith(CopyNamespacePattern, StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool IsCidRequest(object request)
        {
            var requestNamespace = request.GetType().Namespace;
            
            return !string.IsNullOrEmpty(requestNamespace) &&
                (requestNamespace.StartsWith(CidNamespacePattern, StringComparison.CurrentCultureIgnoreCase) ||
                 requestNamespace.StartsWith(BlotterNamespacePattern, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
