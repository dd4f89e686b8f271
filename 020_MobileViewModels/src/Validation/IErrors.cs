/*
 * Validation errors split into general messages and per-property messages, readable by property
 * name or gathered into one array.
 */
namespace Mobile.ViewModels.Validation
{
  using System.Collections.Generic;

  public interface IErrors
  {
    IEnumerable<string> GeneralErrors { get; }

    IEnumerable<KeyValuePair<string, string>> PropertyErrors { get; }

    bool HasAny { get; }

    string this[string propertyName] { get; }

    string[] GetAllErrors();
  }
}
