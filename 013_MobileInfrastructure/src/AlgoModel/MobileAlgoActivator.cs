/*
 * Creates indicators by reflection: it calls the type's public parameterless constructor, then
 * assigns each dictionary entry to the property with the same name on the runtime type, using
 * non-public setters as well.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Core.Container.Attributes;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Wrapper;
using dorlaTor.API;

namespace Mobile.Infrastructure.AlgoModel
{
  [Export(InstanceKind.Single, typeof(IAlgoActivator))]
  public class MobileAlgoActivator : IAlgoActivator
  {
    public Indicator CreateIndicator(Type clrType, Dictionary<string, object> parameterValues)
    {
      // Throws InvalidCastException when clrType does not derive from Indicator.
      var indicator = (Indicator)Activator.CreateInstance(clrType);

      InitializeUserParameters(indicator, parameterValues);
      return indicator;
    }

    public void SetProperty(object instance, string propertyName, object value)
    {
      PropertyInfo propertyInfo = instance.GetType().GetProperty(propertyName);
      if (propertyInfo == null)
      {
        // An unknown name stops initialization at that entry, and properties already set by
        // earlier entries keep their values.
        throw new ArgumentException("Parameter values does not complain with metadata");
      }
      MethodInfo setter = propertyInfo.GetSetMethod(nonPublic: true);
      try
      {
        setter.Invoke(instance, new[] { value });
      }
      catch (ArgumentException e)
      {
        throw AlgoExceptionExtensions.CreateAlgoActivationException(
          string.Format("Can not set {0} as a value for \"{1}\" parameter", value, propertyName), e);
      }
    }

    private void InitializeUserParameters(object algo, Dictionary<string, object> parameterValues)
    {
      foreach (KeyValuePair<string, object> parameterValue in parameterValues)
      {
        string parameterName = parameterValue.Key;
        object value = parameterValue.Value;

        SetProperty(algo, parameterName, value);
      }
    }
  }
}
