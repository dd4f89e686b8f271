/*
 * Creates an API indicator from a CLR type and named parameter values, and sets a named property
 * on any object.
 */
using System;
using System.Collections.Generic;
using dorlaTor.API;

namespace Mobile.CrossDomain.Wrapper
{
    public interface IAlgoActivator
    {
        dorlaTor.API.Indicator CreateIndicator (Type clrType, Dictionary<string, object> parameterValues);
        
        void SetProperty (object instance, string propertyName, object value);
    }
}
