/*
 * Implements ISmallLocalTimeService by returning DateTime.UtcNow on each read.
 */
using System;

namespace Mobile.CrossDomain.Dispatchers
{
  public class SmallLocalTimeService : ISmallLocalTimeService
  {
    public DateTime UtcNow => DateTime.UtcNow;
  }
}
