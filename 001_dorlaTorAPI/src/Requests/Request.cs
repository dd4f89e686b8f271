namespace dorlaTor.API.Requests
{
  /// <summary>
  /// Base of the obsolete request objects sent through ITrade.Send.
  /// </summary>
  public abstract class Request
  {
  }
}
