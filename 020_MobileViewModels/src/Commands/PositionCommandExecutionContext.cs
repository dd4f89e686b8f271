/*
 * A lock flag that position commands clear when they send a trade command and set again when it
 * completes. It starts as allowed.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Commands
{
    public class PositionCommandExecutionContext : IPositionCommandExecutionContext
    {
        private bool _isExecutionAllowed;

        public PositionCommandExecutionContext()
        {
            _isExecutionAllowed = true;
        }

        public bool IsExecutionAllowed
        {
            get => _isExecutionAllowed;
            set
            {
                // Assigning the current value throws InvalidOperationException, so callers must
                // check first. Each real change raises IsExecutionAllowedChanged.
                if (_isExecutionAllowed == value)
                {
                    throw new InvalidOperationException();
                }

                _isExecutionAllowed = value;
                IsExecutionAllowedChanged.Raise();
            }
        }

        public event Action IsExecutionAllowedChanged;
    }
}
