/*
 * Serializable IEvent whose AddListener and RemoveListener do nothing, so no listener is stored
 * and nothing is ever raised to it.
 */
using System;
using Common.Domain.TestInstrumentation;
using JetBrains.Annotations;

namespace Common.Domain.Application.Events
{
    [Serializable]
	public class VoidEvent<TListener> : IEvent<TListener>
    {
        public void AddListener(TListener listener, bool verifyListenerIsUnique = true)
	    {
	        
	    }

	    public void RemoveListener(TListener listener)
	    {
	        
	    }
	}
}
