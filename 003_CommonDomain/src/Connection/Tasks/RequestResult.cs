/*
 * Holds the result of a task-based request and forces callers to read Succeed before Response or
 * Error. Reading either one first throws MemberAccessException. Construction and every access
 * assert that they run on the main thread.
 */
using System;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Connection.Tasks
{
    public class RequestResult<TResponse>
    {
        private Error _error;
        private TResponse _response;
        private bool _succeed;
        /// <summary>
        /// Set by the Succeed getter and never reset, so after one check Response and Error can be
        /// read any number of times.
        /// </summary>
        private bool _succeedWasAccessed;

        public RequestResult(
            bool succeed,
            TResponse response,
            Error error)
        {
            ThreadAssert.IsMain();

            _succeed = succeed;
            _response = response;
            _error = error;
        }

        public bool Succeed
        {
            get
            {
                ThreadAssert.IsMain();

                _succeedWasAccessed = true;
                return _succeed;
            }
            private set => _succeed = value;
        }

        public TResponse Response
        {
            get
            {
                ThrowExceptionIfNeeded(nameof(Response));
                return _response;
            }
            private set => _response = value;
        }

        public Error Error
        {
            get
            {
                ThrowExceptionIfNeeded(nameof(Error));
                return _error;
            }
            private set => _error = value;
        }

        /// <summary>
        /// Enforces the check-Succeed-first rule for Response and Error, naming the offending
        /// property in the exception message.
        /// </summary>
        private void ThrowExceptionIfNeeded(string propertyName)
        {
            ThreadAssert.IsMain();

            if (!_succeedWasAccessed)
            {
                throw new MemberAccessException($"Cannot access {propertyName} property before check for {nameof(Succeed)}");
            }
        }
    }
}
